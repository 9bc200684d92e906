/*
 * Checks AttachInspector.InspectDistances against the Attach recipe in three situations: values
 * within spec, spec-over values that must be NG and logged to standard error, and missing caliper
 * results. Each test goes through one helper, which turns nullable measurements into caliper
 * results and uses a new inspector.
 */
using System;
using System.IO;
using VisionCommon;
using VisionInspector;
using Xunit;

namespace FenleLinVisionInspector.Tests
{
    public class AttachInspectorTests
    {
        private static readonly SubSysInfo _SubSysInfo = new SubSysInfo() { SubSysName = "Attach" };

        /// <summary>
        /// A null measure becomes a null CaliperResult, which is the form the inspector receives
        /// when a caliper result is missing; H is passed before W.
        /// </summary>
        private static AttachInspResult Inspect(eFovId fovId, double? measureH, double? measureW)
        {
            CaliperResult caliperResult_H = measureH.HasValue ? new CaliperResult() { WidthMm = measureH.Value } : null;
            CaliperResult caliperResult_W = measureW.HasValue ? new CaliperResult() { WidthMm = measureW.Value } : null;
            return new AttachInspector(_SubSysInfo).InspectDistances(new FovInfo() { FovId = fovId }, eDisplayType.INSPECT, caliperResult_H, caliperResult_W);
        }

        [Fact]
        public void InspectDistances_WithinRecipeSpec_IsOkWithMeasuresSpecsAndErrors()
        {
            // FOV_2 : SpecW 12 ± 0.5, SpecH 6 ± 0.25
            AttachInspResult result = Inspect(eFovId.FOV_2, 6.125, 12.25);

            Assert.Equal(InspStatus.OK, result.InspStatus);
            Assert.Equal(eFovId.FOV_2, result.FovId);
            Assert.Equal(eDisplayType.INSPECT, result.DisplayType);
            // Errors are measure minus spec: 12.25 − 12 = 0.25 and 6.125 − 6 = 0.125, so both stay
            // inside their ranges.
            Assert.Equal((12.25, 12.0, 0.25), (result.MeasureW, result.SpecW, result.ErrW));
            Assert.Equal((6.125, 6.0, 0.125), (result.MeasureH, result.SpecH, result.ErrH));
        }

        [Theory]
        [InlineData(5.0, 10.75)]  // W out of range
        [InlineData(5.5, 10.0)]   // H out of range
        [InlineData(5.0, 10.5)]   // W exactly at the error range (strict <)
        public void InspectDistances_SpecOver_IsNgAndLogged(double measureH, double measureW)
        {
            // Standard error is swapped for a StringWriter so that the NG log line can be read
            // back, and it is restored before the asserts.
            TextWriter stdErr = Console.Error;
            StringWriter error = new StringWriter();
            Console.SetError(error);
            AttachInspResult result = Inspect(eFovId.FOV_1, measureH, measureW);
            Console.SetError(stdErr);

            // Against FOV_1 specs of W 10 and H 5, the errors are 0.75 for W, 0.5 for H and 0.5
            // for W; the last case shows that an error equal to the range already fails.
            Assert.Equal(InspStatus.NG, result.InspStatus);
            Assert.Contains("Spec Over NG!!", error.ToString());
        }

        [Fact]
        public void InspectDistances_MissingCaliperResult_IsNgWithZeroMeasure()
        {
            AttachInspResult missingH = Inspect(eFovId.FOV_1, null, 10.0);
            AttachInspResult missingW = Inspect(eFovId.FOV_1, 5.0, null);

            // A missing caliper counts as a measure of 0, so the error is minus the spec: 0 − 5 =
            // −5 for H and 0 − 10 = −10 for W, and both results are NG.
            Assert.Equal((InspStatus.NG, 0.0, -5.0), (missingH.InspStatus, missingH.MeasureH, missingH.ErrH));
            Assert.Equal((InspStatus.NG, 0.0, -10.0), (missingW.InspStatus, missingW.MeasureW, missingW.ErrW));
        }
    }
}
