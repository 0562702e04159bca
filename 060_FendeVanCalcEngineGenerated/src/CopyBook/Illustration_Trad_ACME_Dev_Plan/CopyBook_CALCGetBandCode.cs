/*
 * Sets genCtx.Band to "01" first. Unless BandCodeSelectionType is "99", it then replaces that with
 * the TextValue of the BandCodeDetermination map entry whose selection type matches and whose face
 * amount limits bracket SegmentAmount.
 */
using System;

using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;


namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_CALCGetBandCode : ICopybook
    {
        public void Process(IllustrationContext illusCtx, Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
    var helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    // The default covers the "99" case, where no lookup runs.
    genCtx.Band = Convert.ToString("01");
if (genCtx.BandCodeSelectionType != "99")
{
// The bracketed names in the query match genCtx members, and genCtx is passed to SelectString
// alongside the query. Both limits are inclusive and compared as DECIMAL(12,3). For example, with
// limits 0 and 99999.999, a SegmentAmount of 50000, or exactly 99999.999, selects that entry.
// Whatever SelectString returns overwrites the default "01".
genCtx.Band = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString(@"SELECT
	AsMapValue.TextValue
FROM AsMapValue
JOIN AsMapGroup ON AsMapGroup.MapGroupGUID = AsMapValue.MapGroupGUID
					AND AsMapGroup.MapGroupDescription = 'BandCodeDetermination'
JOIN AsMapCriteria BandCodeSelectionType ON BandCodeSelectionType.MapValueGUID = AsMapValue.MapValueGUID
					AND BandCodeSelectionType.MapCriteriaName = 'BandCodeSelectionType'
					AND BandCodeSelectionType.TextValue = '[BandCodeSelectionType]'
JOIN AsMapCriteria LowerLimit ON LowerLimit.MapValueGUID = AsMapValue.MapValueGUID
					AND LowerLimit.MapCriteriaName = 'LowerFaceAmountLimit'					
					AND CAST(LowerLimit.TextValue as DECIMAL(12,3)) <=  '[SegmentAmount]'
JOIN AsMapCriteria UpperLimit ON UpperLimit.MapValueGUID = AsMapValue.MapValueGUID
					AND UpperLimit.MapCriteriaName = 'UpperFaceAmountLimit'
					AND CAST(UpperLimit.TextValue as DECIMAL(12,3)) >=  '[SegmentAmount]'", genCtx);
}    }
    }
}
