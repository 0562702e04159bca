/*
 * Overrides genCtx.Gender from the unisex rate rules for the current segment's product. Both rule
 * maps are looked up with SegmentProductCode as the key.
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
    public class CopyBook_CALCAdjustRateGender : ICopybook
    {
        public void Process(IllustrationContext illusCtx, Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
    var helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    genCtx.SegmentUnisexRateType = Convert.ToString(helper.ItemAtIndex(genCtx.AllSegmentsUnisexRateTypeRuleMap, genCtx.SegmentProductCode));
// A type of "99", or any type other than "01" or "02", leaves Gender as it was.
if (genCtx.SegmentUnisexRateType != "99")
{
if (genCtx.SegmentUnisexRateType == "01")
{
genCtx.Gender = Convert.ToString("03");
}
if (genCtx.SegmentUnisexRateType == "02")
{
genCtx.SegmentUnisexMalePercent = Convert.ToString(helper.ItemAtIndex(genCtx.AllSegmentsUnisexMalePercentRuleMap, genCtx.SegmentProductCode));
// For type "02", only a male percent of exactly "1" or "0" changes Gender. Any other text, such as
// "0.5", keeps the current value.
if (genCtx.SegmentUnisexMalePercent == "1")
{
genCtx.Gender = Convert.ToString("01");
}
if (genCtx.SegmentUnisexMalePercent == "0")
{
genCtx.Gender = Convert.ToString("02");
}
}
}}
    }
}
