/*
 * Sets genCtx.Band for a segment. When BandCodeSelectionType is "99" the result is "01". Otherwise
 * it is the TextValue of the 'BandCodeDetermination' map row whose selection type matches and
 * whose face-amount range contains SegmentAmount.
 */
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_CALCGetBandCode : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
			// Band starts as "01", so selection type "99" ends with that value without a database
			// query.
			genCtx.Band = Convert.ToString("01");
			if (genCtx.BandCodeSelectionType != Convert.ToString("99"))
			{
				// Both limits are inclusive after the cast to DECIMAL(12,3). With rows 0–99999.999
				// and 100000–249999.999, a SegmentAmount of 100000 meets only the second row. The
				// bracketed names match genCtx fields, which is why genCtx goes with the query.
				genCtx.Band = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString("SELECT AsMapValue.TextValue FROM AsMapValue JOIN AsMapGroup ON AsMapGroup.MapGroupGUID = AsMapValue.MapGroupGUID AND AsMapGroup.MapGroupDescription = 'BandCodeDetermination' JOIN AsMapCriteria BandCodeSelectionType ON BandCodeSelectionType.MapValueGUID = AsMapValue.MapValueGUID AND BandCodeSelectionType.MapCriteriaName = 'BandCodeSelectionType' AND BandCodeSelectionType.TextValue = '[BandCodeSelectionType]' JOIN AsMapCriteria LowerLimit ON LowerLimit.MapValueGUID = AsMapValue.MapValueGUID AND LowerLimit.MapCriteriaName = 'LowerFaceAmountLimit' AND CAST(LowerLimit.TextValue as DECIMAL(12,3)) <= [SegmentAmount] JOIN AsMapCriteria UpperLimit ON UpperLimit.MapValueGUID = AsMapValue.MapValueGUID AND UpperLimit.MapCriteriaName = 'UpperFaceAmountLimit' AND CAST(UpperLimit.TextValue as DECIMAL(12,3)) >= [SegmentAmount]", genCtx);
			}
        }
    }
}
