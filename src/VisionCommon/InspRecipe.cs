/*
 * Defines the inspection recipe that is serialized as XML, which is a list of width and height
 * specs that each have an error range. It also loads that recipe for each subsystem from a Recipe
 * folder next to the executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace VisionCommon
{
    public class InspRecipe
    {
        public AttachInspRecipe AttachInspRecipe { get; set; }
    }

    public class AttachInspRecipe
    {
        public List<AttachInspParam> AttachInspParams { get; set; }
    }

    public class AttachInspParam
    {
        public double SpecW { get; set; }
        public double ErrRangeW { get; set; }
        public double SpecH { get; set; }
        public double ErrRangeH { get; set; }
    }

    public static class VisionRecipeManager
    {
        /// <summary>
        /// Recipe/{SubSysName}.xml (output directory) 에서 SubSystem의 Insp Recipe를 읽는다.
        /// </summary>
        public static InspRecipe GetInspRecipe(SubSysInfo subSysInfo)
        {
            // For SubSysName "Attach" this resolves to the base directory plus Recipe/Attach.xml.
            // If the file is missing, File.OpenRead throws instead of returning null.
            string path = Path.Combine(AppContext.BaseDirectory, "Recipe", subSysInfo.SubSysName + ".xml");
            using (FileStream stream = File.OpenRead(path))
            {
                // By default, XmlSerializer expects the root element to be named InspRecipe, and
                // it fills only public settable properties.
                return (InspRecipe)new XmlSerializer(typeof(InspRecipe)).Deserialize(stream);
            }
        }
    }
}
