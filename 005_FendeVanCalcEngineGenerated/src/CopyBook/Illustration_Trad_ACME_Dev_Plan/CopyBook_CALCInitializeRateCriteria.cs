/*
 * Clears the segment rate-lookup criteria on genCtx, setting the ages and duration to 0 through
 * asHelper.ToInt and the text criteria to empty strings. Later steps then start from a known blank
 * state rather than values left by an earlier segment.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_CALCInitializeRateCriteria : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
			genCtx.SegmentIssueAge = asHelper.ToInt(0);
			genCtx.SegmentAttainedAge = asHelper.ToInt(0);
			genCtx.Smoke = Convert.ToString("");
			genCtx.Risk = Convert.ToString("");
			// CopyBook_CALCAdjustRateGender changes Gender only for some rate types, so in the
			// other cases the empty string set here is what remains.
			genCtx.Gender = Convert.ToString("");
			genCtx.SegmentDuration = asHelper.ToInt(0);
			genCtx.Band = Convert.ToString("");
			genCtx.MortalityAssumption = Convert.ToString("");
			genCtx.TermPeriod = Convert.ToString("");
			genCtx.GuaranteePeriod = Convert.ToString("");
			genCtx.ROPIndicator = Convert.ToString("");
			genCtx.WaiverIndicator = Convert.ToString("");
			genCtx.SegmentBenefitPeriod = Convert.ToString("");
        }
    }
}
