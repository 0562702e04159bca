/*
 * Overwrites genCtx.Gender from per-product rule-map lookups keyed by SegmentProductCode. Rate
 * type "01" forces "03", and type "02" picks "01" or "02" from a male-percent lookup; any other
 * type leaves Gender alone.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_CALCAdjustRateGender : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
				genCtx.SegmentUnisexRateType = Convert.ToString(asHelper.ItemAtIndex(genCtx.AllSegmentsUnisexRateTypeRuleMap, genCtx.SegmentProductCode));
				// Type "99", like any type other than "01" or "02", leaves Gender unchanged.
				if (genCtx.SegmentUnisexRateType != Convert.ToString("99"))
				{
					if (genCtx.SegmentUnisexRateType == Convert.ToString("01"))
					{
					genCtx.Gender = Convert.ToString("03");
					}
					if (genCtx.SegmentUnisexRateType == Convert.ToString("02"))
					{
						genCtx.SegmentUnisexMalePercent = Convert.ToString(asHelper.ItemAtIndex(genCtx.AllSegmentsUnisexMalePercentRuleMap, genCtx.SegmentProductCode));
						// Only the exact strings "1" and "0" change Gender, so a percent such as
						// "0.5" or "1.0" keeps the earlier Gender.
						if (genCtx.SegmentUnisexMalePercent == Convert.ToString("1"))
						{
						genCtx.Gender = Convert.ToString("01");
						}
						if (genCtx.SegmentUnisexMalePercent == Convert.ToString("0"))
						{
						genCtx.Gender = Convert.ToString("02");
						}
					}
				}
        }
    }
}
