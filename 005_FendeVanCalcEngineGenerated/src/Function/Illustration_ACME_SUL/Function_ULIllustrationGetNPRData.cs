/*
 * Gathers the mortality data that net premium reserve work needs for an illustration, and stores
 * it back into the input collection. It reads segment data and product rules from
 * IllustrationInputDataCollection and fetches the NPR calculation rules map. It then walks every
 * base segment and then every term segment, building a key from each segment's effective gender
 * and tobacco basis and loading a mortality table for that key only the first time the key is
 * seen. Juvenile segments also get a table for the tobacco basis chosen for NPR. The resulting
 * MortalityDataCollection is written under MortalityDataCollectionKey, and the same input
 * dictionary is returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
#pragma warning disable
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationGetNPRData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialised and shared by every
        /// call; every lookup, conversion and collection write below goes through it.
        /// </summary>
        static readonly IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// The caller's dictionary is changed in place: MortalityDataCollectionKey is added to it
        /// and the same instance is returned, so the change is visible through either reference.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection)
        {
            double Infinity = AsHelper.ToDouble(Convert.ToInt64("999999999999"));
            int One = AsHelper.ToInt(1);
            double dOne = AsHelper.ToDouble(1);
            double dZero = AsHelper.ToDouble(0);
            int Zero = AsHelper.ToInt(0);
            int MinusOne = AsHelper.ToInt(-1);
            double dMinusOne = AsHelper.ToDouble(-1.0);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string AllGender = Convert.ToString("01");
            string NotAllGender = Convert.ToString("00");
            int FlatLookback = AsHelper.ToInt(1);
            int FromYearZero = AsHelper.ToInt(0);
            // NA marks a base juvenile tobacco value that cannot be used as is and must be
            // replaced from the segment's own rules map.
            string NA = Convert.ToString("NA");
            double Pi = AsHelper.ToDouble(3.141592);
            int NOne = AsHelper.ToInt(2);
            string TABULAR_ANN = Convert.ToString("01");
            string ANNUITY_DUE = Convert.ToString("02");
            string YearlyStep = Convert.ToString("01");
            string OnceYearlyPayment = Convert.ToString("02");
            string YearlyBasis = Convert.ToString("01");
            string MonthlyBasis = Convert.ToString("03");
            string MonthFactor = Convert.ToString("01");
            string MonthFactorFor12 = Convert.ToString("12");
            string CSP_T10 = Convert.ToString("T10");
            string CSP_T10RPB = Convert.ToString("T10RPB");
            string CSP_T15 = Convert.ToString("T15");
            string CSP_T20 = Convert.ToString("T20");
            string CSP_T30 = Convert.ToString("T30");
            string CoiBasedOnCardinal = Convert.ToString("01");
            string CoiBasedOnOrdinal = Convert.ToString("02");
            string CoiBasedOnNetAmountAtRisk = Convert.ToString("03");
            string ALLOCATION_FACTOR_ZERO = Convert.ToString("01");
            string ALLOCATION_FACTOR_ONE = Convert.ToString("03");
            string ZERO_OUT_EXPERIENCE_DATA = Convert.ToString("02");
            string BASE_NON_LEVEL_PREM = Convert.ToString("04");
            string BASE_NON_LEVEL_PREM_37 = Convert.ToString("37");
            string NO_COST_PLAN_NAME = Convert.ToString("01");
            string PaidUpAdditionAccessible = Convert.ToString("35");
            string LAPSE_AT_DEATH = Convert.ToString("20");
            string ParForfeiture = Convert.ToString("07");
            string NotApplicable = Convert.ToString("00");
            string FromZero = Convert.ToString("01");
            string FromOne = Convert.ToString("02");
            string ProjectionBasisDefault = Convert.ToString("01");
            string ProjectionBasisAlternate = Convert.ToString("02");
            string DoNotSpreadLoadingsOverFirstYears = Convert.ToString("00");
            string ThroughNinthPolicyYear = Convert.ToString("11");
            string ThroughTenthPolicyYear = Convert.ToString("10");
            string ThroughYear79 = Convert.ToString("79");
            string DeemedPremiums = Convert.ToString("01");
            string Excludeloadings = Convert.ToString("04");
            string DorRateBand71 = Convert.ToString("71");
            string DcvRateBand34 = Convert.ToString("34");
            string BandNotDcvTable = Convert.ToString("01");
            string BandIsDcvTable = Convert.ToString("02");
            string CBS = Convert.ToString("03");
            string MBO = Convert.ToString("04");
            string RateBasisT = Convert.ToString("01");
            string RateBasisAA = Convert.ToString("02");
            string Band34 = Convert.ToString("34");
            string MortalityMultiplierFlat300 = Convert.ToString("300");
            string MortalityMultiplierMale341 = Convert.ToString("341");
            string MortalityMultiplierFemale301 = Convert.ToString("301");
            string MortalityMultiplierUnismoking340 = Convert.ToString("340");
            string MortalityMultiplierTobacco701 = Convert.ToString("701");
            string MortalityMultiplierNonTobacco700 = Convert.ToString("700");
            string MortalityMultiplierCovid19SmokingMale3401 = Convert.ToString("3401");
            string MortalityMultiplierCovid19SmokingFemale3402 = Convert.ToString("3402");
            string MortalityMultiplierCovid19Unismoking3403 = Convert.ToString("3403");
            string ModelWithCOI = Convert.ToString("131");
            string ModelWithDORAndDCV = Convert.ToString("137");
            string ModelType520 = Convert.ToString("520");
            string ModelType530 = Convert.ToString("530");
            string MortalityMultiplierNotTobacco700 = Convert.ToString("700");
            string MortalityMultiplierTobaccoUser701 = Convert.ToString("701");
            string FullyBurdened = Convert.ToString("01");
            string Unburdened = Convert.ToString("02");
            string MortalityCharges = Convert.ToString("01");
            string COICharges = Convert.ToString("02");
            string MortalityAndCOICharges = Convert.ToString("03");
            string ShockValuesRule_DoNotShock = Convert.ToString("01");
            string ShockValuesRule_BCL = Convert.ToString("02");
            string ShockHierarchy_ShockFrom101 = Convert.ToString("01");
            string ShockHierarchy_ShockFromPreferredTobaccoRating = Convert.ToString("02");
            string ShockHierarchy_ShockFromRateBand = Convert.ToString("03");
            string ShockHierarchy_ShockFrom52TablesAndEPT = Convert.ToString("04");
            string ShockHierarchy_ShockFromAATables = Convert.ToString("05");
            string LoadingRuleName_Default = Convert.ToString("01");
            string LoadingRuleName_ReduceLoad = Convert.ToString("02");
            string LoadingRuleName_RatedLoad = Convert.ToString("03");
            // Code "04" is compared with each segment's product code in the juvenile branch; only
            // segments with this code may keep the base juvenile tobacco value.
            string LoadingRuleName_RatedPolicyFee = Convert.ToString("04");
            string ModelType22 = Convert.ToString("22");
            string ModelType34 = Convert.ToString("34");
            string Standard1Table80CSO = Convert.ToString("75");
            string Standard2Table80CSO = Convert.ToString("76");
            string Standard3Table80CSO = Convert.ToString("77");
            string Standard4Table80CSO = Convert.ToString("78");
            string ALB = Convert.ToString("08");
            string Table2017CSO = Convert.ToString("80");
            string S11822Optional = Convert.ToString("01");
            string S1248Optional = Convert.ToString("02");
            int CEL3 = AsHelper.ToInt(3);
            int CELOne = AsHelper.ToInt(1);
            int CELTwo = AsHelper.ToInt(2);
            Dictionary<string, object> SegmentsDataCollection = new Dictionary<string, object>();
            // Holds the per-segment fields, each stored under "<field>_<GUID>", for example
            // EffIssueAge_<GUID>, together with the base and term GUID lists that name the
            // segments.
            SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)IllustrationInputDataCollection), (object)((string)"SegmentsDataCollectionKey"));
            Dictionary<string, object> ULProductCalculationRulesMap = new Dictionary<string, object>();
            ULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)IllustrationInputDataCollection), (object)((string)"ULProductCalculationRulesMapKey"));
            // The empty list is only a starting value; it is replaced by the list stored in
            // SegmentsDataCollection, and the term list below works the same way.
            List<string> BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
            BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)"BaseSegmentsGUIDArrayKey"));
            List<string> TermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            TermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
            TermSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)"TermSegmentsGUIDArrayKey"));
            // SegmentArray is a new list built from the base GUIDs, so appending the term GUIDs
            // does not grow the stored base list; with base [A] and term [B, C] the loop visits A,
            // B, C in that order.
            List<string> SegmentArray = new List<string>((IEnumerable<string>)BaseSegmentsGUIDArray);
            AsHelper.AppendTo<string>(
            ref SegmentArray, (object)TermSegmentsGUIDArray);
            // Issue ages strictly below this limit count as juvenile in the loop; with a limit of
            // 18, age 17 qualifies and age 18 does not.
            int JuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)ULProductCalculationRulesMap), (object)((string)"JuvenileIssueAgeLimitFromMap")));
            // Created fresh on each call and used both as the result and as a cache holding the
            // NPR rules map plus one mortality table per gender/tobacco key.
            Dictionary<string, object> MortalityDataCollection = new Dictionary<string, object>();
            DateTime? IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)IllustrationInputDataCollection), (object)((string)"IllustrationEffectiveDateKey")));
            string ProductShortName = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)IllustrationInputDataCollection), (object)((string)"ProductShortNameKey")));
            // The NPR rules map is requested with the fixed table name "Dummy"; its
            // MortalityTableDescriptionFromMap entry then selects the mortality table source for
            // every segment.
            string TableName = Convert.ToString("Dummy");
            Dictionary<string, object> NPRCalculationRulesMap = Function_ULIllustrationGetNPRCalculationRulesMap.Execute(illusCtx, TableName);
            // The rules map is stored before any tables, so whoever reads MortalityDataCollection
            // finds it beside the tables.
            AsHelper.CollectionSetValue((IDictionary<string, object>)((Dictionary<string, object>)MortalityDataCollection), ((string)"NPRCalculationRulesMapKey"), (object)((Dictionary<string, object>)NPRCalculationRulesMap));
            string MortalityTableDescription = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)NPRCalculationRulesMap), (object)((string)"MortalityTableDescriptionFromMap")));
            SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)IllustrationInputDataCollection), (object)((string)"SegmentsDataCollectionKey"));
            // The count is taken once; SegmentArray is not changed inside the loop.
            int range_end = SegmentArray.Count;
            for (int SegmentIndex = 0; SegmentIndex < range_end; SegmentIndex++)
            {
                int SegmentIndex1 = SegmentIndex;
                string SegmentGUID = Convert.ToString((object)((List<string>)SegmentArray)[SegmentIndex1]);
                // Every per-segment value is found by appending "_" and the segment GUID to the
                // field name.
                string key_EffIssueAge = "EffIssueAge" + "_" + SegmentGUID;
                int EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)key_EffIssueAge)));
                string key_EffGender = "EffGender" + "_" + SegmentGUID;
                string EffGender = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)key_EffGender)));
                string key_EffTobaccoPremiumBasis = "EffTobaccoPremiumBasis" + "_" + SegmentGUID;
                string EffTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)key_EffTobaccoPremiumBasis)));
                string key_SegmentProductCode = "SegmentProductCode" + "_" + SegmentGUID;
                string SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)key_SegmentProductCode)));
                // Tables are cached by gender and tobacco basis, not by segment; two segments with
                // gender G and basis T both use MortalityTableCollection_G_T, so that table is
                // fetched once.
                string key = Convert.ToString("MortalityTableCollection") + "_" + EffGender + "_" + EffTobaccoPremiumBasis;
                Dictionary<string, object> MortalityTableCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)MortalityDataCollection), (object)((string)key));
                // A table is fetched and stored only when the lookup for this key yields an empty
                // collection; later segments with the same key reuse the stored one.
                if (((bool)AsHelper.IsEmpty((global::System.Collections.IDictionary)((Dictionary<string, object>)MortalityTableCollection))))
                {
                    MortalityTableCollection = Function_ULIllustrationGetMortalityTable.Execute(illusCtx, MortalityTableDescription, EffGender, EffTobaccoPremiumBasis);
                    AsHelper.CollectionSetValue((IDictionary<string, object>)((Dictionary<string, object>)MortalityDataCollection), ((string)key), (object)((Dictionary<string, object>)MortalityTableCollection));
                }
                // Juvenile segments need an extra table for the tobacco basis used for NPR, which
                // can differ from the premium basis loaded above.
                if ((bool)((EffIssueAge < JuvenileIssueAgeLimit) == true))
                {
                    string JuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)"BaseJuvenileTobaccoForNPRKey")));
                    // The base juvenile value is kept only when it is not NA and the segment's
                    // product code equals "04"; in every other case JuvenileTobaccoForNPRFromMap
                    // from the segment's ULSegmentCalculationRulesMap is used instead.
                    if (((bool)((((string)JuvenileTobaccoForNPR) == ((string)NA) == true || (bool)(((string)SegmentProductCode) != ((string)LoadingRuleName_RatedPolicyFee) == true)) == true)))
                    {
                        string key_BandForNPRCOI = "ULSegmentCalculationRulesMap" + "_" + SegmentGUID;
                        Dictionary<string, object> SegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentsDataCollection), (object)((string)key_BandForNPRCOI));
                        JuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)SegmentCalculationRulesMap), (object)((string)"JuvenileTobaccoForNPRFromMap")));
                    }
                    // The key is rebuilt with the juvenile NPR tobacco basis, so a juvenile
                    // segment can add a second table next to the one for its own premium basis;
                    // the same reuse check applies.
                    key = Convert.ToString("MortalityTableCollection") + "_" + EffGender + "_" + JuvenileTobaccoForNPR;
                    MortalityTableCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex((IDictionary<string, object>)((Dictionary<string, object>)MortalityDataCollection), (object)((string)key));
                    if (((bool)AsHelper.IsEmpty((global::System.Collections.IDictionary)((Dictionary<string, object>)MortalityTableCollection))))
                    {
                        MortalityTableCollection = Function_ULIllustrationGetMortalityTable.Execute(illusCtx, MortalityTableDescription, EffGender, JuvenileTobaccoForNPR);
                        AsHelper.CollectionSetValue((IDictionary<string, object>)((Dictionary<string, object>)MortalityDataCollection), ((string)key), (object)((Dictionary<string, object>)MortalityTableCollection));
                    }
                }
            }
            // Written into the caller's dictionary only after all segments are processed, so the
            // collection is complete when later steps read it.
            AsHelper.CollectionSetValue((IDictionary<string, object>)((Dictionary<string, object>)IllustrationInputDataCollection), ((string)"MortalityDataCollectionKey"), (object)((Dictionary<string, object>)MortalityDataCollection));
            return IllustrationInputDataCollection;
        }
    }
}
