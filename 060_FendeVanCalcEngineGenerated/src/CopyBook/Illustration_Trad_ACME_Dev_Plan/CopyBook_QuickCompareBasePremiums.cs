/*
 * Adds the base coverage's premium into each quick-compare running total, and does so only in
 * policy year 1. For each quick compare it reads the current modal and annual totals and the base
 * rate by index. It works out unrated and rated premiums from the face amount and adds the flat
 * extras and, for joint lives (SegmentLivesType "02"), the joint life's share. It then writes the
 * increased totals back into the same two arrays. The RPB cost is added to the modal total of the
 * first quick compare only.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;

using FendeVan.ModelObject.Library;
using CSharpLibrary;

using Ninject;

using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;


namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_QuickCompareBasePremiums : FendeVan.Engine.Library.Interface.ICopybook 
    { 
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            // Outside policy year 1 the totals are left untouched.
            if((genCtx.CurrentPolicyYear==1))
            {
                // Initialize fields for iterator
                genCtx.QuickCompareBasePremiumLoop_Indexer = 0;
                while (genCtx.QuickCompareBasePremiumLoop_Indexer < genCtx.NumberOfQuickCompares)
                {
                    // Loop_Body operations for iterator
                    genCtx.QuickCompareBasePremiumLoopIndex = genCtx.QuickCompareBasePremiumLoop_Indexer;
                    genCtx.ThisQuickCompareBaseModalPremium_Current = AsHelper. ToDouble( AsHelper. ItemAtIndex( genCtx.QuickCompareTotalModalPremiumArray, genCtx.QuickCompareBasePremiumLoopIndex));
                    genCtx.ThisQuickCompareBaseAnnualPremium_Current = AsHelper. ToDouble( AsHelper. ItemAtIndex( genCtx.QuickCompareTotalAnnualPremiumArray, genCtx.QuickCompareBasePremiumLoopIndex));
                    genCtx.ThisQuickCompareBaseRate = AsHelper. ToDouble( AsHelper. ItemAtIndex( genCtx.QuickCompareBaseRatesArray, genCtx.QuickCompareBasePremiumLoopIndex));
                    // Single life uses PermRating as it is; joint life replaces it just below.
                    genCtx.QCPermRating = genCtx.PermRating;
                    if((genCtx.SegmentLivesType=="02"))
                    {
                        genCtx.ThisQuickCompareBaseRateJoint = AsHelper. ToDouble( AsHelper. ItemAtIndex( genCtx.QuickCompareBaseRatesJointArray, genCtx.QuickCompareBasePremiumLoopIndex));
                        // The joint rating is the rate-weighted average of the two table ratings,
                        // rounded to a whole number; for example ratings 150 and 100 with rates 2
                        // and 3 give (150*2 + 100*3) / 5 = 120.
                        genCtx.QCPermRating = AsHelper.ToDouble( AsHelper. Round( ( genCtx.PermTableRating * genCtx.ThisQuickCompareBaseRate + genCtx.PermTableRatingJoint * genCtx.ThisQuickCompareBaseRateJoint) / ( genCtx.ThisQuickCompareBaseRate + genCtx.ThisQuickCompareBaseRateJoint), 0));
                    }
                    // Rates are per 1000 of face: rate 5, face 100000 and DiscountingFactor 1 give
                    // 5 * 100000 / 1000 = 500.00.
                    genCtx.QCBaseUnratedPremium = AsHelper.ToDouble( AsHelper. Round( ( genCtx.ThisQuickCompareBaseRate * genCtx.FaceAmount * genCtx.DiscountingFactor / 1000), 2));
                    genCtx.QCBaseUnratedModalPremium = AsHelper.ToDouble( AsHelper. Round( ( genCtx.QCBaseUnratedPremium * 0.09), 2));
                    // The rated part is only the excess over standard: a rating of 150 gives
                    // 150/100 - 1 = 0.5, so 500.00 becomes 250.00, and a rating of 100 gives 0.
                    genCtx.QCBaseRatedPremium = AsHelper.ToDouble( AsHelper. Round( ( genCtx.QCBaseUnratedPremium * ( genCtx.QCPermRating / 100 - 1)), 2));
                    genCtx.QCBaseRatedModalPremium = AsHelper.ToDouble( AsHelper. Round( ( genCtx.QCBaseRatedPremium * 0.09), 2));
                    // Total annual premium for one life is unrated plus rated plus the permanent
                    // and temporary flat extras; with the numbers above and no flat extras it is
                    // 750.00.
                    genCtx.QCTotalBaseAnnualPremium = genCtx.QCBaseUnratedPremium + genCtx.QCBaseRatedPremium + genCtx.BasePermFlatExtraPremium + genCtx.BaseTempFlatExtraPremium;
                    if((genCtx.SegmentLivesType=="02"))
                    {
                        genCtx.ThisQuickCompareBaseRateJoint = AsHelper. ToDouble( AsHelper. ItemAtIndex( genCtx.QuickCompareBaseRatesJointArray, genCtx.QuickCompareBasePremiumLoopIndex));
                        // Joint premiums use the same per-1000 formula with the joint rate, and
                        // each joint amount is added onto the matching first-life amount.
                        genCtx.QCBaseUnratedPremiumJoint = AsHelper.ToDouble( AsHelper. Round( ( genCtx.ThisQuickCompareBaseRateJoint * genCtx.FaceAmount * genCtx.DiscountingFactor / 1000), 2));
                        genCtx.QCBaseUnratedPremium = genCtx.QCBaseUnratedPremium + genCtx.QCBaseUnratedPremiumJoint;
                        genCtx.QCBaseUnratedModalPremiumJoint = AsHelper.ToDouble( AsHelper. Round( ( genCtx.QCBaseUnratedPremiumJoint * 0.09), 2));
                        genCtx.QCBaseUnratedModalPremium = genCtx.QCBaseUnratedModalPremium + genCtx.QCBaseUnratedModalPremiumJoint;
                        genCtx.QCBaseRatedPremiumJoint = AsHelper.ToDouble( AsHelper. Round( ( genCtx.QCBaseUnratedPremiumJoint * ( genCtx.QCPermRating / 100 - 1)), 2));
                        genCtx.QCBaseRatedPremium = genCtx.QCBaseRatedPremium + genCtx.QCBaseRatedPremiumJoint;
                        genCtx.QCBaseRatedModalPremiumJoint = AsHelper.ToDouble( AsHelper. Round( ( genCtx.QCBaseRatedPremiumJoint * 0.09), 2));
                        genCtx.QCBaseRatedModalPremium = genCtx.QCBaseRatedModalPremium + genCtx.QCBaseRatedModalPremiumJoint;
                        genCtx.QCTotalBaseAnnualPremium = genCtx.QCTotalBaseAnnualPremium + genCtx.QCBaseUnratedPremiumJoint + genCtx.QCBaseRatedPremiumJoint + genCtx.BasePermFlatExtraPremiumJoint + genCtx.BaseTempFlatExtraPremiumJoint;
                    }
                    // The modal figure used for the totals is taken afresh as 0.09 of the whole
                    // annual premium, so 750.00 gives 67.50; it is not rounded here.
                    genCtx.QCBaseRatedModalPremium = genCtx.QCTotalBaseAnnualPremium * 0.09;
                    genCtx.QCRPBPremium = AsHelper.ToDouble( AsHelper. ItemAtIndex( genCtx.CoverageRPBCostArray, 0));
                    // The RPB cost comes from the first entry of CoverageRPBCostArray and is added
                    // to the first quick compare's modal figure only.
                    if((genCtx.QuickCompareBasePremiumLoopIndex==0))
                    {
                        genCtx.QCBaseRatedModalPremium = genCtx.QCBaseRatedModalPremium + genCtx.QCRPBPremium;
                    }
                    // Totals accumulate: each call adds to what is already stored at this index,
                    // so running it twice in year 1 counts the base premium twice.
                    genCtx.ThisQuickCompareBaseModalPremium_New = genCtx.ThisQuickCompareBaseModalPremium_Current + genCtx.QCBaseRatedModalPremium;
                    genCtx.ThisQuickCompareBaseAnnualPremium_New = genCtx.ThisQuickCompareBaseAnnualPremium_Current + genCtx.QCTotalBaseAnnualPremium;
                    genCtx.QuickCompareTotalModalPremiumArray[genCtx.QuickCompareBasePremiumLoopIndex] = genCtx.ThisQuickCompareBaseModalPremium_New;
                    genCtx.QuickCompareTotalAnnualPremiumArray[genCtx.QuickCompareBasePremiumLoopIndex] = genCtx.ThisQuickCompareBaseAnnualPremium_New;
                    // Increment fields for iterator
                    genCtx.QuickCompareBasePremiumLoop_Indexer ++ ;
                }
            }
        }
    }
}
