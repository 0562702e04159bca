/*
 * Chooses which exempt-test routine runs for the current illustration month and passes the
 * scenario data to it. The month number in the scenario collection selects one entry from the
 * death benefit option array, which is held under the input arrays collection. When that entry is
 * "05", the face-plus-fund exempt test runs with the caller's redating flag. For any other entry,
 * the indexed exempt test runs with the flag forced to false. Whichever routine runs receives the
 * same collection, and the dictionary it returns becomes this method's result.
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

    public static class Function_ULIllustrationRunExemptTestCalculation
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is initialized, and shared by
        /// every call to Execute. The collection lookups and integer conversions below go through
        /// it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// The context is only forwarded. The redating flag reaches the face-plus-fund routine
        /// unchanged. The method returns whatever dictionary the chosen routine returns.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
            bool RedatingFlag, 
            Dictionary<string, object> ScenarioDataCollection)
        {
            // Fixed codes and limits rebuilt on every call. The branch test below compares against
            // PlacementGroup05 ("05") and passes FALSE_FLAG from this set.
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
            // The input arrays sit in a nested dictionary under "InputArraysCollectionKey". A
            // non-null value of any other type makes this cast throw InvalidCastException.
            Dictionary<string, object> InputArraysCollectionKeyDictionary = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            int IllustrationMonthKeyToInt = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Month keys count from one, while the per-month arrays are read from zero. Month 1
            // reads element 0 and month 12 reads element 11; a month key of 0 gives index -1.
            int _IllustrationMonthKeyToIntMinusOneIndex = IllustrationMonthKeyToInt - 1;
            List<String> DeathBenefitOptionArrayKeyList = new List<string>(AsHelper.ToInt((int)0));
            DeathBenefitOptionArrayKeyList.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt((int)0)));
            // The list that is actually indexed comes from the input arrays dictionary under
            // "DeathBenefitOptionArrayKey", and is read at the month index computed above.
            DeathBenefitOptionArrayKeyList = (List<String>)AsHelper.ItemAtIndex(InputArraysCollectionKeyDictionary, "DeathBenefitOptionArrayKey");
            // This month's entry is converted to a string, so the tests below are exact ordinal
            // matches. "05" selects the face-plus-fund test, while "5" or " 05" fall to the
            // indexed test.
            string DeathBenefitOptionArrayKeyIndicator = (string)Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArrayKeyList, _IllustrationMonthKeyToIntMinusOneIndex));
            // Code "05" routes to the face-plus-fund exempt test, which receives the caller's
            // redating flag unchanged.
            if (DeathBenefitOptionArrayKeyIndicator == PlacementGroup05)
            {
                // The indicator was read before this call, so nothing the routine writes into the
                // collection can change which of the two branches runs. Exactly one of them
                // executes.
                ScenarioDataCollection = Function_ULIllustrationRunFacePlusFundExemptTest.Execute(illusCtx,
                    RedatingFlag, ScenarioDataCollection);
            }
            // This is the exact complement of the test above. Every other code, including an empty
            // string, goes to the indexed exempt test.
            if (DeathBenefitOptionArrayKeyIndicator != PlacementGroup05)
            {
                // The indexed test always receives FALSE_FLAG, so the caller's RedatingFlag has no
                // effect on this path.
                ScenarioDataCollection = Function_ULIllustrationRunIndexedExemptTest.Execute(illusCtx,
                    FALSE_FLAG, ScenarioDataCollection);
            }
            // Returns the collection as returned by whichever routine ran.
            return ScenarioDataCollection;
        }
    }
}
