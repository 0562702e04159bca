/*
 * Calculates year-by-year term premiums, death benefits, net amount at risk and NCPI amounts for
 * one term segment of an illustration, then writes them into the shared premiums collection.
 * Segment and role inputs are read from the dictionaries under a key prefix joined to the segment
 * or role GUID. Initial and renewal COI rate tables come from the rate cache, with extra lookups
 * for juvenile issue ages. A loop over attained ages fills per-year rate and trigger arrays, which
 * feed the premium components and the NPR, NAAR and NCPI helper functions. Results are stored
 * under primary or secondary keys, chosen by owner position and product code, and the death
 * benefit is added into a running total, so YearsToIllustrateKey, NPRRateTriggerArrayKey and
 * TotalDeathBenefitArrayKey must already be in the premiums collection.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /* 
     * WL-01-09-002 Total Term Premium Calculation.
     * -----------------------------------------------
    */
    public static class Function_WLIllustrationCalcTermPremium
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
        /// call. IAsHelper must be bound in the kernel before then, or type initialization fails.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Mutates PremiumsDataCollection in place and returns that same instance. SegmentGUID is
        /// the suffix for every segment lookup key, and only the first GUID in
        /// SegmentRolesGUIDArray is read for ratings. IllustrationEffectiveDate must have a value,
        /// because each rate request reads .Value, which throws InvalidOperationException on null.
        /// </summary>
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, string SegmentGUID, List<string> SegmentRolesGUIDArray,
            DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            #region declare replacement variables from input parameters in/out
            // Literal codes and limits for the calculation. Code below refers to them by name, so
            // changing a value here changes every comparison that uses that name.
            double NPRRerateFactor_999999999999 = AsHelper.ToDouble(999999999999);
            // Set to 1, so arrays sized "years × months" hold one entry per policy year, and
            // policyYearIssueAge starts one below the issue age.
            int NPRNumberOfMonthsInPolicyYear_1 = AsHelper.ToInt(1);
            double NPRTimeIntervalsTablePerMil_1 = AsHelper.ToDouble(1);
            double COI_0 = AsHelper.ToDouble(0);
            int InitialIndex_0 = AsHelper.ToInt(0);
            int TermRiderOffset_m1 = AsHelper.ToInt(-1);
            double COI_m1 = AsHelper.ToDouble(-1.0);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUEBool = AsHelper.ToBool(true);
            bool FALSEBool = AsHelper.ToBool(false);
            string YesString_01 = Convert.ToString("01");
            string NoString_00 = Convert.ToString("00");
            int BooleanTrueInteger_1 = AsHelper.ToInt(1);
            int BooleanFalseInteger_0 = AsHelper.ToInt(0);
            string NA_String = Convert.ToString("NA");
            double PiDouble = AsHelper.ToDouble(3.141592);
            int PermFlatExtraAge_2 = AsHelper.ToInt(2);
            string VSTString_SLFirst01 = Convert.ToString("01");
            string VSTString_SLFirst02 = Convert.ToString("02");
            string VSTString_SLSecond01 = Convert.ToString("01");
            string VSTString_SLSecond03 = Convert.ToString("03");
            string YesString_01_WLFL_2009 = Convert.ToString("01");
            string YesString_12_WLFL_2009 = Convert.ToString("12");
            string YesString_99_WLFL_2009 = Convert.ToString("99");
            string T10_20091 = Convert.ToString("T10");
            string T10RPB_2009 = Convert.ToString("T10RPB");
            string T15_2009 = Convert.ToString("T15");
            string T20_2009 = Convert.ToString("T20");
            string T30_2009 = Convert.ToString("T30");
            string AllCoverageType_01 = Convert.ToString("01");
            string BasicCoverageType_02 = Convert.ToString("02");
            string RiderCoverageType_03 = Convert.ToString("03");
            string BaseRole_01 = Convert.ToString("01");
            string CombinedLivesType_03 = Convert.ToString("03");
            string SingleLifeType_02 = Convert.ToString("02");
            string SingleLifeType_04 = Convert.ToString("04");
            string UseDefaultValue_00 = Convert.ToString("00");
            // Used as both the upper index for every rate-array request and the loop bound. Rates
            // are fetched and the per-mil arrays are filled for indexes 0 through 99.
            int MaxAttAgeForFL_100 = AsHelper.ToInt(100);
            // Once the attained age reaches this value, the rates drop to zero and the COI trigger
            // is cleared. The same value fixes the term length below which early expiry is tracked
            // (85 minus issue age).
            int MinAttAgeForSurvBen_85 = AsHelper.ToInt(85);
            int MaxIssueAgeForWL_70 = AsHelper.ToInt(70);
            int MaxAttAgeForWL_70 = AsHelper.ToInt(70);
            int MinIssueAgeForAddTerm_20 = AsHelper.ToInt(20);
            int MinIssueAgeForSLExtra_55 = AsHelper.ToInt(55);
            int MinIssueAgeForJuv_10 = AsHelper.ToInt(10);
            int MaxIssueAgeForTerm_60 = AsHelper.ToInt(60);
            int MaxAttAgeForTerm_60 = AsHelper.ToInt(60);
            int MaxIssueAgeForADD_70 = AsHelper.ToInt(70);
            int MaxAttAgeForADD_70 = AsHelper.ToInt(70);
            int JuvenileAttAgeLimit_25 = AsHelper.ToInt(25);
            // Issue ages below this value make the juvenile rate lookups run, and attained ages up
            // to and including it read the juvenile-side rate arrays in the loop.
            int MinIssueAgeForNormalMortTable_17 = AsHelper.ToInt(17);
            // For juvenile issues, the attained age at which rates are reloaded even in the middle
            // of a COI block.
            int MinIssueAgeForIssueAgeRiskAdjustments_18 = AsHelper.ToInt(18);
            int BaseAgeBasis_nearest_age = AsHelper.ToInt(16);
            int DefaultInitialOverloanInterestLoanAmount_0 = AsHelper.ToInt(0);
            double DefaultMinimumRPBInterestFactor_1_035 = AsHelper.ToDouble(1.035);
            int MinimumSurvivalClauseAge_8 = AsHelper.ToInt(8);
            // Factor that turns each yearly total term premium into the monthly figure. For
            // example, 1,000.00 × 0.09 gives 90.00.
            double MonthlyPremiumFactor_0_09 = AsHelper.ToDouble(0.09);
            string VSTSegmentCode = Convert.ToString("37");
            string HOInsuranceCode = Convert.ToString("01");
            string VSTSegmentCodeESUL = Convert.ToString("35");
            string HOESULCode = Convert.ToString("20");
            string RIPCode = Convert.ToString("07");
            string WPBCode = Convert.ToString("00");
            string WPBCodeYes = Convert.ToString("01");
            string WPBCodeNo = Convert.ToString("02");
            string SeniorLivesCode = Convert.ToString("00");
            // Used as the Tobacco criterion for the premium-rate tables when a juvenile issue
            // already carries the juvenile tobacco code.
            string SeniorLivesCodeYes = Convert.ToString("01");
            string SeniorLivesCodeNo = Convert.ToString("02");
            string VSTSegmentCodeWPP = Convert.ToString("00");
            string VSTSegmentCodeNONPAR = Convert.ToString("04");
            string WLSegmentCode_T10 = Convert.ToString("71");
            string WLSegmentCode_VST = Convert.ToString("34");
            string SMOKINGSTATUS_ND = Convert.ToString("01");
            string SMOKINGSTATUS_SM = Convert.ToString("02");
            string SMOKINGSTATUS_QX = Convert.ToString("03");
            string SELECTTYPE_FL4 = Convert.ToString("04");
            string TERMSEGMENTCODE_FL3 = Convert.ToString("04");
            string SUPPLEMENTARYBENEFITCODE_CWSB = Convert.ToString("22");
            string SUPPLEMENTARYBENEFITCODE_VST = Convert.ToString("34");
            string SUPPLEMENTARYBENEFITCODE_CR3 = Convert.ToString("75");
            string SUPPLEMENTARYBENEFITCODE_CR5 = Convert.ToString("76");
            string SUPPLEMENTARYBENEFITCODE_CR6 = Convert.ToString("77");
            string SUPPLEMENTARYBENEFITCODE_PPF = Convert.ToString("78");
            // Product codes equal to this publish under the base Term keys. Codes equal to
            // OPTIONCODE_6C publish under the Additional keys.
            string OPTIONCODE_APU = Convert.ToString("08");
            string OPTIONCODE_6C = Convert.ToString("80");
            string OPTIONCODE_T10 = Convert.ToString("71");
            double INTERESTEARNINGPERCENTAGE_100 = AsHelper.ToDouble(100.0);
            string INTSHORTNAME_ILA = Convert.ToString("01");
            string INTSHORTNAME_IRB = Convert.ToString("02");
            string INTSHORTNAME_AIR = Convert.ToString("03");
            string SERVICEACCOUNTNAME_S1 = Convert.ToString("01");
            string SERVICEACCOUNTNAME_S2 = Convert.ToString("02");
            string SERVICEACCOUNTNAME_S3 = Convert.ToString("03");
            string SERVICEACCOUNTNAME_S4 = Convert.ToString("04");
            string SERVICEACCOUNTNAME_S5 = Convert.ToString("05");
            string SECURITYINFORCECODE_AP5 = Convert.ToString("52");
            string SECURITYINFORCECODE_ILN = Convert.ToString("53");
            string RATEGROUPCLASS_ILN = Convert.ToString("520");
            string RATEGROUPCLASS_TBNK = Convert.ToString("530");
            string SECURITYINFORCECODE_9000 = Convert.ToString("161");
            string SECURITYINFORCECODE_9001 = Convert.ToString("162");
            string SECURITYINFORCECODE_9002 = Convert.ToString("163");
            string SECURITYINFORCECODE_9003 = Convert.ToString("164");
            string SECURITYINFORCECODE_9028 = Convert.ToString("1618");
            string FUNDTYPECODE_AR = Convert.ToString("06");
            string FUNDTYPECODE_BL = Convert.ToString("07");
            string FUNDTYPECODE_BD = Convert.ToString("08");
            string FUNDTYPECODE_MF = Convert.ToString("09");

            // Number of illustrated years. It sizes the per-year output arrays, and the loop
            // copies values into them only while the year counter is within it, so zero leaves
            // them empty.
            int YearsToIllustrate_10 = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            string SegmentProductCode_vobjSegmentProductCode = "SegmentProductCode_" + SegmentGUID;
            string vobjSegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCode_vobjSegmentProductCode));
            string SegmentAmount_AmountConverted_vobjSegmentAmount = "SegmentAmount_" + SegmentGUID;
            double vobjSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmount_AmountConverted_vobjSegmentAmount));
            string SegmentExpiryDate_DateConverted_vobjExpiryDate_term = "SegmentExpiryDate_" + SegmentGUID;
            DateTime? vobjExpiryDate_term = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentExpiryDate_DateConverted_vobjExpiryDate_term));
            string EffGender_contract_vobjGender_term = "EffGender_" + SegmentGUID;
            string vobjGender_term = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffGender_contract_vobjGender_term));
            string EffTobaccoPremiumBasis_contract_vobjTobaccoPremiumBasis_term = "EffTobaccoPremiumBasis_" + SegmentGUID;
            string vobjTobaccoPremiumBasis_term = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffTobaccoPremiumBasis_contract_vobjTobaccoPremiumBasis_term));
            string EffIssueAge_AgeConverted_vobjIssueAge_10 = "EffIssueAge_" + SegmentGUID;
            int vobjIssueAge_10 = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAge_AgeConverted_vobjIssueAge_10));
            // The band depends on both product code and segment amount. It is sent as the Band
            // criterion on every rate request, so either input can change which rate row is
            // returned.
            string vobjBand = Function_WLIllustrationGetBand.Execute(illusCtx, vobjSegmentProductCode, vobjSegmentAmount);
            string SegmentShortName_contract_vobjSegmentShortName = "SegmentShortName_" + SegmentGUID;
            string vobjSegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentShortName_contract_vobjSegmentShortName));
            // Segment rules are looked up by short name. COIType is a rate criterion. COIDuration
            // is the length in years of each level-rate block and is used as a modulus below.
            // RateDescriptionFromMap is the base of the rate table names, and
            // JuvenileTobaccoFromMap is the tobacco code compared against for juvenile issues.
            var vobjSegmentsRuleDataCollection = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, vobjSegmentShortName);
            string vobjCOIType_term = Convert.ToString(AsHelper.ItemAtIndex(vobjSegmentsRuleDataCollection, "COITypeFromMap"));
            int vobjCOIDuration_term = AsHelper.ToInt(AsHelper.ItemAtIndex(vobjSegmentsRuleDataCollection, "COIDurationFromMap"));
            string vobjRatingAgeBasis_term = Convert.ToString(AsHelper.ItemAtIndex(vobjSegmentsRuleDataCollection, "RateDescriptionFromMap"));
            int vobjJuvenileAttAgeLimit_term = AsHelper.ToInt(AsHelper.ItemAtIndex(vobjSegmentsRuleDataCollection, "JuvenileAttainedAgeLimitFromMap"));
            string vobjJuvenileTax = Convert.ToString(AsHelper.ItemAtIndex(vobjSegmentsRuleDataCollection, "JuvenileTobaccoFromMap"));
            // Table names are the rating basis with "_INIT" or "_RENEW" appended. The initial
            // table serves years inside the first COI duration, and the renewal table serves later
            // years.
            string vobjrateDescription_init_all = vobjRatingAgeBasis_term + "_INIT";
            int vobjMaxUsage_t10_init = MaxAttAgeForFL_100;
            // Empty placeholder, replaced with the array returned by GetRateArray. Entries in that
            // array are indexed by age.
            List<double?> vobjInitialCOIRateArrayList = new List<double?>(AsHelper.ToInt(0));
            vobjInitialCOIRateArrayList.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(0)));
            FendeVan.Engine.Library.Rate.RateRequest t10InitialCOIRateRequest = null;
            try
            {
                // The request uses the illustration effective date for both dates and is filtered
                // by gender, tobacco basis, band and COI type. Ages 0 through 100 are requested.
                t10InitialCOIRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vobjrateDescription_init_all, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value);
                t10InitialCOIRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", vobjGender_term);
                t10InitialCOIRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vobjTobaccoPremiumBasis_term);
                t10InitialCOIRateRequest.RateCriteria.SetCriteriaFromMapping("Band", vobjBand);
                t10InitialCOIRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", vobjCOIType_term);
                vobjInitialCOIRateArrayList = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(t10InitialCOIRateRequest, InitialIndex_0, vobjMaxUsage_t10_init);
            }
            finally
            {
                // Disposes the request even when a criterion setter or GetRateArray throws. The
                // null check covers a failure inside CreateRequest itself.
                if (t10InitialCOIRateRequest != null)
                    t10InitialCOIRateRequest.Dispose();
            }

            // Renewal table with the same four criteria as the initial one. The loop reads it once
            // the policy year reaches the COI duration.
            string vobjrateDescription_renew_all = vobjRatingAgeBasis_term + "_RENEW";
            int vobjMaxUsage_t10_renew = MaxAttAgeForFL_100;
            List<double?> vobjRenewalCOIRateArrayList = new List<double?>(AsHelper.ToInt(0));
            vobjRenewalCOIRateArrayList.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(0)));
            FendeVan.Engine.Library.Rate.RateRequest t10RenewalCOIRateRequest = null;
            try
            {
                t10RenewalCOIRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vobjrateDescription_renew_all, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value);
                t10RenewalCOIRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", vobjGender_term);
                t10RenewalCOIRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vobjTobaccoPremiumBasis_term);
                t10RenewalCOIRateRequest.RateCriteria.SetCriteriaFromMapping("Band", vobjBand);
                t10RenewalCOIRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", vobjCOIType_term);
                vobjRenewalCOIRateArrayList = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(t10RenewalCOIRateRequest, InitialIndex_0, vobjMaxUsage_t10_renew);
            }
            finally
            {
                if (t10RenewalCOIRateRequest != null)
                    t10RenewalCOIRateRequest.Dispose();
            }

            #endregion
            // Method Level Local Variables
            // method level local variables :: local variables
            List<double?> vobjRenewableCOIRateArray = new List<double?>(AsHelper.ToInt(0));
            // Deep copies, so a later juvenile refetch can replace these arrays while
            // vobjInitialCOIRateArrayList and vobjRenewalCOIRateArrayList keep the standard rates.
            // These two arrays supply the NAAR rates, and the COI rates at juvenile attained ages.
            vobjRenewableCOIRateArray = AsHelper.DeepClone(vobjRenewalCOIRateArrayList);
            List<double?> vobjNonRenewableCOIRateArray = new List<double?>(AsHelper.ToInt(0));
            vobjNonRenewableCOIRateArray = AsHelper.DeepClone(vobjInitialCOIRateArrayList);
            // Juvenile issue whose own tobacco basis differs from the juvenile tobacco code: the
            // initial and renewal tables are fetched again with the juvenile code. This condition
            // and the one at the premium arrays below cannot both be true, so at most one refetch
            // pair runs.
            if (vobjIssueAge_10 < MinIssueAgeForNormalMortTable_17 && vobjTobaccoPremiumBasis_term != vobjJuvenileTax)
            {
                var vobjrateDescription_init = vobjRatingAgeBasis_term + "_INIT";
                FendeVan.Engine.Library.Rate.RateRequest t10InitialCOIRateRequestNonTAX = null;
                try
                {
                    t10InitialCOIRateRequestNonTAX = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vobjrateDescription_init, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value);
                    t10InitialCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("Gender", vobjGender_term);
                    // Only the Tobacco criterion differs from the standard request. Gender, band
                    // and COI type stay the same, so the juvenile rows line up age-for-age with
                    // the standard ones.
                    t10InitialCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("Tobacco", vobjJuvenileTax);
                    t10InitialCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("Band", vobjBand);
                    t10InitialCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("COIType", vobjCOIType_term);
                    vobjNonRenewableCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(t10InitialCOIRateRequestNonTAX, InitialIndex_0, vobjMaxUsage_t10_init);
                }
                finally
                {
                    if (t10InitialCOIRateRequestNonTAX != null)
                        t10InitialCOIRateRequestNonTAX.Dispose();
                }

                var vobjrateDescription_renew = vobjRatingAgeBasis_term + "_RENEW";
                FendeVan.Engine.Library.Rate.RateRequest t10RenewalCOIRateRequestNonTAX = null;
                try
                {
                    t10RenewalCOIRateRequestNonTAX = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vobjrateDescription_renew, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value);
                    t10RenewalCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("Gender", vobjGender_term);
                    t10RenewalCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("Tobacco", vobjJuvenileTax);
                    t10RenewalCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("Band", vobjBand);
                    t10RenewalCOIRateRequestNonTAX.RateCriteria.SetCriteriaFromMapping("COIType", vobjCOIType_term);
                    // Only the renewable copy is replaced. The standard renewal list keeps its
                    // rates for COI lookups at adult attained ages.
                    vobjRenewableCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(t10RenewalCOIRateRequestNonTAX, InitialIndex_0, vobjMaxUsage_t10_renew);
                }
                finally
                {
                    if (t10RenewalCOIRateRequestNonTAX != null)
                        t10RenewalCOIRateRequestNonTAX.Dispose();
                }

            }

            List<double?> vobjRenewablePremiumCOIRateArray = new List<double?>(AsHelper.ToInt(0));
            // Copies of the standard tables that supply the NPR per-mil (EEA) rates. They are
            // replaced only for a juvenile issue already on the juvenile tobacco code.
            vobjRenewablePremiumCOIRateArray = AsHelper.DeepClone(vobjRenewalCOIRateArrayList);
            List<double?> vobjnonRenewablePremiumCOIRateArray = new List<double?>(AsHelper.ToInt(0));
            vobjnonRenewablePremiumCOIRateArray = AsHelper.DeepClone(vobjInitialCOIRateArrayList);
            // Other juvenile case: the tobacco basis already equals the juvenile code. Only the
            // premium-rate arrays are refetched, with SeniorLivesCodeYes as the tobacco, and the
            // COI and NAAR copies stay standard. For issue ages 17 and over, all four arrays
            // remain copies of the standard tables.
            if (vobjIssueAge_10 < MinIssueAgeForNormalMortTable_17 && vobjTobaccoPremiumBasis_term == vobjJuvenileTax)
            {
                var vobjrateDescription_init = vobjRatingAgeBasis_term + "_INIT";
                FendeVan.Engine.Library.Rate.RateRequest t10InitialCOIRateRequestTAXP = null;
                try
                {
                    t10InitialCOIRateRequestTAXP = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vobjrateDescription_init, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value);
                    t10InitialCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("Gender", vobjGender_term);
                    t10InitialCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("Tobacco", SeniorLivesCodeYes);
                    t10InitialCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("Band", vobjBand);
                    t10InitialCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("COIType", vobjCOIType_term);
                    vobjnonRenewablePremiumCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(t10InitialCOIRateRequestTAXP, InitialIndex_0, vobjMaxUsage_t10_init);
                }
                finally
                {
                    if (t10InitialCOIRateRequestTAXP != null)
                        t10InitialCOIRateRequestTAXP.Dispose();
                }

                var vobjrateDescription_renew = vobjRatingAgeBasis_term + "_RENEW";
                FendeVan.Engine.Library.Rate.RateRequest t10RenewalCOIRateRequestTAXP = null;
                try
                {
                    t10RenewalCOIRateRequestTAXP = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(vobjrateDescription_renew, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value);
                    t10RenewalCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("Gender", vobjGender_term);
                    t10RenewalCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("Tobacco", SeniorLivesCodeYes);
                    t10RenewalCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("Band", vobjBand);
                    t10RenewalCOIRateRequestTAXP.RateCriteria.SetCriteriaFromMapping("COIType", vobjCOIType_term);
                    vobjRenewablePremiumCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(t10RenewalCOIRateRequestTAXP, InitialIndex_0, vobjMaxUsage_t10_renew);
                }
                finally
                {
                    if (t10RenewalCOIRateRequestTAXP != null)
                        t10RenewalCOIRateRequestTAXP.Dispose();
                }

            }

            // Get data required for calculations
            string SegmentRolesGUIDArray_RoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, InitialIndex_0));
            // Role keys use the first role GUID from SegmentRolesGUIDArray, so any other roles on
            // the segment do not affect the ratings here.
            string RolePermTableRating_RoleGUID = "RolePermTableRating_" + SegmentRolesGUIDArray_RoleGUID;
            // The rated premium uses (table rating − 1) as its multiplier. A rating of 1 adds
            // nothing, and a rating of 2 doubles the COI rate.
            double vobjTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermTableRating_RoleGUID));
            string RolePermFlatExtraAmt_RoleGUID = "RolePermFlatExtraAmt_" + SegmentRolesGUIDArray_RoleGUID;
            double vobjPermFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermFlatExtraAmt_RoleGUID));
            string RoleTempFlatExtraAmt_RoleGUID = "RoleTempFlatExtraAmt_" + SegmentRolesGUIDArray_RoleGUID;
            double vobjTempFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraAmt_RoleGUID));
            // Initialize and populate Arrays for this calculation.

            var vobjPrimaryTermTempExtraPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10));
            // Prefilled with zeros so the loop can assign by index. Years after the temporary
            // flat-extra period keep 0.
            vobjPrimaryTermTempExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10)));

            // No temporary years unless a positive temporary flat extra is present, so the
            // temporary extra premium stays zero by default.
            int objNoOfTempDurations = InitialIndex_0;
            if (vobjTempFlatExtraAmt > COI_0)
            {
                var vobjTableRatingStartDate_param_RoleTblRatingTempStDate = "RoleTempFlatExtraStartDate_" + SegmentRolesGUIDArray_RoleGUID;
                DateTime? vobjTableRatingStartDate_param_RoleTblRatingTempStDate_1 = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, vobjTableRatingStartDate_param_RoleTblRatingTempStDate));
                var vobjTableRatingEndDate_param_RoleTblRatingTempEndtDate = "RoleTempFlatExtraEndDate_" + SegmentRolesGUIDArray_RoleGUID;
                DateTime? vobjTableRatingEndDate_param_RoleTblRatingTempEndtDate_1 = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, vobjTableRatingEndDate_param_RoleTblRatingTempEndtDate));
                var vobjTableRatingNumOfMth = AsHelper.MonthsDiffOf(vobjTableRatingStartDate_param_RoleTblRatingTempStDate_1, vobjTableRatingEndDate_param_RoleTblRatingTempEndtDate_1);
                // Month span plus one, divided by 12. For example, a 23-month difference gives 24
                // / 12 = 2 years. The result is then capped at YearsToIllustrate, so the temporary
                // extra never runs past the illustrated years.
                objNoOfTempDurations = AsHelper.ToInteger(AsHelper.ToDecimal(vobjTableRatingNumOfMth + 1) / 12);
                objNoOfTempDurations = AsHelper.MinOf(YearsToIllustrate_10, objNoOfTempDurations);
            }

            int objSevLesProd = InitialIndex_0;
            // Length of the term, in years, from the illustration effective date to the segment
            // expiry date.
            var objYearOfAgeRightTermToAge = AsHelper.YearsDiffOf(IllustrationEffectiveDate, vobjExpiryDate_term);
            int objJuvenileNoOfPolYears = MinAttAgeForSurvBen_85 - vobjIssueAge_10;
            // The flag is set when the term ends before attained age 85. For example, issue age 35
            // gives 85 − 35 = 50, so a 10-year term sets it. Only flagged segments can lose
            // coverage through the early-expiry trigger.
            if (objYearOfAgeRightTermToAge < objJuvenileNoOfPolYears) { objSevLesProd = BooleanTrueInteger_1; }

            // Per-year arrays sized to YearsToIllustrate and filled with zeros. The loop
            // overwrites the indexes below that count, so every illustrated year gets an explicit
            // value.
            var vobjPrimaryTermEarlyExpiryCOITriggerArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate_10));
            vobjPrimaryTermEarlyExpiryCOITriggerArray.AddRange(Enumerable.Repeat<int?>(AsHelper.ToInt(0), AsHelper.ToInt(YearsToIllustrate_10)));
            var vobjCOITriggerArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate_10));
            vobjCOITriggerArray.AddRange(Enumerable.Repeat<int?>(AsHelper.ToInt(0), AsHelper.ToInt(YearsToIllustrate_10)));
            var vobjPrimaryTermCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10));
            vobjPrimaryTermCOIRateArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10)));
            // Per-mil arrays of length 100 (one per loop index). They are filled for every loop
            // year whatever YearsToIllustrate is, and are passed to the NPR rate function.
            var vobjNCPIPerMilRateArray = new List<double?>(AsHelper.ToInt(vobjMaxUsage_t10_renew));
            vobjNCPIPerMilRateArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(vobjMaxUsage_t10_renew)));
            var vobjNAARPerMilRateArray = new List<double?>(AsHelper.ToInt(vobjMaxUsage_t10_renew));
            vobjNAARPerMilRateArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(vobjMaxUsage_t10_renew)));
            var vobjNPRRateArray = new List<double?>(AsHelper.ToInt(vobjMaxUsage_t10_renew));
            vobjNPRRateArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(vobjMaxUsage_t10_renew)));
            var vobjMonthlyPrimaryTotalTermPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10 * NPRNumberOfMonthsInPolicyYear_1));
            vobjMonthlyPrimaryTotalTermPremium.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10 * NPRNumberOfMonthsInPolicyYear_1)));
            // These values carry over between loop iterations. Rates are reloaded only at block
            // starts, at the juvenile age-18 reload and below age 85, so the years in between
            // repeat the last loaded rate.
            double vobjTempCOIRate = COI_0;
            double vobjTempEEACOIRate = COI_0;
            double vobjTempNAAR = COI_0;
            // Both triggers start at 1 and are only ever set to 0 in the loop, so once a trigger
            // is cleared it stays cleared for all later years.
            int vobjTempCOITrigger = BooleanTrueInteger_1;
            int vobjTempEarlyExpCOITrigger = BooleanTrueInteger_1;

            // Placeholder start value. It is overwritten on the first pass, because 0 %
            // COIDuration is 0.
            int policyYearIssueAge = vobjIssueAge_10 - NPRNumberOfMonthsInPolicyYear_1;
            // i is the policy-year index, from 0 to 99. The attained age is the issue age plus i,
            // and the year counter is i + 1.
            for (int i = InitialIndex_0; i < vobjMaxUsage_t10_renew; i++)
            {
                int objTemPolMonth = i;
                // COIDuration comes from the segment rules. An integer modulus by zero throws
                // DivideByZeroException, so that rule must be positive.
                int objModTemPolMonth = objTemPolMonth % vobjCOIDuration_term;
                int objTempAttAge = vobjIssueAge_10 + objTemPolMonth;
                int objTempMonthCounter = objTemPolMonth + BooleanTrueInteger_1;

                // The lookup age resets at the start of each COI block, which keeps the rate level
                // within a block. For example, issue age 40 with duration 10 reads index 40 for
                // years 0–9 and index 50 for years 10–19.
                if (objModTemPolMonth == InitialIndex_0) { policyYearIssueAge = objTempAttAge; }
                int objNCPRFirstMonthy = InitialIndex_0;
                // Forces a reload at attained age 18 for juvenile issues without changing the
                // lookup index. For example, issue age 12 with duration 10 reloads at i = 6, still
                // reading index 12, but now through the adult branches.
                if (vobjIssueAge_10 < MinIssueAgeForNormalMortTable_17 && objTempAttAge == MinIssueAgeForIssueAgeRiskAdjustments_18) { objNCPRFirstMonthy = BooleanTrueInteger_1; }
                // Rates are reloaded only at a block start or the juvenile reload, and only below
                // age 85.
                if ((objModTemPolMonth == InitialIndex_0 || objNCPRFirstMonthy == BooleanTrueInteger_1) && objTempAttAge < MinAttAgeForSurvBen_85)
                {
                    // Inside the first COI duration, the initial-table arrays apply. From the
                    // duration onward, the renewal-table arrays at the same lookup index apply.
                    if (objTemPolMonth < vobjCOIDuration_term)
                    {
                        // Juvenile attained ages: the COI rate and the NAAR rate both come from
                        // the juvenile-aware copy, and the EEA rate comes from the initial premium
                        // array.
                        if (objTempAttAge <= MinIssueAgeForNormalMortTable_17)
                        {
                            vobjTempCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjNonRenewableCOIRateArray, policyYearIssueAge));
                            vobjTempNAAR = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjNonRenewableCOIRateArray, policyYearIssueAge));
                            vobjTempEEACOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjnonRenewablePremiumCOIRateArray, policyYearIssueAge));
                        }
                        // Adult attained ages in the first duration: the COI rate comes from the
                        // standard initial list. NAAR still reads the copy, which differs from the
                        // standard list only after a juvenile refetch.
                        if (objTempAttAge > MinIssueAgeForNormalMortTable_17)
                        {
                            vobjTempCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjInitialCOIRateArrayList, policyYearIssueAge));
                            vobjTempNAAR = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjNonRenewableCOIRateArray, policyYearIssueAge));
                            vobjTempEEACOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjnonRenewablePremiumCOIRateArray, policyYearIssueAge));
                        }
                    }
                    if (objTemPolMonth >= vobjCOIDuration_term)
                    {
                        // Juvenile attained ages after the first duration: COI and NAAR come from
                        // the renewable copy, while the EEA rate still reads the initial premium
                        // array.
                        if (objTempAttAge <= MinIssueAgeForNormalMortTable_17)
                        {
                            vobjTempCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjRenewableCOIRateArray, policyYearIssueAge));
                            vobjTempNAAR = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjRenewableCOIRateArray, policyYearIssueAge));
                            vobjTempEEACOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjnonRenewablePremiumCOIRateArray, policyYearIssueAge));
                        }
                        // Adult attained ages after the first duration: all three rates come from
                        // the renewal-based arrays.
                        if (objTempAttAge > MinIssueAgeForNormalMortTable_17)
                        {
                            vobjTempCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjRenewalCOIRateArrayList, policyYearIssueAge));
                            vobjTempNAAR = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjRenewableCOIRateArray, policyYearIssueAge));
                            vobjTempEEACOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vobjRenewablePremiumCOIRateArray, policyYearIssueAge));
                        }
                    }
                }
                // For a flagged segment, the early-expiry trigger clears once the year counter
                // passes the term length. For example, a 10-year term clears it at counter 11 (the
                // 11th year) and for every later year.
                if (objSevLesProd == BooleanTrueInteger_1 && objYearOfAgeRightTermToAge < objTempMonthCounter) { vobjTempEarlyExpCOITrigger = InitialIndex_0; }
                // From attained age 85, the rates are zeroed and the COI trigger is cleared. Ages
                // only rise through the loop, so this holds for every later year and zeroes the
                // death benefit, the premiums and NAAR.
                if (objTempAttAge >= MinAttAgeForSurvBen_85) { vobjTempCOIRate = COI_0; vobjTempNAAR = COI_0; vobjTempEEACOIRate = COI_0; vobjTempCOITrigger = InitialIndex_0; }

                double objPrimSAMonthlyCOIRate = COI_0;
                // Temporary flat extra per thousand of segment amount, charged only during the
                // temporary years. For example, 5 on 200,000 gives 1,000.00 in each of those
                // years.
                if (objTempMonthCounter <= objNoOfTempDurations)
                {
                    objPrimSAMonthlyCOIRate = AsHelper.ToDouble(AsHelper.Round(((vobjTempFlatExtraAmt * vobjSegmentAmount) * 0.001), 2));
                }

                // Only the first YearsToIllustrate years go into the per-year arrays. If
                // YearsToIllustrate exceeds 100, their later entries stay at the zero fill.
                if (objTempMonthCounter <= YearsToIllustrate_10)
                {
                    vobjPrimaryTermCOIRateArray[objTemPolMonth] = vobjTempCOIRate;
                    vobjPrimaryTermTempExtraPremiumArray[objTemPolMonth] = objPrimSAMonthlyCOIRate;
                    vobjCOITriggerArray[objTemPolMonth] = vobjTempCOITrigger;
                    vobjPrimaryTermEarlyExpiryCOITriggerArray[objTemPolMonth] = vobjTempEarlyExpCOITrigger;
                }

                // The 100-length per-mil arrays receive every year, including years past the
                // illustration period.
                vobjNCPIPerMilRateArray[objTemPolMonth] = vobjTempCOIRate;
                vobjNAARPerMilRateArray[objTemPolMonth] = vobjTempNAAR;
                vobjNPRRateArray[objTemPolMonth] = vobjTempEEACOIRate;
            }

            var vobjPrimaryTermDeathBenefitArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10));
            vobjPrimaryTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10)));
            // Sized with GetMinLength over the two trigger arrays that the loop below indexes.
            AsHelper.Resize(ref vobjPrimaryTermDeathBenefitArray, AsHelper.GetMinLength(vobjCOITriggerArray, vobjPrimaryTermEarlyExpiryCOITriggerArray));

            for (int j = 0; j < vobjPrimaryTermDeathBenefitArray.Count(); j++)
            {
                // The full segment amount while both triggers are 1, and 0 from early expiry or
                // age 85 onward.
                vobjPrimaryTermDeathBenefitArray[j] = (((vobjSegmentAmount * vobjCOITriggerArray[j].Value) * vobjPrimaryTermEarlyExpiryCOITriggerArray[j].Value));
            }


            // Primary Unrated premium
            var vobjPrimaryTermUnratedPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10));
            vobjPrimaryTermUnratedPremium.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10)));
            // Sized with GetMinLength over the COI rate and early-expiry arrays that the loop
            // reads.
            AsHelper.Resize(ref vobjPrimaryTermUnratedPremium, AsHelper.GetMinLength(vobjPrimaryTermCOIRateArray, vobjPrimaryTermEarlyExpiryCOITriggerArray));
            for (int k = 0; k < vobjPrimaryTermUnratedPremium.Count(); k++)
            {
                // COI rate per thousand times amount, zeroed after early expiry, rounded to cents.
                // For example, rate 1.2 on 250,000 gives 300.00. The COI trigger needs no factor
                // here, because the rate itself is already 0 from age 85.
                vobjPrimaryTermUnratedPremium[k] = (AsHelper.ToDouble(AsHelper.Round(((vobjPrimaryTermCOIRateArray[k].Value * vobjSegmentAmount) * 0.001 * vobjPrimaryTermEarlyExpiryCOITriggerArray[k].Value), 2)));
            }

            var vobjPrimaryTermRatedPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10));
            vobjPrimaryTermRatedPremium.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10)));
            AsHelper.Resize(ref vobjPrimaryTermRatedPremium, AsHelper.GetMinLength(vobjPrimaryTermCOIRateArray));
            for (int l = 0; l < vobjPrimaryTermRatedPremium.Count(); l++)
            {
                // First pass stores only the extra rate, rate × (table − 1), rounded to 2 places.
                // For example, rate 1.2 with table 2 gives 1.20, and table 1 gives 0.
                vobjPrimaryTermRatedPremium[l] = (AsHelper.ToDouble(AsHelper.Round(((vobjPrimaryTermCOIRateArray[l].Value) * (vobjTableRating - BooleanTrueInteger_1)), 2)));
            }

            // Second pass re-sizes over the trigger arrays and turns the extra rate into an
            // amount. Each year is therefore rounded twice, once on the rate and once on the
            // amount.
            AsHelper.Resize(ref vobjPrimaryTermRatedPremium, AsHelper.GetMinLength(vobjCOITriggerArray, vobjPrimaryTermRatedPremium, vobjPrimaryTermEarlyExpiryCOITriggerArray));
            for (int m = 0; m < vobjPrimaryTermRatedPremium.Count(); m++)
            {
                // Extra rate × amount / 1000, zeroed by either trigger. For example, 1.20 on
                // 250,000 gives 300.00.
                vobjPrimaryTermRatedPremium[m] = (AsHelper.ToDouble(AsHelper.Round((vobjCOITriggerArray[m].Value * vobjPrimaryTermRatedPremium[m].Value * vobjSegmentAmount * 0.001 * vobjPrimaryTermEarlyExpiryCOITriggerArray[m].Value), 2)));
            }

            var vobjPrimaryTermPermFlatExtraPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10));
            vobjPrimaryTermPermFlatExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10)));
            AsHelper.Resize(ref vobjPrimaryTermPermFlatExtraPremiumArray, AsHelper.GetMinLength(vobjCOITriggerArray, vobjPrimaryTermEarlyExpiryCOITriggerArray));
            for (int n = 0; n < vobjPrimaryTermPermFlatExtraPremiumArray.Count(); n++)
            {
                // Permanent flat extra per thousand, charged in every covered year. For example,
                // 2.5 on 100,000 gives 250.00, and the result is 0 once either trigger clears.
                vobjPrimaryTermPermFlatExtraPremiumArray[n] =
                   AsHelper.ToDouble(AsHelper.Round(vobjCOITriggerArray[n].Value * vobjPermFlatExtraAmt * vobjSegmentAmount * 0.001 * vobjPrimaryTermEarlyExpiryCOITriggerArray[n].Value, 2));
            }

            //'Get Sum of all premiums in this block below and assign it to vobjMonthlyPrimaryTotalTermPremium
            AsHelper.Resize(ref vobjMonthlyPrimaryTotalTermPremium, AsHelper.GetMinLength(vobjPrimaryTermUnratedPremium, vobjPrimaryTermRatedPremium, vobjPrimaryTermPermFlatExtraPremiumArray, vobjPrimaryTermTempExtraPremiumArray));
            // Yearly total of the four components over their common length. Each addend is already
            // rounded to cents, so the sum is not rounded again.
            for (int o = 0; o < vobjMonthlyPrimaryTotalTermPremium.Count(); o++)
            {
                vobjMonthlyPrimaryTotalTermPremium[o] = (AsHelper.ToDouble(vobjPrimaryTermUnratedPremium[o].Value + vobjPrimaryTermRatedPremium[o].Value + vobjPrimaryTermPermFlatExtraPremiumArray[o].Value + vobjPrimaryTermTempExtraPremiumArray[o].Value));
            }

            var vobjMonthlyTotalTermPremium = new List<double?>(AsHelper.ToInt(YearsToIllustrate_10 * NPRNumberOfMonthsInPolicyYear_1));
            vobjMonthlyTotalTermPremium.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(YearsToIllustrate_10 * NPRNumberOfMonthsInPolicyYear_1)));
            AsHelper.Resize(ref vobjMonthlyTotalTermPremium, AsHelper.GetMinLength(vobjMonthlyPrimaryTotalTermPremium));
            for (int p = 0; p < vobjMonthlyTotalTermPremium.Count(); p++)
            {
                // Yearly total × 0.09, rounded to cents. For example, 1,300.00 gives 117.00.
                vobjMonthlyTotalTermPremium[p] = (AsHelper.ToDouble(AsHelper.Round((vobjMonthlyPrimaryTotalTermPremium[p].Value) * MonthlyPremiumFactor_0_09, 2)));
            }

            // Lives type for the segment, passed to both the NPR and the NCPI rate functions.
            var currentSegmentShortCodeSL = "SegmentLivesType_" + SegmentGUID;
            var currentSegmentShortCodeSLtemp = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentShortCodeSL));
            // Initialize lists
            var vobjNPRRateTriggerArray = new List<double?>(AsHelper.ToInt(InitialIndex_0));
            // Filled by reference inside the NPR function. It is also the array published under
            // the NPRRate keys.
            vobjNPRRateTriggerArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(InitialIndex_0)));
            // The NPR function receives the three per-mil arrays built in the loop, along with
            // issue age, COI duration, gender and tobacco basis, and writes its output into
            // vobjNPRRateTriggerArray.
            string vobjFunctionResult = Function_WLIllustrationCalcNPRRateArray.Execute(illusCtx, IllustrationEffectiveDate, SegmentRolesGUIDArray, vobjSegmentProductCode, currentSegmentShortCodeSLtemp,
                vobjIssueAge_10, vobjCOIDuration_term, vobjGender_term, vobjTobaccoPremiumBasis_term, PremiumsDataCollection, RolesDataCollection, vobjNCPIPerMilRateArray, vobjNAARPerMilRateArray, vobjNPRRateArray, ref vobjNPRRateTriggerArray);

            var vobjNPRRateTriggerArray_1 = new List<int?>(AsHelper.ToInt(InitialIndex_0));
            vobjNPRRateTriggerArray_1.AddRange(Enumerable.Repeat<int?>(AsHelper.ToInt(0), AsHelper.ToInt(InitialIndex_0)));
            // Replaces the empty placeholder with the trigger list already stored in the premiums
            // collection. The direct cast requires that entry to be a List<int?>.
            vobjNPRRateTriggerArray_1 = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "NPRRateTriggerArrayKey");

            var vobjNAARArray = new List<double?>(AsHelper.ToInt(InitialIndex_0));
            vobjNAARArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(InitialIndex_0)));
            // The NAAR function builds the yearly net amount at risk from segment amount, year
            // count, product code and both NPR arrays, and writes its output through the ref
            // argument.
            vobjFunctionResult = Function_WLIllustrationCalcNAAR.Execute(illusCtx, vobjSegmentAmount, YearsToIllustrate_10, vobjSegmentProductCode, vobjNPRRateTriggerArray, vobjNPRRateTriggerArray_1, ref vobjNAARArray);
            // Trimmed to the common length of the NAAR and trigger arrays, so the loop below can
            // index all three.
            AsHelper.Resize(ref vobjNAARArray, AsHelper.GetMinLength(vobjNAARArray, vobjCOITriggerArray, vobjPrimaryTermEarlyExpiryCOITriggerArray));
            for (int q = 0; q < vobjNAARArray.Count(); q++)
            {
                // Zeroes NAAR from early expiry or age 85 onward, the same way as the death
                // benefit.
                vobjNAARArray[q] =
                (vobjNAARArray[q].Value * vobjCOITriggerArray[q].Value * vobjPrimaryTermEarlyExpiryCOITriggerArray[q].Value);
            }

            var vobjNCPIPerMilRateArray_1 = new List<double?>(AsHelper.ToInt(InitialIndex_0));
            vobjNCPIPerMilRateArray_1.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(InitialIndex_0)));
            // The NCPI rate function fills vobjNCPIPerMilRateArray_1 by reference from the role
            // and segment data. Its output is used as the capped multiplier below and is published
            // as the NCPI rate array.
            vobjFunctionResult = Function_WLIllustrationCalcNCPIRateArray.Execute(illusCtx, SegmentRolesGUIDArray, vobjSegmentProductCode, currentSegmentShortCodeSLtemp,
                vobjCOIType_term, RolesDataCollection, PremiumsDataCollection, ref vobjNCPIPerMilRateArray_1);

            var vobjNCPIPerMilRateArray_2 = new List<double?>(AsHelper.ToInt(InitialIndex_0));
            vobjNCPIPerMilRateArray_2.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(InitialIndex_0)));
            // Sized to the temporary extra premium array. The loop copies those values, already in
            // cents, and rounds them again.
            AsHelper.Resize(ref vobjNCPIPerMilRateArray_2, AsHelper.GetMinLength(vobjPrimaryTermTempExtraPremiumArray));
            for (int r = 0; r < vobjNCPIPerMilRateArray_2.Count(); r++)
            {
                vobjNCPIPerMilRateArray_2[r] = (AsHelper.ToDouble(AsHelper.Round((vobjPrimaryTermTempExtraPremiumArray[r].Value), 2)));
            }


            var vobjNCPIAmtArray = new List<double?>(AsHelper.ToInt(InitialIndex_0));
            vobjNCPIAmtArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(InitialIndex_0)));
            // Sized with GetMinLength over all six arrays that the NCPI amount formula reads.
            AsHelper.Resize(ref vobjNCPIAmtArray, AsHelper.GetMinLength(vobjNCPIPerMilRateArray_1, vobjNAARArray, vobjPrimaryTermPermFlatExtraPremiumArray,
                 vobjNCPIPerMilRateArray_2, vobjCOITriggerArray, vobjPrimaryTermEarlyExpiryCOITriggerArray));
            for (int s = 0; s < vobjNCPIAmtArray.Count(); s++)
            {
                // The NCPI rate is capped at 1, multiplied by NAAR, then the permanent and
                // temporary extras are added, and the total is zeroed by the triggers. For
                // example, rate 1.4 (capped to 1), NAAR 200,000, perm 250 and temp 1,000 give
                // 201,250. A rate of 0.5 gives 101,250.
                vobjNCPIAmtArray[s] = ((Math.Min(AsHelper.ToDouble(1), (double)vobjNCPIPerMilRateArray_1[s].Value) * (double)vobjNAARArray[s].Value
                        + (double)vobjPrimaryTermPermFlatExtraPremiumArray[s].Value + (double)vobjNCPIPerMilRateArray_2[s].Value)
                        * (double)vobjCOITriggerArray[s].Value * (double)vobjPrimaryTermEarlyExpiryCOITriggerArray[s].Value);
            }

            var objSegmentOwnersGUIDArray_1 = new List<string>(AsHelper.ToInt(InitialIndex_0));
            objSegmentOwnersGUIDArray_1.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt(InitialIndex_0)));
            // Client GUID list for the whole illustration. An owner's position in it decides
            // whether results go to the primary or the secondary keys.
            objSegmentOwnersGUIDArray_1 = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");

            var objSegmentOwnersGUIDArray_2 = new List<string>(AsHelper.ToInt(InitialIndex_0));
            objSegmentOwnersGUIDArray_2.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt(InitialIndex_0)));
            var objSegmentOwnersGUIDArray_3 = "SegmentOwnersGUIDArray_" + SegmentGUID;
            // This segment's owner list. Only its first entry is looked up in the client list.
            objSegmentOwnersGUIDArray_2 = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, objSegmentOwnersGUIDArray_3);

            // PrimaryGroup\Primary SA & PrimaryAdditionalGroup
            var vobjSAOwnerGUID_SA_Primary = Convert.ToString(AsHelper.ItemAtIndex(objSegmentOwnersGUIDArray_2, InitialIndex_0));
            // Check for Primary/Secondery Group 
            var vobjOwnerGUIDArrayIndex_SA_Primary = AsHelper.ToInt(AsHelper.IndexOf(objSegmentOwnersGUIDArray_1, vobjSAOwnerGUID_SA_Primary));

            // First owner at client position 0 means primary keys, and position 1 means secondary
            // keys. Any other position publishes none of the segment arrays, but the death benefit
            // is still added to the running total below.
            if (vobjOwnerGUIDArrayIndex_SA_Primary == InitialIndex_0)
            {
                #region 100-SegmentShortCode
                // Base term product: the arrays are stored under the PrimaryTerm keys. A product
                // code that is neither this nor OPTIONCODE_6C stores nothing in either group.
                if (vobjSegmentProductCode == OPTIONCODE_APU)
                {
                    // Consumers read these arrays by exact key string, so renaming a key here
                    // requires matching changes wherever it is read.
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermDeathBenefitArrayKey", vobjPrimaryTermDeathBenefitArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermEarlyExpiryCOITriggerArrayKey", vobjPrimaryTermEarlyExpiryCOITriggerArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNCPIAmountArrayKey", vobjNCPIAmtArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNCPIRateArrayKey", vobjNCPIPerMilRateArray_1);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNAARArrayKey", vobjNAARArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNPRRateArrayKey", vobjNPRRateTriggerArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermCOIRateArrayKey", vobjPrimaryTermCOIRateArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermUnratedPremiumArrayKey", vobjPrimaryTermUnratedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermRatedPremiumArrayKey", vobjPrimaryTermRatedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermPermFlatExtraPremiumArrayKey", vobjPrimaryTermPermFlatExtraPremiumArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermPermTempExtraPremiumArrayKey", vobjPrimaryTermTempExtraPremiumArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey", vobjMonthlyPrimaryTotalTermPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalTermPremiumArrayKey", vobjMonthlyTotalTermPremium);
                }
                #endregion
                #region 200-SegmentShortCode
                // Additional term product: the same arrays are stored under the
                // PrimaryAdditionalTerm keys.
                if (vobjSegmentProductCode == OPTIONCODE_6C)
                {
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermDeathBenefitArrayKey", vobjPrimaryTermDeathBenefitArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey", vobjPrimaryTermEarlyExpiryCOITriggerArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNCPIAmountArrayKey", vobjNCPIAmtArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNCPIRateArrayKey", vobjNCPIPerMilRateArray_1);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNAARArrayKey", vobjNAARArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNPRRateArrayKey", vobjNPRRateTriggerArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermCOIRateArrayKey", vobjPrimaryTermCOIRateArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermUnratedPremiumArrayKey", vobjPrimaryTermUnratedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermRatedPremiumArrayKey", vobjPrimaryTermRatedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermPermFlatExtraPremiumArrayKey", vobjPrimaryTermPermFlatExtraPremiumArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermPermTempExtraPremiumArrayKey", vobjPrimaryTermTempExtraPremiumArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey", vobjMonthlyPrimaryTotalTermPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey", vobjMonthlyTotalTermPremium);

                }
                #endregion
            }


            // SecondaryGroup\ SA & SecondaryAdditionalGroup
            if (vobjOwnerGUIDArrayIndex_SA_Primary == 1) // Secondary Group -----> Which means this is not first Group = 0 
            {
                #region 300-SegmentShortCode

                // Secondary owner with the base term product: the same set of arrays is stored
                // under the Secondary term keys.
                if (vobjSegmentProductCode == OPTIONCODE_APU)
                {
                    //'Secondary 100 Segment - SA Published in secondary Group Literals (instead of 100 segment published in first group)
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondayTermDeathBenefitArrayKey", vobjPrimaryTermDeathBenefitArray);
                    // Each key in this group mirrors a primary key, but with its own spelling, and
                    // readers must use these exact strings.
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermEarlyExpiryCOITriggerArrayKey", vobjPrimaryTermEarlyExpiryCOITriggerArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNCPIAmountArrayKey", vobjNCPIAmtArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNCPIRateArrayKey", vobjNCPIPerMilRateArray_1);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNAARArrayKey", vobjNAARArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNPRRateArrayKey", vobjNPRRateTriggerArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermCOIRateArrayKey", vobjPrimaryTermCOIRateArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermUnratedPremiumArrayKey", vobjPrimaryTermUnratedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermRatedPremiumArrayKey", vobjPrimaryTermRatedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermPermFlatExtraPremiumArrayKey", vobjPrimaryTermPermFlatExtraPremiumArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermPermTempExtraPremiumArrayKey", vobjPrimaryTermTempExtraPremiumArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey", vobjMonthlyPrimaryTotalTermPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalTermPremiumArrayKey", vobjMonthlyTotalTermPremium);

                }
                #endregion

                #region 400-SegmentShortCode
                if (vobjSegmentProductCode == OPTIONCODE_6C)
                {
                    //'Secondary 200 Segment - SA Published in secondary Group Literals (instead of 200 segment published in first group)
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondayAdditionalTermDeathBenefitArrayKey", vobjPrimaryTermDeathBenefitArray);
                    // Secondary owner with the additional term product: the arrays are stored
                    // under the SecondaryAdditional keys.
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey", vobjPrimaryTermEarlyExpiryCOITriggerArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNCPIAmountArrayKey", vobjNCPIAmtArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNCPIRateArrayKey", vobjNCPIPerMilRateArray_1);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNAARArrayKey", vobjNAARArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNPRRateArrayKey", vobjNPRRateTriggerArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermCOIRateArrayKey", vobjPrimaryTermCOIRateArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermUnratedPremiumArrayKey", vobjPrimaryTermUnratedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermRatedPremiumArrayKey", vobjPrimaryTermRatedPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermPermFlatExtraPremiumArrayKey", vobjPrimaryTermPermFlatExtraPremiumArray);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermPermTempExtraPremiumArrayKey", vobjPrimaryTermTempExtraPremiumArray);

                    AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey", vobjMonthlyPrimaryTotalTermPremium);
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryAdditionalTotalTermPremiumArrayKey", vobjMonthlyTotalTermPremium);
                }
                #endregion
            }

            //'-----------------------------------------------------
            //' Calculate the total of all benefits 
            //'-----------------------------------------------------
            var vobjTotalDeathBenefitArray = new List<double?>(AsHelper.ToInt(InitialIndex_0));
            vobjTotalDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(AsHelper.ToDouble(0), AsHelper.ToInt(InitialIndex_0)));
            // Running total shared across segment calls. It must already be stored as a
            // List<double?>, or the cast fails.
            vobjTotalDeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalDeathBenefitArrayKey");
            // Sized to the shorter of the running total and this segment's death benefit, so the
            // total can shrink to this segment's length.
            AsHelper.Resize(ref vobjTotalDeathBenefitArray, AsHelper.GetMinLength(vobjTotalDeathBenefitArray, vobjPrimaryTermDeathBenefitArray));
            for (int t = 0; t < vobjTotalDeathBenefitArray.Count(); t++)
            {
                // Adds year by year. For example, a stored 300,000 plus this segment's 250,000
                // gives 550,000 for that year.
                vobjTotalDeathBenefitArray[t] = (AsHelper.ToDouble(vobjTotalDeathBenefitArray[t].Value + vobjPrimaryTermDeathBenefitArray[t].Value));
            }
            // Written back under the same key. Every call adds its benefit once, so running the
            // function again for the same segment counts that benefit twice.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalDeathBenefitArrayKey", vobjTotalDeathBenefitArray);

            // Returns the same dictionary the caller passed in, now holding the published arrays
            // and the updated total.
            return PremiumsDataCollection;
        }
    }
}
