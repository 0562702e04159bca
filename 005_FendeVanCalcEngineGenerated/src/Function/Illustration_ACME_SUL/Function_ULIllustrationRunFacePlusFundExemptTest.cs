/*
 * Computes a new fund value and UL face amount for one illustration month and writes them back
 * into the scenario collection. It reads BOY and current ETP face amounts and blended rates, plus
 * the guaranteed CSV, fund value, service account, face amounts and NPR blended rates. It then
 * compares DBP10, the larger of two fund-based measures, with DBP12, a rate-weighted total of the
 * ETP amounts. Each branch builds four candidate fund limits, takes the smallest and floors it at
 * zero. Depending on the month's tax exempt strategy code, it then either caps the fund value or
 * solves for a face amount the fund can support. Results go to "ExemptTestNewFundValueKey",
 * "ExemptTestNewFaceAmountULKey" and "AccumulationFundValueKey", and the same collection is
 * returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System.Collections.Generic;
    using System;
    using System.Linq;

    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Infrastructure;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Helpers.Interface;
    using Ninject;

    public static class Function_ULIllustrationRunFacePlusFundExemptTest
    {
        /// <summary>
        /// Shared helper resolved once from the Ninject kernel at class initialization. The
        /// lookups, conversions, rounding, min/max steps and final writes below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Writes three results through CollectionSetValue and returns the same dictionary
        /// reference it received. RedatingFlag only switches which UL and TERM blended rates are
        /// read.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
            bool RedatingFlag, 
            Dictionary<string, object> ScenarioDataCollection)
        {
            double AV_MAXVALUE = Convert.ToDouble((long)999999999999);
            int AV_ONE = Convert.ToInt32((int)1);
            double AV_ONEVALUE = Convert.ToDouble((double)1);
            double AV_ZEROVALUE = Convert.ToDouble((double)0);
            int AV_ZERO = Convert.ToInt32((int)0);
            int AV_NEGATIVEONE = Convert.ToInt32((int)-1);
            double AV_NEGATIVEONEVALUE = Convert.ToDouble((double)-1);
            string AV_CHECKED = Convert.ToString("CHECKED");
            string AV_UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE_FLAG = Convert.ToBoolean(true);
            bool FALSE_FLAG = Convert.ToBoolean(false);
            string NY_STATE_TRUST_01 = Convert.ToString("01");
            string NY_STATE_TRUST_00 = Convert.ToString("00");
            int ONE_INT = Convert.ToInt32((int)1);
            int ZERO_INT = Convert.ToInt32((int)0);
            string NA_STRING = Convert.ToString("NA");
            double PI_DOUBLE = Convert.ToDouble((double)3.141592);
            int TWO_INT = Convert.ToInt32((int)2);
            string Sex__01 = Convert.ToString("01");
            string Sex__02 = Convert.ToString("02");
            string ClassificationUnism__01 = Convert.ToString("01");
            string ClassificationUnism__02 = Convert.ToString("02");
            string Smoking__01 = Convert.ToString("01");
            string Smoking__03 = Convert.ToString("03");
            string ClassificationMultiStandard__01 = Convert.ToString("01");
            string ClassificationMultiStandard__12 = Convert.ToString("12");
            string WLTTERM10 = Convert.ToString("T10");
            string WLTTERM10RPB = Convert.ToString("T10RPB");
            string WLTTERM15 = Convert.ToString("T15");
            string WLTTERM20 = Convert.ToString("T20");
            string WLTTERM30 = Convert.ToString("T30");
            string ULIndividualStandard01 = Convert.ToString("01");
            string ULIndividualStandard02 = Convert.ToString("02");
            string ULIndividualStandard03 = Convert.ToString("03");
            string BaseCCRider01 = Convert.ToString("01");
            string BaseCCRider03 = Convert.ToString("03");
            string BaseCCRider02 = Convert.ToString("02");
            string BaseCCRider04 = Convert.ToString("04");
            string BaseCCRider37 = Convert.ToString("37");
            string ClassificationTable01 = Convert.ToString("01");
            string ClassificationTable35 = Convert.ToString("35");
            string ClassificationTable20 = Convert.ToString("20");
            string ClassificationTable07 = Convert.ToString("07");
            string ClassificationTable00 = Convert.ToString("00");
            string ExtraMortalityClass01 = Convert.ToString("01");
            string ExtraMortalityClass02 = Convert.ToString("02");
            string ExtraMortalityClass_01 = Convert.ToString("01");
            string ExtraMortalityClass_02 = Convert.ToString("02");
            string ExtraMortalityClass_00 = Convert.ToString("00");
            string ExtraMortalityClass_11 = Convert.ToString("11");
            string ExtraMortalityClass_10 = Convert.ToString("10");
            string ExtraMortalityClass_79 = Convert.ToString("79");
            string ClaimsDefinition01 = Convert.ToString("01");
            string ClaimsDefinition04 = Convert.ToString("04");
            string AlternateMortalityTable71 = Convert.ToString("71");
            string AlternateMortalityTable34 = Convert.ToString("34");
            string AccountV__AccountValueBonus_01 = Convert.ToString("01");
            string AccountV__AccountValueBonus_02 = Convert.ToString("02");
            string AccountV__AccountValueBonus_03 = Convert.ToString("03");
            string AccountV__AccountValueBonus_04 = Convert.ToString("04");
            string AccountValueBonusOption01 = Convert.ToString("01");
            string AccountValueBonusOption02 = Convert.ToString("02");
            string AccountValueBonus_34 = Convert.ToString("34");
            string AccountValueBonus_300 = Convert.ToString("300");
            string AccountValueBonus_341 = Convert.ToString("341");
            string AccountValueBonus_301 = Convert.ToString("301");
            string AccountValueBonus_340 = Convert.ToString("340");
            string AccountValueBonus_701 = Convert.ToString("701");
            string AccountValueBonus_700 = Convert.ToString("700");
            string BaseCCRider_3401 = Convert.ToString("3401");
            string BaseCCRider_3402 = Convert.ToString("3402");
            string BaseCCRider_3403 = Convert.ToString("3403");
            string BaseCCRider_131 = Convert.ToString("131");
            string BaseCCRider_137 = Convert.ToString("137");
            string RenewablePermTemporaryIndicator_520 = Convert.ToString("520");
            string RenewablePermTemporaryIndicator_530 = Convert.ToString("530");
            string WLTTermRPBRenewableTerm_700 = Convert.ToString("700");
            string WLTTermRPBRenewableTerm_701 = Convert.ToString("701");
            string ProductPositionIndicator01 = Convert.ToString("01");
            string ProductPositionIndicator02 = Convert.ToString("02");
            string TermDescription01 = Convert.ToString("01");
            string TermDescription02 = Convert.ToString("02");
            string TermDescription03 = Convert.ToString("03");
            string ExtendedTermProduct01 = Convert.ToString("01");
            string ExtendedTermProduct_02 = Convert.ToString("02");
            string PlacementGroup01 = Convert.ToString("01");
            string PlacementGroup02 = Convert.ToString("02");
            string PlacementGroup03 = Convert.ToString("03");
            string PlacementGroup04 = Convert.ToString("04");
            string PlacementGroup05 = Convert.ToString("05");
            string ProductLine01 = Convert.ToString("01");
            string ProductLine02 = Convert.ToString("02");
            string ProductLine03 = Convert.ToString("03");
            string ProductLine04 = Convert.ToString("04");
            string SingleJointID22 = Convert.ToString("22");
            string AlternateMortalityTableOption34 = Convert.ToString("34");
            string EIULOrderOption75 = Convert.ToString("75");
            string EIULOrderOption76 = Convert.ToString("76");
            string EIULOrderOption77 = Convert.ToString("77");
            string EIULOrderOption78 = Convert.ToString("78");
            string AnniversaryYear08 = Convert.ToString("08");
            string CreditingMethod80 = Convert.ToString("80");
            string AGTOption01 = Convert.ToString("01");
            string AGTOption02 = Convert.ToString("02");
            int IllustrationMonthForPriorBaseMinIndex_Value = Convert.ToInt32((int)3);
            int CurrentCellValue_Value = Convert.ToInt32((int)1);
            int CurrentColumnValue_Value = Convert.ToInt32((int)2);
            // Both results start at zero and every branch below assigns them. If a comparison
            // involves NaN (for example DBP10 or DBP12), both the > and <= tests fail, and the
            // zeros are what gets written out.
            double FundValue = AV_ZEROVALUE;
            double FaceAmount = AV_ZEROVALUE;
            // Inputs are nested: BOY ETP values, current ETP values, input arrays, segment totals
            // and product rules each sit in their own dictionary under these keys.
            Dictionary<string, object> BOYETPsDataCollectionKeyDictionary = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey");
            Dictionary<string, object> ETPsDataCollectionKeyDictionary = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            Dictionary<string, object> InputArraysCollectionKeyDictionary = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            Dictionary<string, object> SegmentsDataCollectionKeyDictionary = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            Dictionary<string, object> ULProductCalculationRulesMapKeyDictionary = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            int IllustrationMonthKeyToInt = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Month keys start at one and the per-month strategy array starts at zero, so month 3
            // reads element 2.
            int _IllustrationMonthKeyToIntMinusOneIndex = IllustrationMonthKeyToInt - 1;
            List<String> TaxExemptStrategyArrayKeyList = new List<string>(AsHelper.ToInt((int)0));
            TaxExemptStrategyArrayKeyList.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt((int)0)));
            TaxExemptStrategyArrayKeyList = (List<String>)AsHelper.ItemAtIndex(InputArraysCollectionKeyDictionary, "TaxExemptStrategyArrayKey");
            // This month's tax exempt strategy code, as a string. It is matched exactly against
            // "01", "02" and "03" (the ProductLine constants) to choose how face and fund are
            // adjusted.
            string TaxExemptStrategyArrayKeyIndicator = (string)Convert.ToString(AsHelper.ItemAtIndex(TaxExemptStrategyArrayKeyList, _IllustrationMonthKeyToIntMinusOneIndex));
            double BOY_ETP_UL_FAKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollectionKeyDictionary, "BOY_ETP_UL_FAKey"));
            double BOY_ETP_TERM_FAKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollectionKeyDictionary, "BOY_ETP_TERM_FAKey"));
            double BOY_ETP_FUND_FAKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollectionKeyDictionary, "BOY_ETP_FUND_FAKey"));
            double BOY_ETP_FUND_Blended_RateKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollectionKeyDictionary, "BOY_ETP_FUND_Blended_RateKey"));
            // The fund blended rate is rounded to five places only for the guards below; the
            // formulas use the unrounded rate. While the rounded rate is 0.99999 or more, every
            // division by (1 - fund rate) is skipped, keeping that divisor away from zero. The
            // skipped candidate stays at AV_MAXVALUE, so the other candidates decide the minimum
            // unless they exceed AV_MAXVALUE.
            double BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double = AsHelper.ToDouble(AsHelper.Round(BOY_ETP_FUND_Blended_RateKeyValueToDouble, 5));
            List<double?> ETP_UL_FA_ArrayKeyList = new List<double?>(AsHelper.ToInt((int)0));
            ETP_UL_FA_ArrayKeyList.AddRange(Enumerable.Repeat<double?>(Convert.ToDouble(0), AsHelper.ToInt((int)0)));
            ETP_UL_FA_ArrayKeyList = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollectionKeyDictionary, "ETP_UL_FA_ArrayKey");
            // LINQ Sum over double? skips null entries and yields 0 for an empty list. This total
            // is the current UL ETP face used in T1 and the rate-weighted sums.
            double ETP_UL_FA_ArrayKeyListSum = (double)ETP_UL_FA_ArrayKeyList.Sum();
            double ETP_UL_Blended_RateKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollectionKeyDictionary, "ETP_UL_Blended_RateKey"));
            // When redating, the restart blended rate replaces the regular UL rate. The same swap
            // is made for TERM below, and every later formula uses the swapped values.
            if (RedatingFlag == TRUE_FLAG)
            {
                ETP_UL_Blended_RateKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollectionKeyDictionary, "ETP_UL_RESTART_Blended_RateKey"));
            }
            List<double?> ETP_TERM_FA_ArrayKeyList = new List<double?>(AsHelper.ToInt((int)0));
            ETP_TERM_FA_ArrayKeyList.AddRange(Enumerable.Repeat<double?>(Convert.ToDouble(0), AsHelper.ToInt((int)0)));
            ETP_TERM_FA_ArrayKeyList = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollectionKeyDictionary, "ETP_TERM_FA_ArrayKey");
            double ETP_TERM_FA_ArrayKeyListSum = (double)ETP_TERM_FA_ArrayKeyList.Sum();
            double ETP_TERM_Blended_RateKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollectionKeyDictionary, "ETP_TERM_Blended_RateKey"));
            if (RedatingFlag == TRUE_FLAG)
            {
                ETP_TERM_Blended_RateKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollectionKeyDictionary, "ETP_TERM_RESTART_Blended_RateKey"));
            }
            double ETP_TERM_FA_DECREASEKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollectionKeyDictionary, "ETP_TERM_FA_DECREASEKey"));
            double GuaranteedCSVKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            double FundValueKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            double ServiceAccountKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            double IssueTotalFaceAmountULKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKeyDictionary, "IssueTotalFaceAmountULKey"));
            double FaceAmountULKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            double NPRBlendedRateULKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
            double FaceAmountTermKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
            double NPRBlendedRateTermKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
            double PremiumTaxRateKeyValueToDouble = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            // T1 is 1.08 times the BOY UL, TERM and FUND amounts combined, less the smaller of (a)
            // 1.08 times the BOY UL and TERM amounts and (b) the current UL plus TERM ETP totals.
            // Example: UL 100000, TERM 0, FUND 20000 and a current UL total of 100000 give 129600
            // - min(108000, 100000) = 29600. The subtracted term never exceeds 1.08 times UL plus
            // TERM, so T1 is at least 1.08 times the BOY FUND amount.
            double T1 = (double)1.08 * (BOY_ETP_UL_FAKeyValueToDouble + BOY_ETP_TERM_FAKeyValueToDouble + BOY_ETP_FUND_FAKeyValueToDouble) - AsHelper.MinOf((double)((double)1.08 * (BOY_ETP_UL_FAKeyValueToDouble + BOY_ETP_TERM_FAKeyValueToDouble)), (double)(ETP_UL_FA_ArrayKeyListSum+ETP_TERM_FA_ArrayKeyListSum));
            // DBP4 adds 0.08 times the BOY TERM amount to the TERM face decrease. It feeds DBQ4,
            // EL8, EN8 and the candidate face AV27P12.
            double DBP4 = ((double)0.08 * BOY_ETP_TERM_FAKeyValueToDouble) + ETP_TERM_FA_DECREASEKeyValueToDouble;
            double DBP6 = FundValueKeyValueToDouble+GuaranteedCSVKeyValueToDouble;
            // DBP8 is the fund value plus each face amount times its NPR blended rate. Example: UL
            // face 100000 at 0.2, no term and a fund of 10000 give 30000.
            double DBP8 = FaceAmountULKeyValueToDouble*NPRBlendedRateULKeyValueToDouble+FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble+FundValueKeyValueToDouble;
            // DBP10 is the larger of DBP6 and DBP8. It decides the branch and is also written out
            // as AccumulationFundValueKey.
            double DBP10 = AsHelper.MaxOf(DBP6,DBP8);
            // DBP12 weights each current ETP total by its blended rate, then adds the fund blended
            // rate times the fund value capped at T1. Example: UL total 100000 at 0.3, no term,
            // fund rate 0.5, fund 10000 and T1 29600 give 30000 + 5000 = 35000.
            double DBP12 = (ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)+(BOY_ETP_FUND_Blended_RateKeyValueToDouble*AsHelper.MinOf(FundValueKeyValueToDouble,T1));
            // When DBP10 exceeds DBP12, face and fund are reworked by strategy. Otherwise the
            // final branch mostly keeps the UL face and caps the fund. Both tests use the same two
            // values, so at most one branch runs.
            if (DBP10 > DBP12)
            {
                // W, X, Y and Z each bound the fund value. W and Y divide by (1 - fund rate) and
                // keep AV_MAXVALUE when their guard skips them.
                double W27P12 = AV_MAXVALUE;
                if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                {
                    // W also keeps AV_MAXVALUE when the guaranteed CSV exactly equals the UL face
                    // amount. This check appears only in this branch, not in the branch for DBP10
                    // <= DBP12.
                    if (!((double)GuaranteedCSVKeyValueToDouble == (double)FaceAmountULKeyValueToDouble))
                    {
                        // Example: UL total 100000 at rate 0.3, no term, CSV 5000 and fund rate
                        // 0.5 give (30000 - 5000) / 0.5 = 50000.
                        W27P12 = AsHelper.ToDouble((((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble))-GuaranteedCSVKeyValueToDouble)/(((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)));
                    }
                }
                // X takes the same rate-weighted total plus T1 at the fund rate, minus the CSV. It
                // has no division, so it is always computed.
                double X27P12 = ((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)+(T1*BOY_ETP_FUND_Blended_RateKeyValueToDouble))-GuaranteedCSVKeyValueToDouble;
                double Y27P12 = AV_MAXVALUE;
                if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                {
                    // Y replaces W's CSV with each face amount times its NPR blended rate.
                    Y27P12 = AsHelper.ToDouble((((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)-(FaceAmountULKeyValueToDouble*NPRBlendedRateULKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble))-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))/(((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)));
                }
                // Z is Y's numerator plus T1 at the fund rate, without the division.
                double Z27P12 = (((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)-(FaceAmountULKeyValueToDouble*NPRBlendedRateULKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))+(T1*BOY_ETP_FUND_Blended_RateKeyValueToDouble));
                double AA27P12 = AsHelper.MinOf(AsHelper.MinOf(W27P12,X27P12),AsHelper.MinOf(Y27P12,Z27P12));
                // The smallest of the four candidates, raised to zero if negative, is this
                // branch's fund limit.
                AA27P12 = AsHelper.MaxOf(AV_ZEROVALUE,AA27P12);
                // Strategy "01" keeps the current UL face and lowers the fund value to the limit
                // only when the fund is above it.
                if (TaxExemptStrategyArrayKeyIndicator == ProductLine01)
                {
                    {
                        FaceAmount = FaceAmountULKeyValueToDouble;
                        FundValue = AsHelper.MinOf(AA27P12,FundValueKeyValueToDouble);
                    }
                }
                // Every other strategy code, including "02", "03" and unrecognised codes, is
                // measured against DBR4.
                if (TaxExemptStrategyArrayKeyIndicator != ProductLine01)
                {
                    double EeIFactorGetEnhancementFactorNumberInDBP4 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKeyDictionary, "EnhancementFactorFromMap"));
                    // The enhancement factor from the product rules map is scaled by the issue
                    // total UL face. Example: a factor of 1.5 on 100000 gives 150000.
                    double _EeIFactorGetEnhancementFactorNumberInDBP4 = (double)EeIFactorGetEnhancementFactorNumberInDBP4*IssueTotalFaceAmountULKeyValueToDouble;
                    double DBQ4 = ((double)1.08*BOY_ETP_UL_FAKeyValueToDouble)+DBP4;
                    // DBR4 is the smaller of that scaled face and DBQ4, where DBQ4 is 1.08 times
                    // the BOY UL amount plus DBP4.
                    double DBR4 = AsHelper.MinOf(_EeIFactorGetEnhancementFactorNumberInDBP4,DBQ4);
                    // A current UL face at or above DBR4 is kept, and the fund is set straight to
                    // the limit AA27P12, even if that exceeds the current fund value.
                    if (FaceAmountULKeyValueToDouble >= DBR4)
                    {
                        FaceAmount = FaceAmountULKeyValueToDouble;
                        FundValue = AA27P12;
                    }
                    if (FaceAmountULKeyValueToDouble < DBR4)
                    {
                        // DBV4 repeats the T1 formula with DBR4 standing in for the current UL ETP
                        // total. DBW4 through DBZ4 repeat W to Z the same way, and DBY4 and DBZ4
                        // also use DBR4 in place of the UL face. EA4 is therefore the fund limit
                        // at a UL face of DBR4.
                        double DBV4 = (double)1.08 * (BOY_ETP_UL_FAKeyValueToDouble + BOY_ETP_TERM_FAKeyValueToDouble + BOY_ETP_FUND_FAKeyValueToDouble) - AsHelper.MinOf((double)((double)1.08 * (BOY_ETP_UL_FAKeyValueToDouble + BOY_ETP_TERM_FAKeyValueToDouble)), (double)(DBR4+ETP_TERM_FA_ArrayKeyListSum));
                        double DBW4 = AV_MAXVALUE;
                        if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                        {
                            DBW4 = AsHelper.ToDouble((((DBR4*ETP_UL_Blended_RateKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble))-GuaranteedCSVKeyValueToDouble)/(((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)));
                        }
                        double DBX4 = ((DBR4*ETP_UL_Blended_RateKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)+(DBV4*BOY_ETP_FUND_Blended_RateKeyValueToDouble))-GuaranteedCSVKeyValueToDouble;
                        double DBY4 = AV_MAXVALUE;
                        if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                        {
                            DBY4 = AsHelper.ToDouble((((DBR4*(ETP_UL_Blended_RateKeyValueToDouble-NPRBlendedRateULKeyValueToDouble))+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble))-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))/(((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)));
                        }
                        double DBZ4 = ((DBR4*(ETP_UL_Blended_RateKeyValueToDouble-NPRBlendedRateULKeyValueToDouble))+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))+(DBV4*BOY_ETP_FUND_Blended_RateKeyValueToDouble);
                        double EA4 = AsHelper.MinOf(AsHelper.MinOf(DBW4,DBX4),AsHelper.MinOf(DBY4,DBZ4));
                        EA4 = AsHelper.MaxOf(AV_ZEROVALUE,EA4);
                        double AV27P12 = AV_ZEROVALUE;
                        double EB5 = AV_ZEROVALUE;
                        // True only when the minimum came from DBW4 or DBY4 rather than DBX4 or
                        // DBZ4. In that case DBR4 becomes the candidate face and EA4 its fund.
                        if (EA4 < DBX4 && EA4 < DBZ4)
                        {
                            AV27P12 = DBR4;
                            EB5 = EA4;
                        }
                        // The exact complement of the test above. Here the face is solved from EL8
                        // and EN8 instead of being fixed at DBR4.
                        if (EA4 >= DBX4 || EA4 >= DBZ4)
                        {
                            // EL8 works from the CSV side and EN8 from the NPR side. Both start
                            // from 1.08 times the BOY UL and FUND amounts plus DBP4, weighted by
                            // the UL rate, and divide by one plus the UL rate minus the fund rate
                            // (EN8 also subtracts the UL NPR rate).
                            double EL8 = ((((double)1.08*(BOY_ETP_UL_FAKeyValueToDouble+BOY_ETP_FUND_FAKeyValueToDouble))+DBP4)*ETP_UL_Blended_RateKeyValueToDouble+ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble-GuaranteedCSVKeyValueToDouble)/((double)1+ETP_UL_Blended_RateKeyValueToDouble-BOY_ETP_FUND_Blended_RateKeyValueToDouble);
                            double EN8 = ((((double)1.08*(BOY_ETP_UL_FAKeyValueToDouble+BOY_ETP_FUND_FAKeyValueToDouble))+DBP4)*(ETP_UL_Blended_RateKeyValueToDouble-NPRBlendedRateULKeyValueToDouble)+ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))/((double)1-NPRBlendedRateULKeyValueToDouble+ETP_UL_Blended_RateKeyValueToDouble-BOY_ETP_FUND_Blended_RateKeyValueToDouble);
                            double EP8 = AsHelper.MinOf(EL8,EN8);
                            EP8 = AsHelper.MaxOf(AV_ZEROVALUE,EP8);
                            // EP8, the smaller of EL8 and EN8 floored at zero, is taken off 1.08
                            // times the BOY UL and FUND amounts plus DBP4. Example: BOY UL 100000,
                            // FUND 20000, DBP4 0 and EP8 30000 give 129600 - 30000 = 99600.
                            AV27P12 = ((double)1.08*(BOY_ETP_UL_FAKeyValueToDouble+BOY_ETP_FUND_FAKeyValueToDouble))-EP8+DBP4;
                            // Strategy "02" never lets this face fall below the current UL face,
                            // and "03" never below the issue total UL face. Other codes reaching
                            // here get no floor.
                            if (TaxExemptStrategyArrayKeyIndicator == ProductLine02)
                            {
                                AV27P12 = AsHelper.MaxOf(FaceAmountULKeyValueToDouble,AV27P12);
                            }
                            if (TaxExemptStrategyArrayKeyIndicator == ProductLine03)
                            {
                                AV27P12 = AsHelper.MaxOf(IssueTotalFaceAmountULKeyValueToDouble,AV27P12);
                            }
                            // FI8 repeats T1 with AV27P12 in place of the current UL total. WV8
                            // through ZV8 mirror DBW4 through DBZ4 with AV27P12 in place of DBR4,
                            // so EB5 is the fund limit at that face.
                            double FI8 = ((double)1.08*(BOY_ETP_UL_FAKeyValueToDouble+BOY_ETP_TERM_FAKeyValueToDouble+BOY_ETP_FUND_FAKeyValueToDouble))-AsHelper.MinOf((double)((double)1.08*(BOY_ETP_UL_FAKeyValueToDouble+BOY_ETP_TERM_FAKeyValueToDouble)), (double)(AV27P12+ETP_TERM_FA_ArrayKeyListSum));
                            double WV8 = AV_MAXVALUE;
                            if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                            {
                                WV8 = AsHelper.ToDouble(((AV27P12*ETP_UL_Blended_RateKeyValueToDouble+ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble-GuaranteedCSVKeyValueToDouble)/((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)));
                            }
                            double XV8 = AV27P12*ETP_UL_Blended_RateKeyValueToDouble+ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble+FI8*BOY_ETP_FUND_Blended_RateKeyValueToDouble-GuaranteedCSVKeyValueToDouble;
                            double YV8 = AV_MAXVALUE;
                            if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                            {
                                YV8 = AsHelper.ToDouble((AV27P12*(ETP_UL_Blended_RateKeyValueToDouble-NPRBlendedRateULKeyValueToDouble)+ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))/((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble));
                            }
                            double ZV8 = AV27P12*(ETP_UL_Blended_RateKeyValueToDouble-NPRBlendedRateULKeyValueToDouble)+ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble)+FI8*BOY_ETP_FUND_Blended_RateKeyValueToDouble;
                            EB5 = AsHelper.MinOf(AsHelper.MinOf(WV8,XV8),AsHelper.MinOf(YV8,ZV8));
                            // Both paths leave EB5 at zero or above before it is compared with the
                            // current fund.
                            EB5 = AsHelper.MaxOf(AV_ZEROVALUE,EB5);
                        }
                        // If the current fund value covers EB5, the fund drops to EB5 and the face
                        // becomes AV27P12 (DBR4 on the first path).
                        if (EB5 <= FundValueKeyValueToDouble)
                        {
                            FundValue = EB5;
                            FaceAmount = AV27P12;
                        }
                        // Otherwise the current fund value is kept and the face is solved back
                        // from it. EC5 comes from the CSV side and ED5 from the NPR side, and the
                        // larger is taken. The "02" and "03" floors are then applied again.
                        if (EB5 > FundValueKeyValueToDouble)
                        {
                            // Example: fund 10000, fund rate 0.5, CSV 5000, no term and UL rate
                            // 0.3 give (5000 + 5000) / 0.3 = 33333.33.
                            double EC5 = (FundValueKeyValueToDouble*((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)+GuaranteedCSVKeyValueToDouble-ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)/ETP_UL_Blended_RateKeyValueToDouble;
                            double ED5 = (FundValueKeyValueToDouble*((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)+FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble-ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)/(ETP_UL_Blended_RateKeyValueToDouble-NPRBlendedRateULKeyValueToDouble);
                            FaceAmount = AsHelper.MaxOf(EC5,ED5);
                            FundValue = FundValueKeyValueToDouble;
                            if (TaxExemptStrategyArrayKeyIndicator == ProductLine02)
                            {
                                FaceAmount = AsHelper.MaxOf(FaceAmountULKeyValueToDouble,FaceAmount);
                            }
                            if (TaxExemptStrategyArrayKeyIndicator == ProductLine03)
                            {
                                FaceAmount = AsHelper.MaxOf(IssueTotalFaceAmountULKeyValueToDouble,FaceAmount);
                            }
                        }
                    }
                }
            }
            // This branch keeps the current UL face except for strategy "03" below. Its four
            // candidates repeat W to Z from the first branch.
            if (DBP10 <= DBP12)
            {
                double W28P10 = AV_MAXVALUE;
                if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                {
                    W28P10 = AsHelper.ToDouble((((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble))-GuaranteedCSVKeyValueToDouble)/(((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)));
                }
                double X28P10 = ((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)+(T1*BOY_ETP_FUND_Blended_RateKeyValueToDouble))-GuaranteedCSVKeyValueToDouble;
                double Y28P10 = AV_MAXVALUE;
                if (BOY_ETP_FUND_Blended_RateKey_Rounded_5_Double < (double)0.99999)
                {
                    Y28P10 = AsHelper.ToDouble((((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)-(FaceAmountULKeyValueToDouble*NPRBlendedRateULKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble))-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))/(((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)));
                }
                double Z28P10 = (((ETP_UL_FA_ArrayKeyListSum*ETP_UL_Blended_RateKeyValueToDouble)-(FaceAmountULKeyValueToDouble*NPRBlendedRateULKeyValueToDouble)+(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)-(FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble))+(T1*BOY_ETP_FUND_Blended_RateKeyValueToDouble));
                double AA28P10 = AsHelper.MinOf(AsHelper.MinOf(W28P10,X28P10),AsHelper.MinOf(Y28P10,Z28P10));
                AA28P10 = AsHelper.MaxOf(AV_ZEROVALUE,AA28P10);
                // Fund value plus the service account net of premium tax. Example: 10000 + 1000 ×
                // (1 - 0.02) = 10980, then capped at AA28P10 on the next line.
                FundValue = (FundValueKeyValueToDouble+(ServiceAccountKeyValueToDouble*(1-PremiumTaxRateKeyValueToDouble)));
                FundValue = AsHelper.MinOf(AA28P10,FundValue);
                FaceAmount = FaceAmountULKeyValueToDouble;
                // After the cap, AA28P10 > FundValue means the limit did not bind. Only then, and
                // only for strategy "03", is the face solved back from the fund.
                if (TaxExemptStrategyArrayKeyIndicator == ProductLine03 && AA28P10 > FundValue)
                {
                    // BD13 uses the CSV, and BF13 uses the face amounts at their NPR rates. The
                    // larger is floored at the issue total UL face, then capped at the current UL
                    // face. Because the cap comes last, an issue total above the current face
                    // yields the current face.
                    double BD13 = (((FundValue*(1-BOY_ETP_FUND_Blended_RateKeyValueToDouble))+GuaranteedCSVKeyValueToDouble)-ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble)/ETP_UL_Blended_RateKeyValueToDouble;
                    double BF13 = ((FundValue*((double)1-BOY_ETP_FUND_Blended_RateKeyValueToDouble)+FaceAmountULKeyValueToDouble*NPRBlendedRateULKeyValueToDouble+FaceAmountTermKeyValueToDouble*NPRBlendedRateTermKeyValueToDouble)-(ETP_TERM_FA_ArrayKeyListSum*ETP_TERM_Blended_RateKeyValueToDouble))/ETP_UL_Blended_RateKeyValueToDouble;
                    FaceAmount = AsHelper.MaxOf(BD13,BF13);
                    FaceAmount = AsHelper.MaxOf(IssueTotalFaceAmountULKeyValueToDouble,FaceAmount);
                    FaceAmount = AsHelper.MinOf(FaceAmountULKeyValueToDouble,FaceAmount);
                }
            }
            // Outputs are written to the dictionary that was passed in, which is also the one
            // returned.
            AsHelper.CollectionSetValue(ScenarioDataCollection,"ExemptTestNewFundValueKey",FundValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection,"ExemptTestNewFaceAmountULKey",FaceAmount);
            // DBP10 is stored whichever branch ran.
            AsHelper.CollectionSetValue(ScenarioDataCollection,"AccumulationFundValueKey",DBP10);
            return ScenarioDataCollection;
        }
    }
}
