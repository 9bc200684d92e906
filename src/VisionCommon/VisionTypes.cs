/*
 * Shared enums and small data carriers that pass the subsystem name, FOV, display type and a
 * caliper width in millimetres between callers.
 */
namespace VisionCommon
{
    public enum eDisplayType
    {
        INSPECT,
    }

    public enum eFovId
    {
        FOV_1 = 0,
        FOV_2,
        FOV_3,
        FOV_4,
    }

    public class SubSysInfo
    {
        public string SubSysName { get; set; }
    }

    public class FovInfo
    {
        public eFovId FovId { get; set; }
    }

    public class CaliperResult
    {
        public double WidthMm { get; set; }
    }
}
