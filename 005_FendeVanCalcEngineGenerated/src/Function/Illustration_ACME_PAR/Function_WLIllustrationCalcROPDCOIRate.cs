/*
 * Looks up one rate from the shared rate cache for a fixed rate table and copies that value into a
 * list with one entry per illustrated year. The lookup is keyed by gender, tobacco, band, COI
 * type, lives type and issue age, all read from the premiums dictionary. The rate request is dated
 * with IllustrationEffectiveDate and disposed once the rate is read. The list is written back into
 * the same dictionary under ROPDCOIRateArrayKey and the dictionary is returned, so this step
 * chains with others that read and write the same keyed collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Rate = FendeVan.Engine.Library.Rate.Interface;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state besides the shared helper field; every input arrives through Execute's
    /// arguments and every output goes into the dictionary it is given.
    /// </summary>
    public static class Function_WLIllustrationCalcROPDCOIRate
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call; Execute relies on it for type conversion, dictionary reads and writes, and list
        /// resizing.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Expects PremiumsDataCollection to already hold the years count and the base rating keys
        /// read below. IllustrationEffectiveDate must have a value, since reading .Value on a null
        /// date throws InvalidOperationException before any rate is looked up. The dictionary is
        /// modified in place and also returned.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection, DateTime? IllustrationEffectiveDate)
        {
            //START DECLARE
            double DBL_999999999999 = 0;
            Int32 INT_1 = 0;
            double DBL_1 = 0;
            double DBL_0 = 0;
            Int32 INT_0 = 0;
            Int32 INT_NEG_1 = 0;
            double DBL_NEG_1 = 0;
            string checkedID = string.Empty;
            string uncheckedID = string.Empty;
            bool boolean_true = false;
            bool boolean_false = false;
            string Frequency_Annually = string.Empty;
            string Frequency_Monthly = string.Empty;
            Int32 INT_Age_1 = 0;
            Int32 INT_Age_0 = 0;
            string NOT_APPLICABLE = string.Empty;
            double PI = 0;
            Int32 INT_2 = 0;
            string CLEAN_PREFERRED = string.Empty;
            string PREFERRED = string.Empty;
            string CLEAN_STANDARD = string.Empty;
            string STANDARD = string.Empty;
            string PRIMARY_BAND_CLEAN_PREFERRED = string.Empty;
            string PRIMARY_BAND_STANDARD = string.Empty;
            string UNEXPLAINED_EXTRA_BAND = string.Empty;
            string T10 = string.Empty;
            string T10RPB = string.Empty;
            string T15 = string.Empty;
            string T20 = string.Empty;
            string T30 = string.Empty;
            string MALE = string.Empty;
            string FEMALE = string.Empty;
            string AGGREGATE = string.Empty;
            string ANB = string.Empty;
            string INDIVIDUAL = string.Empty;
            string UNISEX = string.Empty;
            string SUBSTANDARD = string.Empty;
            string STR_00 = string.Empty;
            Int32 INT_100 = 0;
            Int32 INT_85 = 0;
            Int32 INT_70 = 0;
            Int32 INT_70_1 = 0;
            Int32 INT_20 = 0;
            Int32 INT_55 = 0;
            Int32 INT_10 = 0;
            Int32 INT_60 = 0;
            Int32 INT_60_1 = 0;
            Int32 INT_70_2 = 0;
            Int32 INT_70_3 = 0;
            Int32 INT_25 = 0;
            Int32 INT_17 = 0;
            Int32 INT_18 = 0;
            Int32 INT_16 = 0;
            Int32 INT_0_1 = 0;
            double DBL_1_035 = 0;
            Int32 INT_8 = 0;
            double DBL_0_09 = 0;
            string TABLE_INGENIUM_BENEFIT_T = string.Empty;
            string TABLE_INGENIUM_BENEFIT_AUXILIARYCOVERAGEBIN = string.Empty;
            string TABLE_INDICATIVE_SOLVE_INPUTS = string.Empty;
            string TABLE_CLIENT_INGENIUM_BENEFIT_BAND_RULE = string.Empty;
            string TABLE_INGENIUM_BENEFIT_TERMCAP = string.Empty;
            string TABLE_INGENIUM_CLIENT_PLAN = string.Empty;
            string TABLE_INGENIUM_BENEFIT_PARTICIPATIONRATETABLECOVERAGERELATIONSHIP = string.Empty;
            string TABLE_INGENIUM_CLIENT_PLAN_COVERAGES = string.Empty;
            string TABLE_INGENIUM_INDIVIDUAL_VALIDVALUES = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_INTERNAL_PADDING_RATE_TABLE = string.Empty;
            string TABLE_SA_PRODUCTPARAMETERS = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_ORDINARY_LIFE_INSURED = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_WOL_ELIGIBLE_CAI = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_RPUADDITION_CALCULATOR_WL_YEARTERMONLY_GENERIC = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_PROTECTION_MATURITY_DATE_TERM_PAIRING = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD_UT = string.Empty;
            string TABLE_MORT_RATETABLE = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_ILLUSTRATION_PREMIUMS_MODAL_FACTOR = string.Empty;
            string TABLE_TABULARDETAIL = string.Empty;
            string TABLE_SA_RATETABLEPROVIDER = string.Empty;
            string TABLE_INGENIUMCLIENTRULES_BENEFIT_SPECIAL_TREATMENT_TERM10 = string.Empty;
            double DBL_100 = 0;
            string AGENT_RATE = string.Empty;
            string VALIDVALUE1 = string.Empty;
            string VALIDVALUE2 = string.Empty;
            string VALIDVALUE3 = string.Empty;
            string VALIDVALUE4 = string.Empty;
            string VALIDVALUE5 = string.Empty;
            Int32 count = 0;
            //END DECLARE
            /* Start Parameter variable assignment*/
            DBL_999999999999 = AsHelper.ToDouble (999999999999L);
            INT_1 = AsHelper.ToInt (1);
            DBL_1 = AsHelper.ToDouble (1);
            DBL_0 = AsHelper.ToDouble (0);
            INT_0 = AsHelper.ToInt (0);
            INT_NEG_1 = AsHelper.ToInt (-1);
            DBL_NEG_1 = AsHelper.ToDouble (-1);
            checkedID = Convert.ToString ("CHECKED");
            uncheckedID = Convert.ToString ("UNCHECKED");
            boolean_true = AsHelper.ToBool (true);
            boolean_false = AsHelper.ToBool (false);
            Frequency_Annually = Convert.ToString ("01");
            Frequency_Monthly = Convert.ToString ("00");
            INT_Age_1 = AsHelper.ToInt (1);
            INT_Age_0 = AsHelper.ToInt (0);
            NOT_APPLICABLE = Convert.ToString ("NA");
            PI = AsHelper.ToDouble (3.141592);
            INT_2 = AsHelper.ToInt (2);
            CLEAN_PREFERRED = Convert.ToString ("01");
            PREFERRED = Convert.ToString ("02");
            CLEAN_STANDARD = Convert.ToString ("01");
            STANDARD = Convert.ToString ("03");
            PRIMARY_BAND_CLEAN_PREFERRED = Convert.ToString ("01");
            PRIMARY_BAND_STANDARD = Convert.ToString ("12");
            UNEXPLAINED_EXTRA_BAND = Convert.ToString ("99");
            T10 = Convert.ToString ("T10");
            T10RPB = Convert.ToString ("T10RPB");
            T15 = Convert.ToString ("T15");
            T20 = Convert.ToString ("T20");
            T30 = Convert.ToString ("T30");
            MALE = Convert.ToString ("01");
            FEMALE = Convert.ToString ("02");
            AGGREGATE = Convert.ToString ("03");
            ANB = Convert.ToString ("01");
            INDIVIDUAL = Convert.ToString ("03");
            UNISEX = Convert.ToString ("02");
            SUBSTANDARD = Convert.ToString ("04");
            STR_00 = Convert.ToString ("00");
            INT_100 = AsHelper.ToInt (100);
            INT_85 = AsHelper.ToInt (85);
            INT_70 = AsHelper.ToInt (70);
            INT_70_1 = AsHelper.ToInt (70);
            INT_20 = AsHelper.ToInt (20);
            INT_55 = AsHelper.ToInt (55);
            INT_10 = AsHelper.ToInt (10);
            INT_60 = AsHelper.ToInt (60);
            INT_60_1 = AsHelper.ToInt (60);
            INT_70_2 = AsHelper.ToInt (70);
            INT_70_3 = AsHelper.ToInt (70);
            INT_25 = AsHelper.ToInt (25);
            INT_17 = AsHelper.ToInt (17);
            INT_18 = AsHelper.ToInt (18);
            INT_16 = AsHelper.ToInt (16);
            INT_0_1 = AsHelper.ToInt (0);
            DBL_1_035 = AsHelper.ToDouble (1.035);
            INT_8 = AsHelper.ToInt (8);
            DBL_0_09 = AsHelper.ToDouble (0.09);
            TABLE_INGENIUM_BENEFIT_T = Convert.ToString ("37");
            TABLE_INGENIUM_BENEFIT_AUXILIARYCOVERAGEBIN = Convert.ToString ("01");
            TABLE_INDICATIVE_SOLVE_INPUTS = Convert.ToString ("35");
            TABLE_CLIENT_INGENIUM_BENEFIT_BAND_RULE = Convert.ToString ("20");
            TABLE_INGENIUM_BENEFIT_TERMCAP = Convert.ToString ("07");
            TABLE_INGENIUM_CLIENT_PLAN = Convert.ToString ("00");
            TABLE_INGENIUM_BENEFIT_PARTICIPATIONRATETABLECOVERAGERELATIONSHIP = Convert.ToString ("01");
            TABLE_INGENIUM_CLIENT_PLAN_COVERAGES = Convert.ToString ("02");
            TABLE_INGENIUM_INDIVIDUAL_VALIDVALUES = Convert.ToString ("00");
            TABLE_INGENIUMCLIENTRULES_INTERNAL_PADDING_RATE_TABLE = Convert.ToString ("01");
            TABLE_SA_PRODUCTPARAMETERS = Convert.ToString ("02");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_ORDINARY_LIFE_INSURED = Convert.ToString ("00");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_WOL_ELIGIBLE_CAI = Convert.ToString ("04");
            TABLE_INGENIUMCLIENTRULES_RPUADDITION_CALCULATOR_WL_YEARTERMONLY_GENERIC = Convert.ToString ("71");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_PROTECTION_MATURITY_DATE_TERM_PAIRING = Convert.ToString ("34");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD = Convert.ToString ("01");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_TERM_PROTECTION_PERIOD_UT = Convert.ToString ("02");
            TABLE_MORT_RATETABLE = Convert.ToString ("03");
            TABLE_INGENIUMCLIENTRULES_ILLUSTRATION_PREMIUMS_MODAL_FACTOR = Convert.ToString ("04");
            TABLE_TABULARDETAIL = Convert.ToString ("04");
            TABLE_SA_RATETABLEPROVIDER = Convert.ToString ("22");
            TABLE_INGENIUMCLIENTRULES_BENEFIT_SPECIAL_TREATMENT_TERM10 = Convert.ToString ("34");
            AGENT_RATE = Convert.ToString ("75");
            VALIDVALUE1 = Convert.ToString ("76");
            VALIDVALUE2 = Convert.ToString ("77");
            VALIDVALUE3 = Convert.ToString ("78");
            VALIDVALUE4 = Convert.ToString ("08");
            VALIDVALUE5 = Convert.ToString ("80");
            AGENT_RATE = Convert.ToString ("71");
            DBL_100 = AsHelper.ToDouble (100);
            VALIDVALUE1 = Convert.ToString ("01");
            VALIDVALUE2 = Convert.ToString ("02");
            VALIDVALUE3 = Convert.ToString ("03");
            VALIDVALUE1 = Convert.ToString ("01");
            VALIDVALUE2 = Convert.ToString ("02");
            VALIDVALUE3 = Convert.ToString ("03");
            VALIDVALUE4 = Convert.ToString ("04");
            VALIDVALUE5 = Convert.ToString ("05");
            VALIDVALUE1 = Convert.ToString ("52");
            VALIDVALUE2 = Convert.ToString ("53");
            VALIDVALUE3 = Convert.ToString ("520");
            VALIDVALUE4 = Convert.ToString ("530");
            VALIDVALUE1 = Convert.ToString ("161");
            VALIDVALUE2 = Convert.ToString ("162");
            VALIDVALUE3 = Convert.ToString ("163");
            VALIDVALUE4 = Convert.ToString ("164");
            VALIDVALUE5 = Convert.ToString ("1618");
            VALIDVALUE1 = Convert.ToString ("06");
            VALIDVALUE2 = Convert.ToString ("07");
            VALIDVALUE3 = Convert.ToString ("08");
            VALIDVALUE4 = Convert.ToString ("09");
            /* End DataSource variable assignment*/
            /* Start Local variable assignment*/
            count = AsHelper.ToInt (AsHelper.ItemAtIndex (PremiumsDataCollection, "YearsToIllustrateKey"));
            // The rating fields are read as strings and passed unchanged to the rate criteria; how
            // they map onto table columns is decided inside SetCriteriaFromMapping.
            var BaseCOIType = Convert.ToString (AsHelper.ItemAtIndex (PremiumsDataCollection, "BaseCOITypeKey"));
            var BaseLivesType = Convert.ToString (AsHelper.ItemAtIndex (PremiumsDataCollection, "BaseLivesTypeKey"));
            var Tobacco = Convert.ToString (AsHelper.ItemAtIndex (PremiumsDataCollection, "BaseTobaccoKey"));
            var BaseGender = Convert.ToString (AsHelper.ItemAtIndex (PremiumsDataCollection, "BaseGenderKey"));
            var Band = Convert.ToString (AsHelper.ItemAtIndex (PremiumsDataCollection, "BandKey"));
            // The issue age is converted to an integer and is the only numeric criterion. It is
            // used as is, so the single rate returned applies to every illustrated year.
            var BaseIssueAge = AsHelper.ToInt (AsHelper.ItemAtIndex (PremiumsDataCollection, "BaseEffIssueAgeKey"));
            // Starts at zero and is replaced by the cache result inside the using block.
            var ResultBenefit = DBL_0;
            // The rate table name is a fixed literal, so every call reads the same table whatever
            // the inputs are.
            var A_coiName = Convert.ToString ("SELDEVEX_SSPPL_ROPD");
            var A_Age = BaseIssueAge;
            // The same effective date is passed as both date arguments of the request. The using
            // block disposes the request once GetRate returns, and also when setting a criterion
            // or the lookup throws.
            using (var request = NinjectKernelHelper.GetKernel().Get<Rate.IRateCache>().CreateRequest(A_coiName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // All criteria are set on the request before GetRate, because the lookup reads
                // them from the request when it runs.
                request.RateCriteria.SetCriteriaFromMapping ("Gender", BaseGender);
                request.RateCriteria.SetCriteriaFromMapping ("Tobacco", Tobacco);
                request.RateCriteria.SetCriteriaFromMapping ("Band", Band);
                request.RateCriteria.SetCriteriaFromMapping ("COIType", BaseCOIType);
                request.RateCriteria.SetCriteriaFromMapping ("LivesType", BaseLivesType);
                // The issue age is passed as an integer, while the other five criteria are passed
                // as strings.
                request.RateCriteria.SetCriteriaFromMapping ("IssueAge", A_Age);
                // The cache is resolved from the kernel again instead of being reused from the
                // CreateRequest call. A single double comes back, and that value is what every
                // year entry receives below.
                ResultBenefit = NinjectKernelHelper.GetKernel().Get<Rate.IRateCache>().GetRate(request);
            };

            // Creates count entries, each a nullable zero, so the .Value reads in the loop never
            // meet a null.
            var array = new List<System.Nullable<double>> (AsHelper.ToInt (count));
            array.AddRange (Enumerable.Repeat (new double? (0), AsHelper.ToInt (count)));
            // The list is resized against GetMinLength of a set that contains only this list, so
            // its length is whatever length is reported for that one list.
            AsHelper.Resize (ref array, AsHelper.GetMinLength (new System.Collections.IList [] {array}));
            // The loop reuses count as its index, so once it ends count holds the list length
            // rather than the value read from YearsToIllustrateKey. Each pass adds the rate to a
            // zero entry; with four years and a rate of 0.85, the list becomes 0.85, 0.85, 0.85,
            // 0.85.
            for (count = 0; count < array.Count; count++) {
                array [count] = array [count].Value + ResultBenefit;
            }
            // Later steps read the per-year rates from the dictionary under ROPDCOIRateArrayKey;
            // the list is stored there through CollectionSetValue.
            AsHelper.CollectionSetValue (PremiumsDataCollection, "ROPDCOIRateArrayKey", array);
            // Returns the same dictionary instance that was passed in, now also holding the rate
            // list.
            return PremiumsDataCollection;
        }
    }
}
