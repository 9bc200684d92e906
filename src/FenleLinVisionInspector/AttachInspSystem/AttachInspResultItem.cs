/*
 * Turns inspection results into flat row objects, with a time stamp and with the FOV and status as
 * text. The static manager methods build each row inside a lock. Each manager has its own lock
 * object, so two calls to the same manager run one at a time, but the two managers do not block
 * each other. Both managers get the time stamp from the inherited GetTimeStamp. Attach width and
 * height values pass through CoordUnitValueConverter. Pattern distance values are copied
 * unchanged, and their FOVs stay as enum values.
 */
using VisionCommon;

namespace VisionInspector
{
    public class AttachInspResultItem
    {
        public string Time { get; set; }
        public string FovId { get; set; }
        public double MeasureW { get; set; }
        public double SpecW { get; set; }
        public double ErrW { get; set; }
        public double MeasureH { get; set; }
        public double SpecH { get; set; }
        public double ErrH { get; set; }
        public string InspStatus { get; set; }

        public AttachInspResultItem()
        {

        }
    }

    public class AttachInspResultItemManager : ItemManagerBase
    {
        /// <summary>
        /// This lock is private to this manager. It serialises only GetAttachInspResultItem calls,
        /// not pattern distance rows.
        /// </summary>
        private static readonly object _Lock = new object();

        /// <summary>
        /// attachInspResult is dereferenced for every field, so it must not be null. The
        /// initializer runs in source order, so Time is computed first.
        /// </summary>
        public static AttachInspResultItem GetAttachInspResultItem(SubSysInfo subSysInfo, AttachInspResult attachInspResult)
        {
            lock (_Lock)
            {
                return new AttachInspResultItem()
                {
                    Time = GetTimeStamp(subSysInfo, attachInspResult),
                    FovId = attachInspResult.FovId.ToString(),
                    MeasureW = CoordUnitValueConverter.GetCoordUnitValue(attachInspResult.MeasureW),
                    SpecW = CoordUnitValueConverter.GetCoordUnitValue(attachInspResult.SpecW),
                    ErrW = CoordUnitValueConverter.GetCoordUnitValue(attachInspResult.ErrW),
                    MeasureH = CoordUnitValueConverter.GetCoordUnitValue(attachInspResult.MeasureH),
                    SpecH = CoordUnitValueConverter.GetCoordUnitValue(attachInspResult.SpecH),
                    ErrH = CoordUnitValueConverter.GetCoordUnitValue(attachInspResult.ErrH),
                    InspStatus = attachInspResult.InspStatus.ToString(),
                };
            }
        }
    }

    public class PatternDistanceResultItem
    {
        public string Time { get; set; }
        /// <summary>
        /// Unlike the attach row, the FOVs stay typed as eFovId. The -1 default marks a row built
        /// without a source result.
        /// </summary>
        public eFovId StartFov { get; set; } = (eFovId)(-1);
        public eFovId EndFov { get; set; } = (eFovId)(-1);
        public double Distance { get; set; } = 0;
        public double ErrRange { get; set; } = 0;
        /// <summary>
        /// The default is the text "NONE", so a row made with the parameterless constructor shows
        /// an undecided status.
        /// </summary>
        public string InspStatus { get; set; } = VisionInspector.InspStatus.NONE.ToString();

        public PatternDistanceResultItem() { }
    }

    public class PatternDistanceResultItemManager : ItemManagerBase
    {
        private static readonly object _Lock = new object();

        public static PatternDistanceResultItem GetPatternDistanceResultItem(SubSysInfo subSysInfo, PatternDistanceResult patternDistanceResult)
        {
            lock (_Lock)
            {
                return new PatternDistanceResultItem()
                {
                    Time = GetTimeStamp(subSysInfo, patternDistanceResult),
                    StartFov = patternDistanceResult.StartFov,
                    EndFov = patternDistanceResult.EndFov,
                    Distance = patternDistanceResult.Distance,
                    ErrRange = patternDistanceResult.ErrRange,
                    InspStatus = patternDistanceResult.InspStatus.ToString()
                };
            }
        }
    }
}
