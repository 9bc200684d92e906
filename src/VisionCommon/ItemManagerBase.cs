/*
 * Holds the global display-unit setting that scales millimetre values for display, and a base
 * class that supplies timestamps for result rows.
 */
using System;

namespace VisionCommon
{
    public enum eCoordUnit
    {
        MM = 0,
        UM,
    }

    public static class CoordUnitValueConverter
    {
        /// <summary>
        /// Display 좌표 단위 (기본 mm)
        /// </summary>
        public static eCoordUnit CoordUnit { get; set; } = eCoordUnit.MM;

        public static double GetCoordUnitValue(double valueMm)
        {
            // For example, 0.25 mm becomes 250 when UM is set; because the setting is static,
            // changing it affects every later conversion.
            return CoordUnit == eCoordUnit.UM ? valueMm * 1000 : valueMm;
        }
    }

    public class ItemManagerBase
    {
        protected static string GetTimeStamp(SubSysInfo subSysInfo, object result)
        {
            // Both arguments are ignored, and the stamp is the current local time with
            // milliseconds, in a form that DateTime.Parse can read back.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
