/*
 * In the first policy year, this adds one coverage's base premium to the running annual and modal
 * totals of each quick-compare slot. For each slot it reads the slot's current totals and base
 * rate. It prices an unrated part and a rating-extra part from face amount and discounting factor,
 * then adds flat extras. For joint lives (SegmentLivesType "02") it blends the two table ratings
 * and adds the second life's parts. Results go back into QuickCompareTotalAnnualPremiumArray and
 * QuickCompareTotalModalPremiumArray, so those arrays and the rate arrays must already hold at
 * least NumberOfQuickCompares entries.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_QuickCompareBasePremiums : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
            // In any other policy year the totals arrays are left untouched.
            if (genCtx.CurrentPolicyYear == 1)
            {
                // The loop counter is kept in the shared context, so it must be reset to 0 here;
                // the loop then visits slots 0 through NumberOfQuickCompares - 1.
                genCtx.QuickCompareBasePremiumLoop_Indexer = 0;
                while (genCtx.QuickCompareBasePremiumLoop_Indexer < genCtx.NumberOfQuickCompares)
                {
                    genCtx.QuickCompareBasePremiumLoopIndex = genCtx.QuickCompareBasePremiumLoop_Indexer;
                    genCtx.ThisQuickCompareBaseModalPremium_Current = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.QuickCompareTotalModalPremiumArray, (int)(genCtx.QuickCompareBasePremiumLoopIndex)));
                    genCtx.ThisQuickCompareBaseAnnualPremium_Current = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.QuickCompareTotalAnnualPremiumArray, (int)(genCtx.QuickCompareBasePremiumLoopIndex)));
                    genCtx.ThisQuickCompareBaseRate = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.QuickCompareBaseRatesArray, (int)(genCtx.QuickCompareBasePremiumLoopIndex)));
                    // Single-life cases use the policy's own PermRating as it stands; the joint
                    // branch below replaces it with a blended value.
                    genCtx.QCPermRating = genCtx.PermRating;
                    if (genCtx.SegmentLivesType == "02")
                    {
                        genCtx.ThisQuickCompareBaseRateJoint = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.QuickCompareBaseRatesJointArray, (int)(genCtx.QuickCompareBasePremiumLoopIndex)));
                        // The joint rating is the average of the two table ratings weighted by
                        // their rates, rounded to a whole number. For example, ratings 200 and 100
                        // with rates 4 and 6 give (800 + 600) / 10 = 140. The two rates must not
                        // sum to zero, since that sum is the divisor.
                        genCtx.QCPermRating = asHelper.ToDouble(asHelper.Round((((((double)genCtx.PermTableRating) * ((double)genCtx.ThisQuickCompareBaseRate)) + (((double)genCtx.PermTableRatingJoint) * ((double)genCtx.ThisQuickCompareBaseRateJoint))) / (((double)genCtx.ThisQuickCompareBaseRate) + ((double)genCtx.ThisQuickCompareBaseRateJoint))), 0));
                    }
                    // Rates are applied per 1000 of face amount: rate 5, face 100000 and factor 1
                    // give 5 * 100000 * 1 / 1000 = 500.00.
                    genCtx.QCBaseUnratedPremium = asHelper.ToDouble(asHelper.Round((((((double)genCtx.ThisQuickCompareBaseRate) * ((double)genCtx.FaceAmount)) * ((double)genCtx.DiscountingFactor)) / 1000), 2));
                    genCtx.QCBaseUnratedModalPremium = asHelper.ToDouble(asHelper.Round((((double)genCtx.QCBaseUnratedPremium) * 0.09), 2));
                    // Only the part of the rating above 100 is charged here. With QCPermRating
                    // 150, the 500.00 above yields 500 * (1.5 - 1) = 250.00, and a rating of 100
                    // yields zero.
                    genCtx.QCBaseRatedPremium = asHelper.ToDouble(asHelper.Round((((double)genCtx.QCBaseUnratedPremium) * ((((double)genCtx.QCPermRating) / 100) - 1)), 2));
                    genCtx.QCBaseRatedModalPremium = asHelper.ToDouble(asHelper.Round((((double)genCtx.QCBaseRatedPremium) * 0.09), 2));
                    // The first life's annual total is the unrated premium plus the rating extra
                    // plus the permanent and temporary flat extras.
                    genCtx.QCTotalBaseAnnualPremium = ((((double)genCtx.QCBaseUnratedPremium) + ((double)genCtx.QCBaseRatedPremium)) + (((double)genCtx.BasePermFlatExtraPremium) + ((double)genCtx.BaseTempFlatExtraPremium)));
                    if (genCtx.SegmentLivesType == "02")
                    {
                        genCtx.ThisQuickCompareBaseRateJoint = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.QuickCompareBaseRatesJointArray, (int)(genCtx.QuickCompareBasePremiumLoopIndex)));
                        // The second life is priced the same way, using the same blended
                        // QCPermRating, and each of its parts is folded into the running sums.
                        genCtx.QCBaseUnratedPremiumJoint = asHelper.ToDouble(asHelper.Round((((((double)genCtx.ThisQuickCompareBaseRateJoint) * ((double)genCtx.FaceAmount)) * ((double)genCtx.DiscountingFactor)) / 1000), 2));
                        genCtx.QCBaseUnratedPremium = ((double)genCtx.QCBaseUnratedPremium + (double)genCtx.QCBaseUnratedPremiumJoint);
                        genCtx.QCBaseUnratedModalPremiumJoint = asHelper.ToDouble(asHelper.Round((((double)genCtx.QCBaseUnratedPremiumJoint) * 0.09), 2));
                        genCtx.QCBaseUnratedModalPremium = ((double)genCtx.QCBaseUnratedModalPremium + (double)genCtx.QCBaseUnratedModalPremiumJoint);
                        genCtx.QCBaseRatedPremiumJoint = asHelper.ToDouble(asHelper.Round((((double)genCtx.QCBaseUnratedPremiumJoint) * ((((double)genCtx.QCPermRating) / 100) - 1)), 2));
                        genCtx.QCBaseRatedPremium = ((double)genCtx.QCBaseRatedPremium + (double)genCtx.QCBaseRatedPremiumJoint);
                        genCtx.QCBaseRatedModalPremiumJoint = asHelper.ToDouble(asHelper.Round((((double)genCtx.QCBaseRatedPremiumJoint) * 0.09), 2));
                        genCtx.QCBaseRatedModalPremium = ((double)genCtx.QCBaseRatedModalPremium + (double)genCtx.QCBaseRatedModalPremiumJoint);
                        // The joint flat extras are added here, so the annual total covers both
                        // lives.
                        genCtx.QCTotalBaseAnnualPremium = ((((((double)genCtx.QCTotalBaseAnnualPremium + (double)genCtx.QCBaseUnratedPremiumJoint) + (double)genCtx.QCBaseRatedPremiumJoint) + (double)genCtx.BasePermFlatExtraPremiumJoint) + (double)genCtx.BaseTempFlatExtraPremiumJoint));
                    }
                    genCtx.QCTotalBaseAnnualPremium = ((double)genCtx.QCTotalBaseAnnualPremium);
                    // The modal figure is recomputed from the complete annual total, so the
                    // per-part modal sums built above do not reach the stored result.
                    genCtx.QCBaseRatedModalPremium = (((double)genCtx.QCTotalBaseAnnualPremium) * 0.09);
                    genCtx.QCRPBPremium = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.CoverageRPBCostArray, 0));
                    // The RPB cost, taken from the first entry of CoverageRPBCostArray, is added
                    // to slot 0 only, so it appears in one slot and not in every compared product.
                    if ((((double)genCtx.QuickCompareBasePremiumLoopIndex)) == 0)
                    {
                        genCtx.QCBaseRatedModalPremium = ((double)genCtx.QCBaseRatedModalPremium + (double)genCtx.QCRPBPremium);
                    }
                    // The new values are added to whatever the slot already held, so running this
                    // for several coverages accumulates their premiums per slot.
                    genCtx.ThisQuickCompareBaseModalPremium_New = ((double)genCtx.ThisQuickCompareBaseModalPremium_Current + (double)genCtx.QCBaseRatedModalPremium);
                    genCtx.ThisQuickCompareBaseAnnualPremium_New = ((double)genCtx.ThisQuickCompareBaseAnnualPremium_Current + (double)genCtx.QCTotalBaseAnnualPremium);
                    genCtx.QuickCompareTotalModalPremiumArray[(int)(((double)genCtx.QuickCompareBasePremiumLoopIndex))] = ((double?)((double)genCtx.ThisQuickCompareBaseModalPremium_New));
                    genCtx.QuickCompareTotalAnnualPremiumArray[(int)(((double)genCtx.QuickCompareBasePremiumLoopIndex))] = ((double?)((double)genCtx.ThisQuickCompareBaseAnnualPremium_New));
                    genCtx.QuickCompareBasePremiumLoop_Indexer++;
                }
            }
        }
    }
}
