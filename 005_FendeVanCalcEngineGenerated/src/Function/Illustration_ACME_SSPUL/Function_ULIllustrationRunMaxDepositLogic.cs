/*
 * Computes the maximum deposit for the current illustration month and stores it in the scenario
 * collection under "MaxDepositKey". It first works out the expected universal-life face amount and
 * the expected term face amount and writes both into the ETPs collection. It then gets an exempt
 * fund value and a 250-test fund value from sibling functions, using the face-plus-fund variants
 * when the death benefit option is "05" and the indexed variants otherwise. From the pre-test
 * trigger and that option it derives a monthly interest rate, a monthly shadow charge, a
 * charge-to-fund ratio and a yearly accumulation factor, and combines them into the deposit. From
 * illustration year 10 on, when the rules map enables it, a projected investment bonus is taken
 * off before the value is stored and the same scenario dictionary is returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationRunMaxDepositLogic
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Mutates ScenarioDataCollection and the ETPs collection nested inside it, and returns the
        /// same ScenarioDataCollection instance. PreTestTrigger is only acted on when it is 1 or 0.
        /// DeathBenefitIndexRate raises the face amount used for the expected universal-life
        /// amount.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string,object> OutputArraysCollection, int PreTestTrigger, System.Double DeathBenefitIndexRate)
        {
            System.Double BAD = System.Convert.ToDouble(999999999999);
            System.Int32 BTRUN = AsHelper.ToInt(1);
            System.Double BTZFB = System.Convert.ToDouble(1);
            System.Double BTZNMB = System.Convert.ToDouble(0);
            System.Int32 BTZNMI = AsHelper.ToInt(0);
            System.Int32 BTZNMJ = AsHelper.ToInt(-1);
            System.Double BTZQA = System.Convert.ToDouble(-1);
            System.String C_CHECKED = System.Convert.ToString("CHECKED");
            System.String C_UNCHECKED = System.Convert.ToString("UNCHECKED");
            System.Boolean CFALSE = AsHelper.ToBool(true);
            System.Boolean CTRUE = AsHelper.ToBool(false);
            System.String D_01 = System.Convert.ToString("01");
            System.String D_00 = System.Convert.ToString("00");
            // An "on" flag is the value 0 and "off" is 1. This holds both for the segment
            // active-trigger arrays and for PreTestTrigger when it is compared with FLAG_ON.
            System.Int32 FLAG_OFF = AsHelper.ToInt(1);
            System.Int32 FLAG_ON = AsHelper.ToInt(0);
            System.String GB_NA = System.Convert.ToString("NA");
            System.Double GB_PAI = System.Convert.ToDouble(3.141592);
            System.Int32 ILLMODETAM = AsHelper.ToInt(2);
            System.String ILBASISBAS = System.Convert.ToString("01");
            System.String ILBASISLVL = System.Convert.ToString("02");
            System.String IBRULEGENT = System.Convert.ToString("01");
            System.String IBRULELEGT = System.Convert.ToString("02");
            System.String IBRULESELT = System.Convert.ToString("01");
            System.String IBRULEUNIT = System.Convert.ToString("03");
            System.String ICRULESEGI = System.Convert.ToString("01");
            System.String ICRULETOTI = System.Convert.ToString("12");
            System.String ICRULESGNT = System.Convert.ToString("T10");
            System.String ICRULESGNTRPB = System.Convert.ToString("T10RPB");
            System.String ICRULESGNT15 = System.Convert.ToString("T15");
            System.String ICRULESGNT20 = System.Convert.ToString("T20");
            System.String ICRULESGNT30 = System.Convert.ToString("T30");
            System.String IERULEBAS = System.Convert.ToString("01");
            System.String IERULELVL = System.Convert.ToString("02");
            System.String IERULEYRT = System.Convert.ToString("03");
            System.String IFBASISACV = System.Convert.ToString("01");
            System.String IFBASISTGT = System.Convert.ToString("03");
            System.String IFCHARACTTEMP = System.Convert.ToString("02");
            System.String IFCHARACTTOTAL = System.Convert.ToString("04");
            System.String ILDISPCODEUL = System.Convert.ToString("37");
            System.String IADISPCODEFA1 = System.Convert.ToString("01");
            System.String IADISPCODEFA2 = System.Convert.ToString("35");
            System.String IADISPCODEHEALTH = System.Convert.ToString("20");
            System.String IADISPCODEODD = System.Convert.ToString("07");
            System.String IRPTUW = System.Convert.ToString("00");
            System.String IADISPCODEAX = System.Convert.ToString("01");
            System.String IADISPCODEAX2 = System.Convert.ToString("02");
            System.String IBDISPCODEBX = System.Convert.ToString("01");
            System.String IBDISPCODEBX2 = System.Convert.ToString("02");
            System.String IBINSDISPCODEBX = System.Convert.ToString("00");
            System.String IBINSDISPCODEIP = System.Convert.ToString("11");
            System.String IBINSDISPCODEIP10 = System.Convert.ToString("10");
            System.String ADJREC_ACVBENEFIT2 = System.Convert.ToString("79");
            System.String TERMENDAGET = System.Convert.ToString("01");
            System.String TERMENDEGET = System.Convert.ToString("04");
            System.String TERMENDAGE = System.Convert.ToString("71");
            System.String TERMENDAM = System.Convert.ToString("34");
            System.String SASP = System.Convert.ToString("01");
            System.String SABO = System.Convert.ToString("02");
            System.String SAGP = System.Convert.ToString("03");
            System.String SABN = System.Convert.ToString("04");
            System.String SALT = System.Convert.ToString("01");
            System.String SAGT = System.Convert.ToString("02");
            System.String SAFP1AM = System.Convert.ToString("34");
            System.String SFAHPSANC = System.Convert.ToString("300");
            System.String SFAHPSAAM = System.Convert.ToString("341");
            System.String SFAHPSANCSNT = System.Convert.ToString("301");
            System.String SFAHPSAAMSNT = System.Convert.ToString("340");
            System.String SFOTHPSANC = System.Convert.ToString("701");
            System.String SFOTHPSAAM = System.Convert.ToString("700");
            System.String MXTESTPREMIUM = System.Convert.ToString("3401");
            System.String MXFNDINT = System.Convert.ToString("3402");
            System.String MXINDEXPARTIC = System.Convert.ToString("3403");
            System.String MXIBSP = System.Convert.ToString("131");
            System.String MXIBNSP = System.Convert.ToString("137");
            System.String MXIFCINT = System.Convert.ToString("520");
            System.String MXIFNCINT = System.Convert.ToString("530");
            System.String MXFBALGT = System.Convert.ToString("700");
            System.String MXFBALLE = System.Convert.ToString("701");
            System.String CABONUSTEST = System.Convert.ToString("01");
            System.String CABONUSNONTEST = System.Convert.ToString("02");
            System.String FBONUSACCDISP = System.Convert.ToString("01");
            System.String FBONUSNONACCDISP = System.Convert.ToString("02");
            System.String FBONUSNODISP = System.Convert.ToString("03");
            System.String IBONUSCALCYES = System.Convert.ToString("01");
            System.String IBONUSCALCNO = System.Convert.ToString("02");
            // RSCALE ("05") is the death benefit option that selects the face-plus-fund branches
            // below. Every other option value takes the indexed branches.
            System.String RSCANY = System.Convert.ToString("01");
            System.String RSCASP = System.Convert.ToString("02");
            System.String RSCAGP = System.Convert.ToString("03");
            System.String RSCABN = System.Convert.ToString("04");
            System.String RSCALE = System.Convert.ToString("05");
            System.String RAAS = System.Convert.ToString("01");
            System.String RAALE = System.Convert.ToString("02");
            System.String RAALR = System.Convert.ToString("03");
            System.String RAALX = System.Convert.ToString("04");
            System.String RAFP1AM = System.Convert.ToString("22");
            System.String RAFP1VA = System.Convert.ToString("34");
            System.String RAHPSAAM = System.Convert.ToString("75");
            System.String RAHPSAFPACV = System.Convert.ToString("76");
            System.String RAEXTCVAT = System.Convert.ToString("77");
            System.String RAMODELBALANCERIDER = System.Convert.ToString("78");
            System.String PLD = System.Convert.ToString("08");
            System.String SSTL = System.Convert.ToString("80");
            System.String MTUL = System.Convert.ToString("01");
            System.String MTSPUL = System.Convert.ToString("02");
            System.Int32 MD_START_INDEX = System.Convert.ToInt32(3);

            System.Int32 IndexStart = System.Convert.ToInt32(1);
            System.Int32 Y1 = System.Convert.ToInt32(2);

            // The month key indexes per-month arrays (death benefit option, fund interest rate).
            // The year key indexes the per-year segment trigger arrays and gates the investment
            // bonus.
            System.Int32 LocalIllustrationMonthKey = AsHelper.ToInt((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")));
            System.Int32 LocalIllustrationYearKey = AsHelper.ToInt((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey")));
            System.Collections.Generic.Dictionary<System.String,System.Object> LocalInputArraysCollectionKey = (System.Collections.Generic.Dictionary<System.String,System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            System.Collections.Generic.Dictionary<System.String,System.Object> LocalETPsDataCollectionKey = (System.Collections.Generic.Dictionary<System.String,System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            System.Collections.Generic.Dictionary<System.String,System.Object> LocalSegmentsDataCollectionKey = (System.Collections.Generic.Dictionary<System.String,System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            System.Collections.Generic.Dictionary<System.String,System.Object> LocalULProductCalculationRulesMapKey = (System.Collections.Generic.Dictionary<System.String,System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            System.Int32 LocalIllustrationMonthKey2 = AsHelper.ToInt((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")));
            // The empty list built here is replaced on the next line by the list stored in the
            // input arrays collection. Only the current month's entry of that list is read.
            System.Collections.Generic.List<System.String> LocalDeathBenefitOptionArrayKey = new System.Collections.Generic.List<System.String>( AsHelper.ToInt(0));LocalDeathBenefitOptionArrayKey.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
            LocalDeathBenefitOptionArrayKey = (System.Collections.Generic.List<System.String>)AsHelper.ItemAtIndex(LocalInputArraysCollectionKey, "DeathBenefitOptionArrayKey");
            System.String LocalDeathBenefitOption = System.Convert.ToString(AsHelper.ItemAtIndex((IList)LocalDeathBenefitOptionArrayKey, LocalIllustrationMonthKey2));
            System.Double LocalFaceAmountULKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey")));
            System.Double LocalEnhancementFactorFromMap = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMapKey, "EnhancementFactorFromMap")));
            System.Double LocalIssueTotalFaceAmountULKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(LocalSegmentsDataCollectionKey, "IssueTotalFaceAmountULKey")));
            // Takes the smaller of the enhanced issue face and the index-adjusted current face.
            // Example: issue face 100000 × enhancement 1.2 = 120000, and face 110000 × (1 + 0.03)
            // = 113300, so the begin amount is 113300. It is later compared with the 250-test fund
            // to choose the charge basis.
            System.Double BMYCM_EXPECTED_AMOUNT_BEGIN = AsHelper.MinOf((LocalIssueTotalFaceAmountULKey * LocalEnhancementFactorFromMap), (LocalFaceAmountULKey * (BTZFB + DeathBenefitIndexRate)));
            // Stored in the ETPs collection before that same collection is passed to the fund
            // functions below.
            AsHelper.CollectionSetValue(LocalETPsDataCollectionKey, "ExpectedEOY_FA_UL_SegmentAmountKey", (System.Double)(BMYCM_EXPECTED_AMOUNT_BEGIN));
            System.Double LocalFaceAmountTermKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey")));
            // Starts at zero and only decreases, because the amount of each qualifying segment is
            // subtracted from it.
            System.Double LocalTermSegmentAmountKey = BTZNMB;
            System.Collections.Generic.List<System.String> LocalMainInsuredTermSegmentsGUIDArrayKey = new System.Collections.Generic.List<System.String>( AsHelper.ToInt(0));LocalMainInsuredTermSegmentsGUIDArrayKey.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
            LocalMainInsuredTermSegmentsGUIDArrayKey = (System.Collections.Generic.List<System.String>)AsHelper.ItemAtIndex(LocalSegmentsDataCollectionKey, "MainInsuredTermSegmentsGUIDArrayKey");
            // With no term segments the loop is skipped, and the expected term amount equals the
            // term face amount.
            System.Int32 CountSegments = LocalMainInsuredTermSegmentsGUIDArrayKey.Count;
            if ((CountSegments > BTZNMI))
            {
              for (System.Int32 IndexCounter = 0; IndexCounter < CountSegments; IndexCounter++)
              {
                System.Int32 LocalCounter = IndexCounter;
                // Per-segment values sit in the segments collection under keys made from a prefix
                // plus the segment GUID.
                System.String LocalSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex((IList)LocalMainInsuredTermSegmentsGUIDArrayKey, LocalCounter));
                System.String VarName1 = "SegmentStatusCode_" + LocalSegmentGUID;
                System.String LocalSegmentStatusCode = System.Convert.ToString(AsHelper.ItemAtIndex(LocalSegmentsDataCollectionKey, VarName1));
                // A segment counts only if its status is "01" and its active trigger for the
                // current illustration year is 0 (FLAG_ON).
                if ((LocalSegmentStatusCode == SASP))
                {
                  System.String VarName2 = "SegmentActiveTriggerArray_" + LocalSegmentGUID;
                  // The trigger array is indexed by the year key, not by the month key.
                  System.Collections.Generic.List<System.Nullable<System.Int32>> _SegmentActiveTriggerArrayList = new System.Collections.Generic.List<System.Nullable<System.Int32>>( AsHelper.ToInt(0));_SegmentActiveTriggerArrayList.AddRange(Enumerable.Repeat<System.Nullable<System.Int32>>(new System.Nullable<System.Int32>(0), AsHelper.ToInt(0)));_SegmentActiveTriggerArrayList = (System.Collections.Generic.List<System.Nullable<System.Int32>>)AsHelper.ItemAtIndex(LocalSegmentsDataCollectionKey, VarName2);System.Int32 LocalSegmentActiveTriggerArray = AsHelper.ToInt((object)(AsHelper.ItemAtIndex((IList)_SegmentActiveTriggerArrayList, LocalIllustrationYearKey)));
                  if ((LocalSegmentActiveTriggerArray == FLAG_ON))
                  {
                    System.String VarName3 = "SegmentAmount_" + LocalSegmentGUID;
                    System.Double LocalSegmentAmount = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(LocalSegmentsDataCollectionKey, VarName3)));
                    LocalTermSegmentAmountKey -= LocalSegmentAmount;
                  }
                }
              }
            }
            // Example: term face 50000 with active segments of 10000 and 5000 gives 50000 +
            // (−15000) = 35000.
            System.Double BMYCM_EXPECTED_AMOUNT_TERM = (LocalFaceAmountTermKey + LocalTermSegmentAmountKey);
            AsHelper.CollectionSetValue(LocalETPsDataCollectionKey, "ExpectedEOY_FA_TERM_SegmentAmountKey", (System.Double)(BMYCM_EXPECTED_AMOUNT_TERM));
            System.Double LocalFEApdNow = BTZNMB;
            System.Double LocalFEApdNow_250 = BTZNMB;
            // The two branches are mutually exclusive. In each branch the exempt fund is computed
            // first, because the 250-test function takes it as an input.
            if ((LocalDeathBenefitOption == RSCALE))
            {
              LocalFEApdNow = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcFacePlusFundExemptFund.Execute(illusCtx, LocalETPsDataCollectionKey, ScenarioDataCollection);
              LocalFEApdNow_250 = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcFacePlusFund250TestFund.Execute(illusCtx, LocalETPsDataCollectionKey, ScenarioDataCollection, OutputArraysCollection, LocalFEApdNow, PreTestTrigger);
            }
            if ((LocalDeathBenefitOption != RSCALE))
            {
              LocalFEApdNow = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcIndexedExemptFund.Execute(illusCtx, LocalETPsDataCollectionKey, ScenarioDataCollection, LocalDeathBenefitOption);
              LocalFEApdNow_250 = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcIndexed250TestFund.Execute(illusCtx, LocalETPsDataCollectionKey, ScenarioDataCollection, OutputArraysCollection, LocalFEApdNow, PreTestTrigger, LocalDeathBenefitOption);
            }
            // Annual rate used for the deposit. A trigger of 1 gives 2%. A trigger of 0 gives 8%
            // in month 0 and the current month's fund value interest rate after that. Any other
            // trigger value leaves the rate at 0.
            System.Double LocalMGR = BTZNMB;
            if ((PreTestTrigger == BTRUN))
            {
              LocalMGR = 0.02;
            }
            if ((PreTestTrigger == FLAG_ON))
            {
              LocalMGR = 0.08;
              if ((LocalIllustrationMonthKey > BTZNMI))
              {
                System.Collections.Generic.List<System.Nullable<System.Double>> LocalFundValueInterestRateArrayKey = new System.Collections.Generic.List<System.Nullable<System.Double>>( AsHelper.ToInt(0));LocalFundValueInterestRateArrayKey.AddRange(Enumerable.Repeat<System.Nullable<System.Double>>(new System.Nullable<System.Double>(BTZNMB), AsHelper.ToInt(0)));LocalFundValueInterestRateArrayKey = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
                LocalMGR = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex((IList)LocalFundValueInterestRateArrayKey, LocalIllustrationMonthKey)));
              }
            }
            // Converts the annual rate to an equivalent monthly rate. Example: (1.08)^(1/12) − 1 ≈
            // 0.006434. A rate of 0 gives 0.
            System.Double BMYCM_INTEREST_RATE_MONTH = (AsHelper.Pow((1 + LocalMGR), 0.08333333333333333) - 1);
            System.Double LocalShadowCOI = BTZNMB;
            System.Double LocalRatioDepositFundAtTargetRate = BTZNMB;
            System.Double BMYCM_FUND_ACCUMULATION_RATE_NEW = BTZNMB;
            if ((LocalDeathBenefitOption == RSCALE))
            {
              System.Double LocalUnroundedTotalPolicyCOIKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey")));
              System.Double LocalTotalPolicyFeeKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey")));
              // Annual unrounded COI plus the policy fee, spread evenly over 12 months.
              LocalShadowCOI = ((LocalUnroundedTotalPolicyCOIKey + LocalTotalPolicyFeeKey) / 12);
              // With a zero rate the ratio stays at 12, which is twelve undiscounted monthly
              // charges. This also avoids dividing by a zero monthly rate on the next branch.
              LocalRatioDepositFundAtTargetRate = 12.0;
              if ((LocalMGR != BTZNMB))
              {
                // Example: 0.08 × 1.006434 / 0.006434 ≈ 12.51.
                LocalRatioDepositFundAtTargetRate = ((LocalMGR * (BTZFB + BMYCM_INTEREST_RATE_MONTH)) / BMYCM_INTEREST_RATE_MONTH);
              }
              // For the face-plus-fund option, the fund grows over one year by the annual rate
              // alone.
              BMYCM_FUND_ACCUMULATION_RATE_NEW = (BTZFB + LocalMGR);
            }
            if ((LocalDeathBenefitOption != RSCALE))
            {
              // The growth rate stays 0 unless the 250-test fund falls short of the expected begin
              // amount. In that case the blended base COI rate is used as an extra monthly growth
              // component.
              System.Double LocalGrowthRateDeposit_Align = BTZNMB;
              if ((LocalFEApdNow_250 < BMYCM_EXPECTED_AMOUNT_BEGIN))
              {
                LocalGrowthRateDeposit_Align = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "TrueTotalBaseBlendedCOIRateKey")));
              }
              System.Double LocalUnroundedTotalPolicyCOIKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "TrueUnroundedTotalPolicyCOIKey")));
              System.Double LocalTotalPolicyFeeKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey")));
              LocalShadowCOI = ((LocalUnroundedTotalPolicyCOIKey + LocalTotalPolicyFeeKey) / 12);
              // When the 250-test fund reaches the expected begin amount, the base COI is removed
              // from the shadow charge, leaving only the cash-value part plus the fee.
              if ((LocalFEApdNow_250 >= BMYCM_EXPECTED_AMOUNT_BEGIN))
              {
                System.Double LocalTrueUnroundedTotalBaseCOIKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "TrueUnroundedTotalBaseCOIKey")));
                System.Double BMYCM_TOTAL_CASH_VALUE_COI = (LocalUnroundedTotalPolicyCOIKey - LocalTrueUnroundedTotalBaseCOIKey);
                LocalShadowCOI = ((BMYCM_TOTAL_CASH_VALUE_COI + LocalTotalPolicyFeeKey) / 12);
              }
              // Monthly growth factor combining interest with one twelfth of the growth rate.
              System.Double BMYCM_GROWTH_PM_new = ((1 + BMYCM_INTEREST_RATE_MONTH) * (BTZFB + (LocalGrowthRateDeposit_Align / 12)));
              // Fallback for a growth factor of exactly 1, where the geometric-series formula
              // below would divide by zero. For example, a zero rate and a zero growth rate give
              // 12.
              LocalRatioDepositFundAtTargetRate = ((1 + BMYCM_INTEREST_RATE_MONTH) * 12);
              if ((BMYCM_GROWTH_PM_new != BTZFB))
              {
                // Sum of twelve monthly charges, each grown by the interest factor and compounded
                // by the growth factor: (1+i)(1−g^12)/(1−g).
                LocalRatioDepositFundAtTargetRate = (((1 + BMYCM_INTEREST_RATE_MONTH) * (BTZFB - (AsHelper.Pow(BMYCM_GROWTH_PM_new, 12)))) / (BTZFB - BMYCM_GROWTH_PM_new));
              }
              // Yearly accumulation factor: the annual rate compounded with twelve months of the
              // growth component. With a growth rate of 0 it reduces to 1 + rate, as in the
              // face-plus-fund branch.
              BMYCM_FUND_ACCUMULATION_RATE_NEW = ((1 + LocalMGR) * (AsHelper.Pow((BTZFB + (LocalGrowthRateDeposit_Align / 12)), 12)));
            }
            System.Double LocalFundValueKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")));
            System.Double LocalPremiumTaxRateKey = AsHelper.ToDouble((object)(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey")));
            // The gap between the 250-test fund and the accumulated current fund, plus the year's
            // accumulated shadow charges, grossed up for premium tax and divided by the
            // accumulation factor. Example: (120000 − 100000×1.08 + 500×12.51) / 0.98 / 1.08 ≈
            // 17247.7.
            System.Double BMYCM_DEPOSIT_MAX = (((LocalFEApdNow_250 - (LocalFundValueKey * BMYCM_FUND_ACCUMULATION_RATE_NEW)) + (LocalShadowCOI * LocalRatioDepositFundAtTargetRate)) / (BTZFB - LocalPremiumTaxRateKey) / BMYCM_FUND_ACCUMULATION_RATE_NEW);
            System.String LocalCalculateInvestmentBonusFromMap = System.Convert.ToString(AsHelper.ItemAtIndex(LocalULProductCalculationRulesMapKey, "CalculateInvestmentBonusFromMap"));
            // The bonus reduction applies only from illustration year 10 and only when the rules
            // map value is "01".
            if (((LocalIllustrationYearKey >= 10) && (LocalCalculateInvestmentBonusFromMap == D_01)))
            {
              // The projected bonus is computed from the deposit before any reduction.
              System.Double LocalCurrent_Projected_Investment_Bonus = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcProjectedInvBonus.Execute(illusCtx, ScenarioDataCollection, BMYCM_DEPOSIT_MAX, PreTestTrigger);
              // The bonus is scaled by the same premium-tax and accumulation divisors as the
              // deposit, so it is taken off in deposit terms.
              BMYCM_DEPOSIT_MAX -= (LocalCurrent_Projected_Investment_Bonus / (BTZFB - LocalPremiumTaxRateKey) / BMYCM_FUND_ACCUMULATION_RATE_NEW);
            }
            // Written back into the scenario collection that is also the return value.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", (System.Double)(BMYCM_DEPOSIT_MAX));
            return ScenarioDataCollection;
        }
    }
}
