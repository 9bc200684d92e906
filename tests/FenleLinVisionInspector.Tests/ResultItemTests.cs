/*
 * Checks that inspection results become display rows with a timestamp, text status, measurements
 * and errors, and that those values are scaled in the µm setting. It also checks that Clone
 * produces separate copies with equal values. The attach tests share one NG result for FOV_3.
 */
using System;
using VisionCommon;
using VisionInspector;
using Xunit;

namespace FenleLinVisionInspector.Tests
{
    // One class: the µm test changes the unit setting, so these don't run beside each other.
    public class ResultItemTests
    {
        private static readonly SubSysInfo _SubSysInfo = new SubSysInfo() { SubSysName = "Attach" };
        /// <summary>
        /// The arguments are display type, FOV, measured W, spec W, measured H, spec H and status,
        /// matching how the asserts below read them back.
        /// </summary>
        private static readonly AttachInspResult _AttachInspResult = new AttachInspResult(eDisplayType.INSPECT, eFovId.FOV_3, 10.25, 10, 4.5, 5, InspStatus.NG);

        [Fact]
        public void GetAttachInspResultItem_MakesDisplayRow()
        {
            AttachInspResultItem item = AttachInspResultItemManager.GetAttachInspResultItem(_SubSysInfo, _AttachInspResult);

            // The time string must parse back and fall within the last minute, because its exact
            // value depends on the clock.
            Assert.InRange(DateTime.Parse(item.Time), DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal(("FOV_3", "NG"), (item.FovId, item.InspStatus));
            // Row errors are measure minus spec: 10.25 − 10 = 0.25 and 4.5 − 5 = −0.5.
            Assert.Equal((10.25, 10.0, 0.25), (item.MeasureW, item.SpecW, item.ErrW));
            Assert.Equal((4.5, 5.0, -0.5), (item.MeasureH, item.SpecH, item.ErrH));
        }

        [Fact]
        public void GetAttachInspResultItem_UmSetting_ConvertsValues()
        {
            // The unit setting is static, so the finally block restores MM even when an assert
            // fails; without it, later tests would see scaled values.
            CoordUnitValueConverter.CoordUnit = eCoordUnit.UM;
            try
            {
                AttachInspResultItem item = AttachInspResultItemManager.GetAttachInspResultItem(_SubSysInfo, _AttachInspResult);

                // Every value, including the errors, is multiplied by 1000, so 10.25 mm shows as
                // 10250 and −0.5 mm as −500.
                Assert.Equal((10250.0, 10000.0, 250.0), (item.MeasureW, item.SpecW, item.ErrW));
                Assert.Equal((4500.0, 5000.0, -500.0), (item.MeasureH, item.SpecH, item.ErrH));
            }
            finally
            {
                CoordUnitValueConverter.CoordUnit = eCoordUnit.MM;
            }
        }

        [Fact]
        public void GetPatternDistanceResultItem_MakesDisplayRow()
        {
            PatternDistanceResult result = new PatternDistanceResult(eFovId.FOV_1, eFovId.FOV_2, 30.5, 0.5, InspStatus.OK);

            PatternDistanceResultItem item = PatternDistanceResultItemManager.GetPatternDistanceResultItem(_SubSysInfo, result);

            Assert.InRange(DateTime.Parse(item.Time), DateTime.Now.AddMinutes(-1), DateTime.Now);
            // Unlike in the attach row, StartFov and EndFov stay enum values, and only the status
            // becomes text.
            Assert.Equal((eFovId.FOV_1, eFovId.FOV_2, 30.5, 0.5, "OK"), (item.StartFov, item.EndFov, item.Distance, item.ErrRange, item.InspStatus));
        }

        [Fact]
        public void Clone_CopiesEveryValueIntoANewObject()
        {
            AttachInspResult attachCopy = _AttachInspResult.Clone();
            PatternDistanceResult pattern = new PatternDistanceResult(eFovId.FOV_1, eFovId.FOV_4, 30.5, 0.5, InspStatus.OK);
            PatternDistanceResult patternCopy = pattern.Clone();

            Assert.NotSame(_AttachInspResult, attachCopy);
            // NotSame shows that a new object was made, and strict equivalence shows that every
            // public value matches with nothing extra.
            Assert.Equivalent(_AttachInspResult, attachCopy, strict: true);
            Assert.NotSame(pattern, patternCopy);
            Assert.Equivalent(pattern, patternCopy, strict: true);
        }
    }
}
