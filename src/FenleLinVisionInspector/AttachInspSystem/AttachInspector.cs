/*
 * Judges the attach quality of one field of view by checking measured height and width against
 * recipe specs. The constructor fetches the subsystem's inspection recipe once and creates a
 * logger tagged with the subsystem name. InspectDistances looks up the attach parameters by FOV
 * and tests each caliper width against its spec with IsDistanceInSpec. It treats a missing caliper
 * result as NG and reduces both checks to a single OK or NG. It then builds the AttachInspResult,
 * whose constructor derives the signed errors. The result status is only ever OK or NG, never NONE
 * or DRY_RUN_OK.
 */
using Aurora.Api;
using System;
using System.Collections.Generic;
using VisionCommon;

namespace VisionInspector
{
    public class AttachInspector
    {
        private Logger _Logger;
        private SubSysInfo _SubSysInfo;

        private InspRecipe _InspRecipe;

        public AttachInspector(SubSysInfo subSysInfo)
        {
            _SubSysInfo = subSysInfo;
            _InspRecipe = VisionRecipeManager.GetInspRecipe(_SubSysInfo);
            _Logger = new Logger(string.Format("{0}[{1}]", typeof(AttachInspector).Name, _SubSysInfo.SubSysName));
        }

        /// <summary>
        /// Attach Inspection
        /// - W, H의 거리를 측정해 Spec range를 만족하는지 판정한다.
        /// </summary>
        /// <param name="fovInfo">Measure Target(Pattern)이 있는 Fov 정보</param>
        /// <param name="caliperResult_H">Height Measure Result</param>
        /// <param name="caliperResult_W">Width Measure Result</param>
        /// <returns>Attach 검사 Result</returns>
        public AttachInspResult InspectDistances(FovInfo fovInfo, eDisplayType displayType, CaliperResult caliperResult_H, CaliperResult caliperResult_W)
        {
            // The FOV id is cast to an int and used as an index, so AttachInspParams needs an
            // entry at that position for every FOV inspected.
            AttachInspParam attachInspParam = _InspRecipe.AttachInspRecipe.AttachInspParams[(int)fovInfo.FovId];

            InspStatus inspStatus = InspStatus.NONE;
            List<InspStatus> resultList = new List<InspStatus>();

            // Spec Range 확인            
            if (caliperResult_H != null)
            {
                if (IsDistanceInSpec(caliperResult_H.WidthMm, attachInspParam.SpecH, attachInspParam.ErrRangeH))
                {
                    resultList.Add(InspStatus.OK);
                }
                else
                {
                    resultList.Add(InspStatus.NG);
                }
            }
            else
            {
                // An empty CaliperResult stands in so that the later read of WidthMm does not
                // dereference null. The verdict for this axis is still NG.
                caliperResult_H = new CaliperResult();
                resultList.Add(InspStatus.NG);
            }

            if (caliperResult_W != null)
            {
                if (IsDistanceInSpec(caliperResult_W.WidthMm, attachInspParam.SpecW, attachInspParam.ErrRangeW))
                {
                    resultList.Add(InspStatus.OK);
                }
                else
                {
                    resultList.Add(InspStatus.NG);
                }
            }
            else
            {
                caliperResult_W = new CaliperResult();
                resultList.Add(InspStatus.NG);
            }

            // The loop stops at the first NG. The status becomes OK only when both the height
            // entry and the width entry are OK.
            bool isNG = false;
            foreach (InspStatus result in resultList)
            {
                if (result == InspStatus.NG)
                {
                    // NG가 하나라도 있으면 NG
                    inspStatus = InspStatus.NG;
                    isNG = true;
                    break;
                }
            }

            if (!isNG)
            {
                inspStatus = InspStatus.OK;
            }

            // Insp Result 생성
            return GetAttachInspResult(fovInfo, displayType, attachInspParam, caliperResult_W.WidthMm, caliperResult_H.WidthMm, inspStatus);
        }

        /// <summary>
        /// Compares absolute values, so the sign of the distance or the spec is ignored, and the
        /// bound is strict. For example, with spec 5.0 and errRange 0.1, both 5.05 and -5.05 pass
        /// (difference 0.05), while 5.2 fails (difference 0.2). A difference exactly equal to
        /// errRange fails, and an errRange of 0 or less rejects every distance.
        /// </summary>
        private bool IsDistanceInSpec(double distance, double spec, double errRange)
        {
            if (Math.Abs(Math.Abs(distance) - Math.Abs(spec)) < errRange)
            {
                return true;
            }
            else
            {
                // Every failure is logged with the distance to three decimals plus the spec and
                // tolerance, then reported as false to the caller.
                _Logger.FuncE(
                    string.Format(
                        "Spec Over NG!! [distance : {0:F3} / specY : {1} / errRange : {2}]",
                        distance,
                        spec,
                        errRange),
                    nameof(IsDistanceInSpec));
                return false;
            }
        }

        private AttachInspResult GetAttachInspResult(FovInfo fovInfo, eDisplayType displayType, AttachInspParam attachInspParam, double measureW, double measureH, InspStatus inspStatus)
        {
            // The spec values come from the recipe parameters, and the AttachInspResult
            // constructor computes ErrW and ErrH from them.
            return new AttachInspResult(displayType, fovInfo.FovId, measureW, attachInspParam.SpecW, measureH, attachInspParam.SpecH, inspStatus);
        }
    }
}
