/*
 * Holds the outcome of an attach inspection for one field of view and the outcome of a distance
 * check between two fields of view. AttachInspResult records the measured width and height, the
 * spec values, a signed error for each, and an OK/NG style status. The full constructor derives
 * each error as measured minus spec. The parameterless constructor leaves every error at 0 unless
 * it is assigned. Each class has a Clone that copies every property into a new instance, so a
 * caller can pass on a snapshot and keep changing its own copy.
 */
using VisionCommon;

namespace VisionInspector
{
    public enum InspStatus
    {
        /// <summary>
        /// NONE is 0, so default(InspStatus) and a freshly created result both read as not yet
        /// judged.
        /// </summary>
        NONE = 0,
        DRY_RUN_OK,
        OK,
        NG,
    }
    public class AttachInspResult
    {
        public eDisplayType DisplayType { get; set; } = eDisplayType.INSPECT;
        public eFovId FovId { get; set; }
        public double MeasureW { get; set; }
        public double SpecW { get; set; }
        /// <summary>
        /// Signed difference stored as given. It is only derived by the full constructor, so with
        /// the parameterless constructor it stays 0 unless set.
        /// </summary>
        public double ErrW { get; set; }

        public double MeasureH { get; set; }
        public double SpecH { get; set; }
        public double ErrH { get; set; }
        public InspStatus InspStatus { get; set; } = InspStatus.NONE;

        public AttachInspResult()
        {

        }
        /// <summary>
        /// The errors are computed here from the arguments. For example, measureW 10.20 and specW
        /// 10.00 give an ErrW of about +0.20, and measureH 4.90 and specH 5.00 give an ErrH of
        /// about -0.10.
        /// </summary>
        public AttachInspResult(eDisplayType displayType, eFovId fovId, double measureW, double specW, double measureH, double specH, InspStatus inspStatus)
        {
            DisplayType = displayType;
            FovId = fovId;
            MeasureW = measureW;
            SpecW = specW;
            ErrW = MeasureW - SpecW;

            MeasureH = measureH;
            SpecH = specH;
            ErrH = MeasureH - SpecH;

            InspStatus = inspStatus;
        }

        /// <summary>
        /// ErrW and ErrH are copied as stored, not recomputed, so a clone keeps any error that was
        /// assigned directly.
        /// </summary>
        public AttachInspResult Clone()
        {
            return new AttachInspResult()
            {
                DisplayType = this.DisplayType,
                FovId = this.FovId,
                MeasureW = this.MeasureW,
                SpecW = this.SpecW,
                ErrW = this.ErrW,
                MeasureH = this.MeasureH,
                SpecH = this.SpecH,
                ErrH = this.ErrH,
                InspStatus = this.InspStatus
            };
        }
    }

    public class PatternDistanceResult
    {
        /// <summary>
        /// The default is -1 cast to eFovId rather than the enum's zero value, so an unset start or
        /// end FOV can be told apart from the first FOV.
        /// </summary>
        public eFovId StartFov { get; set; } = (eFovId)(-1);
        public eFovId EndFov { get; set; } = (eFovId)(-1);
        public double Distance { get; set; } = 0;
        public double ErrRange { get; set; } = 0;
        public InspStatus InspStatus { get; set; } = InspStatus.NONE;

        public PatternDistanceResult() { }
        public PatternDistanceResult(eFovId startFov, eFovId endFov, double distance, double errRange, InspStatus inspStatus)
        {
            StartFov = startFov;
            EndFov = endFov;
            Distance = distance;
            ErrRange = errRange;
            InspStatus = inspStatus;
        }

        public PatternDistanceResult Clone()
        {
            return new PatternDistanceResult()
            {
                StartFov = this.StartFov,
                EndFov = this.EndFov,
                Distance = this.Distance,
                ErrRange = this.ErrRange,
                InspStatus = this.InspStatus
            };
        }
    }
}
