/*
 * Builds genCtx.SegmentRateDescription from a product code plus a suffix, with the rule chosen by
 * RateLookupType. Type "02" uses the base segment's code with PremSuffix. Types "01" and "06"
 * start from the segment's own code, with PremSuffix or with "PRML"/"PRMI" respectively, then
 * follow ParentChildRateOverrideMap, adopting each override whose description has AsRateGroup
 * rows. Any other type leaves SegmentRateDescription as it was.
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
    public class CopyBook_CALCGetRateDescription : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
			// The working code defaults to the segment's own product code; only type "02" replaces
			// it outright, and the override walks advance it.
			genCtx.SegmentProductCodeForRateDescription = genCtx.SegmentProductCode;
			if (genCtx.RateLookupType == Convert.ToString("02"))
			{
			genCtx.SegmentProductCodeForRateDescription = genCtx.BaseSegmentProductCode;
			genCtx.SegmentRateDescription = genCtx.SegmentProductCodeForRateDescription + genCtx.PremSuffix;
			}
			if (genCtx.RateLookupType == Convert.ToString("01"))
			{
				genCtx.SegmentRateDescription = genCtx.SegmentProductCodeForRateDescription + genCtx.PremSuffix;
				genCtx.RateOverrideLoop_Indexer = 0;
			// Each pass looks up the current code's override, and a kept override replaces both
			// the description and the working code, so the next pass looks up the override's own
			// override. Example: A maps to B and B maps to C; if B plus PremSuffix has rows and C
			// plus PremSuffix has none, the result is B's description. The cap of 10 passes ends
			// the walk even if the map leads back to an earlier code.
			while (genCtx.RateOverrideLoop_Indexer < 10)
			{
					genCtx.OverrideSegmentProductCode = Convert.ToString(asHelper.ItemAtIndex(genCtx.ParentChildRateOverrideMap, genCtx.SegmentProductCodeForRateDescription));
					if (asHelper.IsEmpty(genCtx.OverrideSegmentProductCode))
					{
					break;
					}
					if (genCtx.OverrideSegmentProductCode != Convert.ToString(""))
					{
						genCtx.OverrideSegmentRateDescription = genCtx.OverrideSegmentProductCode + genCtx.PremSuffix;
						// The bracketed name matches a genCtx field, and genCtx is passed along,
						// so the count is for the description just built.
						genCtx.OverrideSegmentOverrideTest = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectInt("SELECT COUNT(*) FROM AsRateGroup WHERE RateDescription = '[OverrideSegmentRateDescription]'", genCtx);
						if (genCtx.OverrideSegmentOverrideTest > 0)
						{
							genCtx.SegmentRateDescription = genCtx.OverrideSegmentRateDescription;
							genCtx.SegmentProductCodeForRateDescription = genCtx.OverrideSegmentProductCode;
						}
					}
					if (genCtx.OverrideSegmentOverrideTest == 0)
					{
					break;
					}

				genCtx.RateOverrideLoop_Indexer++;
				}

			}
			if (genCtx.RateLookupType == Convert.ToString("06"))
			{
				genCtx.SegmentRateDescription = genCtx.SegmentProductCodeForRateDescription + Convert.ToString("PRML");
				// Durations past LevelRatePeriod switch the suffix to "PRMI". With LevelRatePeriod
				// 10, duration 10 keeps "PRML" and duration 11 gets "PRMI".
				if (genCtx.SegmentDuration > genCtx.LevelRatePeriod)
				{
					genCtx.SegmentRateDescription = genCtx.SegmentProductCode + Convert.ToString("PRMI");
				}
				genCtx.RateOverrideLoop_Indexer = 0;
			while (genCtx.RateOverrideLoop_Indexer < 10)
			{
					// RateOverrideLoopTwo copies the pass number, so after the loop it holds the
					// index of the last pass that started.
					genCtx.RateOverrideLoopTwo = genCtx.RateOverrideLoop_Indexer;
					genCtx.OverrideSegmentProductCode = Convert.ToString(asHelper.ItemAtIndex(genCtx.ParentChildRateOverrideMap, genCtx.SegmentProductCodeForRateDescription));
					if (asHelper.IsEmpty(genCtx.OverrideSegmentProductCode))
					{
					break;
					}
					if (genCtx.OverrideSegmentProductCode != Convert.ToString(""))
					{
						genCtx.OverrideSegmentRateDescription = genCtx.OverrideSegmentProductCode + Convert.ToString("PRML");
						if (genCtx.SegmentDuration > genCtx.LevelRatePeriod)
						{
						genCtx.OverrideSegmentRateDescription = genCtx.OverrideSegmentProductCode + Convert.ToString("PRMI");
						}
						genCtx.OverrideSegmentOverrideTest = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectInt("SELECT COUNT(*) FROM AsRateGroup WHERE RateDescription = '[OverrideSegmentRateDescription]'", genCtx);
						if (genCtx.OverrideSegmentOverrideTest > 0)
						{
							genCtx.SegmentRateDescription = genCtx.OverrideSegmentRateDescription;
							genCtx.SegmentProductCodeForRateDescription = genCtx.OverrideSegmentProductCode;
						}
					}
					if (genCtx.OverrideSegmentOverrideTest == 0)
					{
					break;
					}

				genCtx.RateOverrideLoop_Indexer++;
				}

			}
        }
    }
}
