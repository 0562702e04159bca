/*
 * Turns the policy's segments and roles into keyed dictionary entries, then builds per-year
 * trigger, age, death-benefit and fee lists and seeds zero-filled premium, commission and QC
 * lists. Execute walks the segments that carry the policy's GUID. For each one it writes segment
 * and role values into SegmentsDataCollection and RolesDataCollection and calls the CII helper
 * functions for effective gender, issue age, tobacco basis and rating factor. The post-loop steps
 * read base and rider values back out of SegmentsDataCollection, so they depend on the loop having
 * run first. The dictionaries are changed in place, and the input dictionary returned is the one
 * handed back by Function_CIIIllustrationGetIllusTxnData.
 */
using FendeVan.Engine.Library;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>
    /// Holds no state of its own except the shared AsHelper field; every working value lives in
    /// locals of Execute or in the dictionaries the caller passes in.
    /// </summary>
    public static class Function_CIIIllustrationGetIllustrationInputData
    {
        /// <summary>
        /// Fills SegmentsDataCollection, RolesDataCollection and PremiumsDataCollection and returns
        /// the illustration input dictionary. illusCtx must supply a Policy whose Segments and
        /// Roles can be enumerated. IllustrationInputDataCollection is read for
        /// IllustrationEffectiveDateKey before the loop, and its replacement is read for
        /// SolveTypeKey, PremiumFrequencyKey and PolicyFeeKey after it. Both
        /// IllustrationInputDataCollection and PremiumsDataCollection can be reassigned partway
        /// through. Writes made after such a reassignment land in the new dictionary, not in the
        /// object the caller passed.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection)
        {
            // Every local is declared and defaulted here, before any logic runs. Scratch values
            // such as minimum_cov_amount or COIDurationFromMap are set only inside certain
            // branches of the segment loop. A value written for an earlier segment therefore stays
            // in place when a later pass does not reach that branch.
            double MaximumCoverageAmount = 0;
            int PolicyYearIteration = 0;
            double PolicyYearIteration_1 = 0;
            double Zero = 0;
            int Zero_0 = 0;
            int MissingValue_1 = 0;
            double MissingValue_2 = 0;
            string CheckedIndicator = string.Empty;
            string UncheckedIndicator = string.Empty;
            bool True_1 = false;
            bool False_1 = false;
            string Base = string.Empty;
            string DefaultValue = string.Empty;
            int POLICY_IS_ADULTTrue = 0;
            int POLICY_IS_ADULTFalse = 0;
            string NOT_APPLICABLE = string.Empty;
            double PI = 0;
            int DecimalCount = 0;
            string ClientIdTypeValue = string.Empty;
            string LivesTypeValue = string.Empty;
            string SinglePremiumValue = string.Empty;
            string CommonMaturities = string.Empty;
            string CommonLifeExpectancy = string.Empty;
            string PremiumPayingDurationValue = string.Empty;
            string PremiumFrequencySingleValue = string.Empty;
            string PremiumFrequencyAnnualValue = string.Empty;
            string PremiumFrequencyMonthlyValue = string.Empty;
            string SolveTypeTargetBased = string.Empty;
            string SolveTypeBackend = string.Empty;
            string SolveTypeAmount = string.Empty;
            string BandNone = string.Empty;
            int LT10ToLM75Limit = 0;
            int LT75ToLM25Limit = 0;
            int LT80ToLM20Limit = 0;
            int LT75ToLM20Limit = 0;
            int LT60ToLM15Limit = 0;
            int LT65ToLM10Limit = 0;
            int CoLaMaxLimit = 0;
            int Ind75MaxLimit = 0;
            int InflationMaxLimit = 0;
            int InflationMinLimit = 0;
            double MinimumInflation = 0;
            double LEBufferYears = 0;
            string MinimumCurrencyValue = string.Empty;
            string MinimumNumberValue = string.Empty;
            string MinimumDateValue = string.Empty;
            string BloombergMinimumValue = string.Empty;
            string BloombergMaximumValue = string.Empty;
            string BloombergIntervalValue = string.Empty;
            string BloombergPrecisionValue = string.Empty;
            string BloombergDormantPrecisionValue = string.Empty;
            string TableRatingNone = string.Empty;
            string TableRating1 = string.Empty;
            string TableRating2 = string.Empty;
            string PremiumTableTermRating = string.Empty;
            string PremiumTableAdditionalWLOptionRating = string.Empty;
            string R_PremiumTableAdditionalWLOptionRating = string.Empty;
            string TableRating4 = string.Empty;
            string BaseProductCode = string.Empty;
            double MinSumEnsuredForMedicalUW = 0;
            double MaxSumEnsuredForTipUW_Base = 0;
            double MaxSumEnsuredForTipUW_ROPD = 0;
            double MaxSumEnsuredForTipUW_ROPC = 0;
            double MaxSumEnsuredForTipUW_LTCCO = 0;
            double MaxSumEnsuredForTipUW_CC = 0;
            double MaxSumEnsuredForTipUWProposalLimit_Base = 0;
            double MaxSumEnsuredForTipUWProposalLimit_ROPD = 0;
            int MEDICAL_UW_MIN_AGE = 0;
            int MAX_COLA_YEARS = 0;
            string UWTypeC = string.Empty;
            string UWTypeB2 = string.Empty;
            string UWTypeO = string.Empty;
            string UWTypeQ = string.Empty;
            string UWTypeR = string.Empty;
            string ROLE_INSURED = string.Empty;
            string ROLE_OWNER = string.Empty;
            string ROLE_PAYER = string.Empty;
            string SolveTypeStandard = string.Empty;
            string SolveTypeQCSegment = string.Empty;
            string xTERM10_LIFPAY = string.Empty;
            string xTERM75_LIFPAY = string.Empty;
            string xTERM100_LIFPAY = string.Empty;
            string TERM75_LIMPAY15 = string.Empty;
            string TERM100_LIMPAY10 = string.Empty;
            string xTERM100_LIMPAY15 = string.Empty;
            double CustomVersionMinAirGap = 0;
            double SAPlusMinAirGap = 0;
            string Column_O = string.Empty;
            string Column_P = string.Empty;
            string Column_Q = string.Empty;
            string Column_R = string.Empty;
            string Column_S = string.Empty;
            int Column_Zero = 0;
            int Option_Yes = 0;
            // Starts at DateTime.MinValue wrapped in a nullable and is replaced at the first step
            // from IllustrationEffectiveDateKey. Its only consumer is the effective issue age
            // calculation inside the segment loop.
            System.Nullable<System.DateTime> current_date_time = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            string policyGUIDString = string.Empty;
            List<string> segments_guid_array_data = new List<string>();
            List<string> clients_guid_array_data = new List<string>();
            int propertyCount = 0;
            int Rop40Count = 0;
            int LTCCOCount = 0;
            int TDBCount = 0;
            int OWBCount = 0;
            object segment_data = null;
            string segment_policy_guid_string = string.Empty;
            string segment_guid_string = string.Empty;
            string segment_product_code_key = string.Empty;
            string segment_product_code_collection_key = string.Empty;
            System.Nullable<System.DateTime> segment_issue_date_value = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            string segment_issue_date_collection_key = string.Empty;
            string segment_lives_type_key = string.Empty;
            string segment_lives_type_collection_key = string.Empty;
            string segment_short_name_key = string.Empty;
            string segment_short_name_collection_key = string.Empty;
            Dictionary<string, object> productMapRecord = new Dictionary<string, object>();
            double segment_amount_key = 0;
            string segment_amount_collection_key = string.Empty;
            System.Nullable<System.DateTime> segment_expiry_date_key = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            string segment_expiry_date_collection_key = string.Empty;
            List<string> owners_array = new List<string>();
            List<string> roles_array = new List<string>();
            object role_data = null;
            string role_policy_guid_string = string.Empty;
            string role_guid_string = string.Empty;
            string role_code_key = string.Empty;
            string role_client_guid_key = string.Empty;
            string role_client_guid_collection_key = string.Empty;
            System.Nullable<System.DateTime> issue_date_key = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            string issue_date_collection_key = string.Empty;
            int issue_age_key = 0;
            string issue_age_collection_key = string.Empty;
            string gender_key = string.Empty;
            string gender_collection_key = string.Empty;
            string tobacco_premium_basis_key = string.Empty;
            string tobacco_premium_basis_collection_key = string.Empty;
            string under_writing_class_key = string.Empty;
            string under_writing_class_collection_key = string.Empty;
            double perm_table_rating_key = 0;
            string perm_table_rating_collection_key = string.Empty;
            int key_exist_index = 0;
            string segment_owners_array_collection_key = string.Empty;
            string segment_roles_array_collection_key = string.Empty;
            string effective_Gender_value = string.Empty;
            string effective_Gender_array_collection_key = string.Empty;
            int effective_issue_age_value = 0;
            string effective_issue_age_collection_key = string.Empty;
            string effective_tobacco_premium_basis_value = string.Empty;
            string effective_tobacco_premium_basis_collection_key = string.Empty;
            double effective_rating_factor_value = 0;
            string effective_rating_factor_collection_key = string.Empty;
            int MaxCOIYears = 0;
            string termLifePayFromMap = string.Empty;
            string ltccoCappedAmountFromMap = string.Empty;
            string ownerWaiverType_Map = string.Empty;
            double minimum_cov_amount = 0;
            double maximum_cov_amount = 0;
            int COIDurationFromMap = 0;
            string COITypeFromMap = string.Empty;
            int ROPCDurationFromMap = 0;
            string BaseTypeFromMap = string.Empty;
            int youngestIssueAge = 0;
            int shortestCOIDuration = 0;
            int MaturityAge_LTCCO = 0;
            // Stays 0 unless some segment's product code equals BaseProductCode. It sets the
            // length of almost every per-year list built after the loop, so a policy with no base
            // segment ends up with empty per-year lists.
            int COI_Trigge_Years = 0;
            int currentCOITriggerYear = 0;
            int currentCOITriggerYear_1 = 0;
            // Per-year trigger lists, one entry per illustrated year. The base list also gates the
            // policy fee lists and the OWB_D list further down.
            List<int?> BaseCOITriggerArray = new List<int?>();
            List<int?> LTCCOCOITriggerArray = new List<int?>();
            List<int?> TDBCOITriggerArray = new List<int?>();
            List<int?> OWB_DI_COITriggerArray = new List<int?>();
            List<int?> OWB_D_COITriggerArray = new List<int?>();
            int policyYearIteration_2 = 0;
            int currentCOIAge = 0;
            int currentCOITAFD = 0;
            int OWB_PDBO_Current_Age = 0;
            int MaturityAge_DI = 0;
            int MaturityAge_D = 0;
            double amount_base = 0;
            int policyYearIterationBase1 = 0;
            List<int?> policy_year_array = new List<int?>();
            List<int?> policy_age_array = new List<int?>();
            List<double?> DeathBenefitArray = new List<double?>();
            List<string> BaseSegmentQCArray = new List<string>();
            List<int?> ROPCTriggerQCArray = new List<int?>();
            string solve_type_string = string.Empty;
            string premiumType = string.Empty;
            double policy_fee_key = 0;
            List<double?> policyFeeArray = new List<double?>();
            double monthlyPolicyFee = 0;
            List<double?> monthlyPolicyFeeArray = new List<double?>();
            List<double?> BaseCOIRateArray = new List<double?>();
            List<double?> BaseUnratedPremiumArray = new List<double?>();
            List<double?> BaseCOIRatedArray = new List<double?>();
            List<double?> BaseRatedPremiumArray = new List<double?>();
            List<double?> BasePremiumArray = new List<double?>();
            int BASE_CII_MATURITY_AGE = 0;
            List<double?> ROPDCOIRateArray = new List<double?>();
            List<double?> ROPDPremiumArray = new List<double?>();
            List<double?> ROPCCOIRateArray = new List<double?>();
            List<double?> ROPCPremiumArray = new List<double?>();
            List<double?> LTCCOCOIRateArray = new List<double?>();
            List<double?> LTCCOPremiumArray = new List<double?>();
            List<double?> TDBCOIRateArray = new List<double?>();
            List<double?> TDBPremiumArray = new List<double?>();
            List<double?> OWB_D_COIRateArray = new List<double?>();
            List<double?> OWB_DI_COIRateArray = new List<double?>();
            List<double?> OWBCOIRateArray = new List<double?>();
            List<double?> OWBPremiumArray = new List<double?>();
            List<double?> MonthlyBaseUnratedPremiumArray = new List<double?>();
            List<double?> MonthlyBaseRatedPremiumArray = new List<double?>();
            List<double?> MonthlyBasePremiumArray = new List<double?>();
            List<double?> MonthlyROPDPremiumArray = new List<double?>();
            List<double?> MonthlyROPCPremiumArray = new List<double?>();
            List<double?> MonthlyLTCCOPremiumArray = new List<double?>();
            List<double?> MonthlyTDBPremiumArray = new List<double?>();
            List<double?> MonthlyOWBPremiumArray = new List<double?>();
            List<double?> TotalPremiumArray = new List<double?>();
            List<double?> MonthlyTotalPremiumArray = new List<double?>();
            List<double?> FullYearBaseUnratedPremiumArray = new List<double?>();
            List<double?> FullYearBaseRatedPremiumArray = new List<double?>();
            List<double?> FullYearBasePremiumArray = new List<double?>();
            List<double?> FullYearPolicyFeeArray = new List<double?>();
            List<double?> FullYearROPDPremiumArray = new List<double?>();
            List<double?> FullYearROPCPremiumArray = new List<double?>();
            List<double?> FullYearLTCCOPremiumArray = new List<double?>();
            List<double?> FullYearTDBPremiumArray = new List<double?>();
            List<double?> FullYearOWBPremiumArray = new List<double?>();
            List<double?> FullYearTotalPremiumArray = new List<double?>();
            List<double?> ROPDAmountArray = new List<double?>();
            List<double?> ROPCAmountArray = new List<double?>();
            List<double?> IRRROPCArray = new List<double?>();
            List<double?> OtherOptionalBenefitsArray = new List<double?>();
            List<double?> MonthlyOtherOptionalBenefitsArray = new List<double?>();
            List<double?> TotalBaseCOMMArray = new List<double?>();
            List<double?> TotalCOMMArray = new List<double?>();
            List<double?> TotalBenefitCOMMArray = new List<double?>();
            List<double?> TotalCOMMNoOverrideArray = new List<double?>();
            int CrossOverYear = 0;
            int isAdult = 0;
            int ExecutingTrialSolve = 0;
            List<string> ValidationMessageIDArray = new List<string>();
            List<double?> QCMonthlyTotalPremiumArray = new List<double?>();
            List<double?> QCYearlyTotalPremiumArray = new List<double?>();
            List<double?> QCMonthlyROPCPremiumArray = new List<double?>();
            List<double?> QCYearlyROPCPremiumArray = new List<double?>();
            List<double?> QC1_TotalPremiumArray = new List<double?>();
            List<double?> QC2_TotalPremiumArray = new List<double?>();
            List<double?> QC3_TotalPremiumArray = new List<double?>();
            List<double?> QC1_ROPCPremiumArray = new List<double?>();
            List<double?> QC2_ROPCPremiumArray = new List<double?>();
            List<double?> QC3_ROPCPremiumArray = new List<double?>();
            List<string> ValidationMessageReportIDArray = new List<string>();
            // Fixed values used throughout. PolicyYearIteration (1) serves as the on value of
            // every rider flag, as the trigger value tested in the TDB age pass, and as the offset
            // that makes policy years start at 1. Zero and Zero_0 are the fill values for the
            // seeded lists. MissingValue_1 (-1) marks the first payout key as not yet known.
            MaximumCoverageAmount = AsHelper.ToDouble(999999999999L);
            PolicyYearIteration = AsHelper.ToInt(1);
            PolicyYearIteration_1 = AsHelper.ToDouble(1);
            Zero = AsHelper.ToDouble(0);
            Zero_0 = AsHelper.ToInt(0);
            MissingValue_1 = AsHelper.ToInt(-1);
            MissingValue_2 = AsHelper.ToDouble(-1);
            CheckedIndicator = System.Convert.ToString("CHECKED");
            UncheckedIndicator = System.Convert.ToString("UNCHECKED");
            True_1 = AsHelper.ToBool(true);
            False_1 = AsHelper.ToBool(false);
            // Base ("01") is compared against each role's RoleCode. Roles with this code are
            // collected as owners, and all other roles are recorded in full under their RoleGUID.
            Base = System.Convert.ToString("01");
            DefaultValue = System.Convert.ToString("00");
            POLICY_IS_ADULTTrue = AsHelper.ToInt(1);
            POLICY_IS_ADULTFalse = AsHelper.ToInt(0);
            NOT_APPLICABLE = System.Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            DecimalCount = AsHelper.ToInt(2);
            ClientIdTypeValue = System.Convert.ToString("01");
            LivesTypeValue = System.Convert.ToString("03");
            SinglePremiumValue = System.Convert.ToString("01");
            CommonMaturities = System.Convert.ToString("12");
            CommonLifeExpectancy = System.Convert.ToString("99");
            PremiumPayingDurationValue = System.Convert.ToString("01");
            PremiumFrequencySingleValue = System.Convert.ToString("02");
            PremiumFrequencyAnnualValue = System.Convert.ToString("03");
            PremiumFrequencyMonthlyValue = System.Convert.ToString("01");
            SolveTypeTargetBased = System.Convert.ToString("03");
            SolveTypeBackend = System.Convert.ToString("02");
            SolveTypeAmount = System.Convert.ToString("04");
            BandNone = System.Convert.ToString("00");
            // How these limits are used below: LT10ToLM75Limit (100) goes to
            // CalcYearsToIllustrate. LT75ToLM25Limit (65), LT80ToLM20Limit (60), LT75ToLM20Limit
            // (60) and LT60ToLM15Limit (70) each have an issue age subtracted from them to give
            // the trigger horizons for the LTCCO, TDB, OWB_DI and OWB_D lists.
            LT10ToLM75Limit = AsHelper.ToInt(100);
            LT75ToLM25Limit = AsHelper.ToInt(65);
            LT80ToLM20Limit = AsHelper.ToInt(60);
            LT75ToLM20Limit = AsHelper.ToInt(60);
            LT60ToLM15Limit = AsHelper.ToInt(70);
            LT65ToLM10Limit = AsHelper.ToInt(70);
            CoLaMaxLimit = AsHelper.ToInt(25);
            Ind75MaxLimit = AsHelper.ToInt(17);
            // InflationMaxLimit (18) is the age threshold used twice below: once to switch off TDB
            // triggers for years before the insured reaches it, and once to set the
            // POLICY_IS_ADULT flag.
            InflationMaxLimit = AsHelper.ToInt(18);
            InflationMinLimit = AsHelper.ToInt(16);
            // MinimumInflation (0.09) is the factor that turns the policy fee into the monthly
            // fee. For example, a fee of 120 gives 120 × 0.09 = 10.8.
            MinimumInflation = AsHelper.ToDouble(0.09);
            LEBufferYears = AsHelper.ToDouble(12);
            MinimumCurrencyValue = System.Convert.ToString("37");
            MinimumNumberValue = System.Convert.ToString("01");
            MinimumDateValue = System.Convert.ToString("35");
            BloombergMinimumValue = System.Convert.ToString("20");
            BloombergMaximumValue = System.Convert.ToString("07");
            BloombergIntervalValue = System.Convert.ToString("00");
            BloombergPrecisionValue = System.Convert.ToString("01");
            BloombergDormantPrecisionValue = System.Convert.ToString("02");
            TableRatingNone = System.Convert.ToString("00");
            TableRating1 = System.Convert.ToString("01");
            TableRating2 = System.Convert.ToString("02");
            PremiumTableTermRating = System.Convert.ToString("01");
            PremiumTableAdditionalWLOptionRating = System.Convert.ToString("02");
            R_PremiumTableAdditionalWLOptionRating = System.Convert.ToString("03");
            TableRating4 = System.Convert.ToString("04");
            // BaseProductCode ("04") picks out the base segment. Only that segment sets
            // COI_Trigge_Years, the coverage limits and the Base* keys.
            BaseProductCode = System.Convert.ToString("04");
            MinSumEnsuredForMedicalUW = AsHelper.ToDouble(50000);
            MaxSumEnsuredForTipUW_Base = AsHelper.ToDouble(50000);
            MaxSumEnsuredForTipUW_ROPD = AsHelper.ToDouble(50000);
            MaxSumEnsuredForTipUW_ROPC = AsHelper.ToDouble(100000);
            MaxSumEnsuredForTipUW_LTCCO = AsHelper.ToDouble(250000);
            MaxSumEnsuredForTipUW_CC = AsHelper.ToDouble(500000);
            MaxSumEnsuredForTipUWProposalLimit_Base = AsHelper.ToDouble(50000);
            MaxSumEnsuredForTipUWProposalLimit_ROPD = AsHelper.ToDouble(100000);
            MEDICAL_UW_MIN_AGE = AsHelper.ToInt(6);
            MAX_COLA_YEARS = AsHelper.ToInt(4);
            // These codes are compared with each segment's ProductCode to choose the rider branch.
            // UWTypeO sets the ROPD flag, UWTypeQ the ROPC flag, UWTypeR the LTCCO flag, UWTypeC
            // the TDB flag and UWTypeB2 the OWB flag.
            UWTypeC = System.Convert.ToString("76");
            UWTypeB2 = System.Convert.ToString("77");
            UWTypeO = System.Convert.ToString("71");
            UWTypeQ = System.Convert.ToString("69");
            UWTypeR = System.Convert.ToString("72");
            ROLE_INSURED = System.Convert.ToString("01");
            ROLE_OWNER = System.Convert.ToString("02");
            ROLE_PAYER = System.Convert.ToString("03");
            SolveTypeStandard = System.Convert.ToString("01");
            SolveTypeQCSegment = System.Convert.ToString("02");
            xTERM10_LIFPAY = System.Convert.ToString("SLF_CII_T10_LIFEPAY");
            xTERM75_LIFPAY = System.Convert.ToString("SLF_CII_T75_LIFEPAY");
            xTERM100_LIFPAY = System.Convert.ToString("SLF_CII_T100_LIFEPAY");
            TERM75_LIMPAY15 = System.Convert.ToString("SLF_CII_T75_LIMPAY15");
            TERM100_LIMPAY10 = System.Convert.ToString("SLF_CII_T100_LIMPAY10");
            xTERM100_LIMPAY15 = System.Convert.ToString("SLF_CII_T100_LIMPAY15");
            CustomVersionMinAirGap = AsHelper.ToDouble(-3);
            SAPlusMinAirGap = AsHelper.ToDouble(-2);
            // Column_O ("01") is passed as the last argument of Function_CalculateAge when role
            // issue ages are computed.
            Column_O = System.Convert.ToString("01");
            Column_P = System.Convert.ToString("02");
            Column_Q = System.Convert.ToString("03");
            Column_R = System.Convert.ToString("04");
            Column_S = System.Convert.ToString("05");
            Column_Zero = AsHelper.ToInt(0);
            Option_Yes = AsHelper.ToInt(11);
            // The effective date comes from the incoming input dictionary, which is read before
            // that dictionary is replaced later in the method.
            current_date_time = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            // An IPolicyTool is resolved from the Ninject kernel on each call and used to read the
            // policy's PolicyGUID as a string. Segments whose PolicyGUID string differs from this
            // value are skipped entirely.
            policyGUIDString = System.Convert.ToString(Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            // Both lists are created with capacity 0, and Enumerable.Repeat with count 0 adds
            // nothing, so each call starts with empty segment and client GUID lists.
            segments_guid_array_data = new List<string>(AsHelper.ToInt(0));
            segments_guid_array_data.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            clients_guid_array_data = new List<string>(AsHelper.ToInt(0));
            clients_guid_array_data.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            // The five rider flags start at 0. A matching segment sets its flag to
            // PolicyYearIteration (1). The value is 1 whether one or several segments of that
            // product code exist, so these are presence flags rather than tallies.
            propertyCount = Zero_0;
            Rop40Count = Zero_0;
            LTCCOCount = Zero_0;
            TDBCount = Zero_0;
            OWBCount = Zero_0;
            // Segments are processed in the order the policy enumerates them. That order matters
            // only where several segments write the same fixed key, in which case the last one
            // wins.
            foreach (var segment_data_loopCounter in illusCtx.Policy.Segments)
            {
                segment_data = segment_data_loopCounter;
                segment_policy_guid_string = System.Convert.ToString(AsHelper.GetProperty(segment_data, "PolicyGUID"));
                // Ordinary string equality: a segment whose PolicyGUID converts to a different
                // string, including a different case, is left out of every dictionary and list.
                if ((segment_policy_guid_string == policyGUIDString))
                {
                    // The segment GUID is the suffix of every per-segment key, e.g.
                    // "SegmentAmount_" followed by the GUID. Two segments with the same GUID would
                    // therefore overwrite each other's entries.
                    segment_guid_string = System.Convert.ToString(AsHelper.GetProperty(segment_data, "SegmentGUID"));
                    AsHelper.AppendTo(ref segments_guid_array_data, segment_guid_string);
                    segment_product_code_key = System.Convert.ToString(AsHelper.GetProperty(segment_data, "ProductCode"));
                    segment_product_code_collection_key = "SegmentProductCode_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_product_code_collection_key, segment_product_code_key);
                    // The issue date is kept in segment_issue_date_value as well as stored,
                    // because Function_CalculateAge uses it for every role of this segment.
                    segment_issue_date_value = AsHelper.ConvertToDateTime(AsHelper.GetProperty(segment_data, "SegmentIssueDate"));
                    segment_issue_date_collection_key = "SegmentIssueDate_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_issue_date_collection_key, segment_issue_date_value);
                    segment_lives_type_key = System.Convert.ToString(AsHelper.GetProperty(segment_data, "LivesType"));
                    segment_lives_type_collection_key = "SegmentLivesType_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_lives_type_collection_key, segment_lives_type_key);
                    segment_short_name_key = System.Convert.ToString(AsHelper.GetProperty(segment_data, "SegmentShortName"));
                    segment_short_name_collection_key = "SegmentShortName_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_short_name_collection_key, segment_short_name_key);
                    // The rules record is looked up by the segment's short name. Its
                    // RateDescriptionFromMap, LTCCO_CAPPED_AMOUNTFromMap, OwnerWaiverTypeFromMap
                    // and maturity-age entries are read after the role loop, and the base and ROPC
                    // branches read further entries from it.
                    productMapRecord = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx, segment_short_name_key);
                    segment_amount_key = AsHelper.ToDouble(AsHelper.GetProperty(segment_data, "SegmentAmount"));
                    segment_amount_collection_key = "SegmentAmount_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_amount_collection_key, segment_amount_key);
                    segment_expiry_date_key = AsHelper.ConvertToDateTime(AsHelper.GetProperty(segment_data, "SegmentExpiryDate"));
                    segment_expiry_date_collection_key = "SegmentExpiryDate_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_expiry_date_collection_key, segment_expiry_date_key);
                    // Owner and role lists are rebuilt for each segment. Repeating "''" zero times
                    // adds nothing, so both lists start empty and hold only this segment's roles.
                    owners_array = new List<string>(AsHelper.ToInt(0));
                    owners_array.AddRange(Enumerable.Repeat<string>(System.Convert.ToString("''"), AsHelper.ToInt(0)));
                    roles_array = new List<string>(AsHelper.ToInt(0));
                    roles_array.AddRange(Enumerable.Repeat<string>(System.Convert.ToString("''"), AsHelper.ToInt(0)));
					// Every policy role is visited for every matching segment, so the work grows
					// with segments times roles. Roles not tied to the current segment are
					// filtered out by the two checks that follow.
					foreach (var role_data_dcl_loopCounter in illusCtx.Policy.Roles)
					{
						// The condition input carries only the current SegmentGUID. When the
						// resolved IConditionHelper reports the condition as false for this role,
						// the role is skipped before any of its values are read.
						var inputData = new System.Collections.Generic.Dictionary<string, object>()
						{
							{"SegmentGUID", segment_guid_string}
						};
						if (Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IConditionHelper> (FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).ConditionIsFalse(inputData, role_data_dcl_loopCounter)) continue;
						role_data = role_data_dcl_loopCounter;
						// The role's SegmentGUID is compared with the current segment's GUID. Only
						// roles attached to this segment contribute owners, role data or client
						// GUIDs.
						role_policy_guid_string = System.Convert.ToString(AsHelper.GetProperty(role_data, "SegmentGUID"));
						if ((role_policy_guid_string == segment_guid_string))
						{
							role_guid_string = System.Convert.ToString(AsHelper.GetProperty(role_data, "RoleGUID"));
							role_code_key = System.Convert.ToString(AsHelper.GetProperty(role_data, "RoleCode"));
							role_client_guid_key = System.Convert.ToString(AsHelper.GetProperty(role_data, "ClientGUID"));
							// The two tests are complementary, so exactly one runs. A role coded
							// Base adds only its ClientGUID to owners_array. Any other code
							// records the full role data and adds the RoleGUID to roles_array.
							if ((role_code_key == Base))
							{
								AsHelper.AppendTo(ref owners_array, role_client_guid_key);
							}
							if ((role_code_key != Base))
							{
								// Role entries are keyed by RoleGUID rather than by segment. The
								// effective-value helpers can find them through roles_array
								// together with RolesDataCollection.
								role_client_guid_collection_key = "RoleClientGUID_" + role_guid_string + "";
								AsHelper.CollectionSetValue(RolesDataCollection, role_client_guid_collection_key, role_client_guid_key);
								AsHelper.AppendTo(ref roles_array, role_guid_string);
								issue_date_key = AsHelper.ConvertToDateTime(AsHelper.GetProperty(role_data, "DateOfBirth"));
								issue_date_collection_key = "DateOfBirth_" + role_guid_string + "";
								AsHelper.CollectionSetValue(RolesDataCollection, issue_date_collection_key, issue_date_key);
								// Issue age is measured from the role's DateOfBirth to the
								// segment's issue date, not to the illustration effective date
								// read at the start.
								issue_age_key = Function_CalculateAge.Execute(illusCtx, issue_date_key, segment_issue_date_value, Column_O);
								issue_age_collection_key = "RoleIssueAge_" + role_guid_string + "";
								AsHelper.CollectionSetValue(RolesDataCollection, issue_age_collection_key, issue_age_key);
								gender_key = System.Convert.ToString(AsHelper.GetProperty(role_data, "Gender"));
								gender_collection_key = "RoleGender_" + role_guid_string + "";
								AsHelper.CollectionSetValue(RolesDataCollection, gender_collection_key, gender_key);
								tobacco_premium_basis_key = System.Convert.ToString(AsHelper.GetProperty(role_data, "TobaccoPremiumBasis"));
								tobacco_premium_basis_collection_key = "RoleTobaccoPremiumBasis_" + role_guid_string + "";
								AsHelper.CollectionSetValue(RolesDataCollection, tobacco_premium_basis_collection_key, tobacco_premium_basis_key);
								under_writing_class_key = System.Convert.ToString(AsHelper.GetProperty(role_data, "UnderwritingClass"));
								under_writing_class_collection_key = "RoleUnderwritingClass_" + role_guid_string + "";
								AsHelper.CollectionSetValue(RolesDataCollection, under_writing_class_collection_key, under_writing_class_key);
								// PermTableRating is converted to double here, and is stored as
								// that double under RolePermTableRating_ plus the RoleGUID.
								perm_table_rating_key = AsHelper.ToDouble(AsHelper.GetProperty(role_data, "PermTableRating"));
								perm_table_rating_collection_key = "RolePermTableRating_" + role_guid_string + "";
								AsHelper.CollectionSetValue(RolesDataCollection, perm_table_rating_collection_key, perm_table_rating_key);
							}
							// Every role that passes the segment check, owners included, offers
							// its ClientGUID. The GUID is appended only when the Exists result
							// converted to int equals 0, so repeated clients across roles and
							// segments are added once.
							key_exist_index = AsHelper.ToInt(AsHelper.Exists<string>(clients_guid_array_data, role_client_guid_key));
							if ((key_exist_index == Zero_0))
							{
								AsHelper.AppendTo(ref clients_guid_array_data, role_client_guid_key);
							}
						}
					}
                    // Both GUID lists are written again after each matching segment. The write
                    // after the last matching segment carries the complete lists.
                    AsHelper.CollectionSetValue(SegmentsDataCollection, "SegmentsGUIDArrayKey", segments_guid_array_data);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, "ClientsGUIDArrayKey", clients_guid_array_data);
                    segment_owners_array_collection_key = "SegmentOwnersGUIDArray_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_owners_array_collection_key, owners_array);
                    segment_roles_array_collection_key = "SegmentRolesGUIDArray_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, segment_roles_array_collection_key, roles_array);
                    // The four effective values are computed only from the non-Base roles
                    // collected in roles_array, whose entries were just written to
                    // RolesDataCollection. A segment with no such roles passes an empty list to
                    // each helper.
                    effective_Gender_value = Function_CIIIllustrationCalcEffGender.Execute(illusCtx, roles_array, RolesDataCollection);
                    effective_Gender_array_collection_key = "EffGender_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, effective_Gender_array_collection_key, effective_Gender_value);
                    effective_issue_age_value = Function_CIIIllustrationCalcEffIssueAge.Execute(illusCtx, roles_array, RolesDataCollection, current_date_time);
                    effective_issue_age_collection_key = "EffIssueAge_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, effective_issue_age_collection_key, effective_issue_age_value);
                    effective_tobacco_premium_basis_value = Function_CIIIllustrationCalcEffTobacco.Execute(illusCtx, roles_array, RolesDataCollection);
                    effective_tobacco_premium_basis_collection_key = "EffTobaccoPremiumBasis_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, effective_tobacco_premium_basis_collection_key, effective_tobacco_premium_basis_value);
                    effective_rating_factor_value = Function_CIIIllustrationCalcRatingFactor.Execute(illusCtx, roles_array, RolesDataCollection);
                    effective_rating_factor_collection_key = "SegmentEffRatingFactor_" + segment_guid_string + "";
                    AsHelper.CollectionSetValue(SegmentsDataCollection, effective_rating_factor_collection_key, effective_rating_factor_value);
                    // The rate description read here is stored under a different
                    // *RateDescriptionKey in each product branch. The capped amount and owner
                    // waiver type are used only by the LTCCO and OWB branches.
                    termLifePayFromMap = System.Convert.ToString(AsHelper.ItemAtIndex(productMapRecord, "RateDescriptionFromMap"));
                    ltccoCappedAmountFromMap = System.Convert.ToString(AsHelper.ItemAtIndex(productMapRecord, "LTCCO_CAPPED_AMOUNTFromMap"));
                    ownerWaiverType_Map = System.Convert.ToString(AsHelper.ItemAtIndex(productMapRecord, "OwnerWaiverTypeFromMap"));
                    // Each segment's map maturity age overwrites this local. After the loop it is
                    // re-read from BASE_CII_MATURITY_AGEKey, so the base segment's value is the
                    // one used in the year calculations.
                    BASE_CII_MATURITY_AGE = AsHelper.ToInt(AsHelper.ItemAtIndex(productMapRecord, "BASE_CII_MATURITY_AGEFromMap"));
                    // If several segments carry BaseProductCode, each overwrites the Base* keys,
                    // the coverage limits and COI_Trigge_Years, and the last one processed wins.
                    if ((segment_product_code_key == BaseProductCode))
                    {
                        // The coverage limits come from the segment object itself, not from the
                        // rules record, and are stored as MinCovAmtKey and MaxCovAmtKey.
                        minimum_cov_amount = AsHelper.ToDouble(AsHelper.GetProperty(segment_data, "MinCovAmt"));
                        maximum_cov_amount = AsHelper.ToDouble(AsHelper.GetProperty(segment_data, "MaxCovAmt"));
                        // The number of illustrated years is derived from LT10ToLM75Limit (100)
                        // and the base segment's effective issue age. It is also written to
                        // YearsToIllustrateKey in the input dictionary as it stands now, which is
                        // the object passed by the caller.
                        COI_Trigge_Years = Function_CIIIllustrationCalcYearsToIllustrate.Execute(illusCtx, LT10ToLM75Limit, effective_issue_age_value);
                        AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearsToIllustrateKey", COI_Trigge_Years);
                        COITypeFromMap = System.Convert.ToString(AsHelper.ItemAtIndex(productMapRecord, "COITypeFromMap"));
                        COIDurationFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(productMapRecord, "COIDurationFromMap"));
                        BaseTypeFromMap = System.Convert.ToString(AsHelper.ItemAtIndex(productMapRecord, "BaseTypeFromMap"));
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BASE_CII_MATURITY_AGEKey", BASE_CII_MATURITY_AGE);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentShortNameKey", segment_short_name_key);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseCOITypeKey", COITypeFromMap);
                        // Only the base segment writes this key, so after the loop it holds the
                        // GUID of the base segment.
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentGUIDKey", segment_guid_string);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseAmountKey", segment_amount_key);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentProductCodeKey", segment_product_code_key);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey", effective_issue_age_value);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseCOIDurationKey", COIDurationFromMap);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseTypeKey", BaseTypeFromMap);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseRateDescriptionKey", termLifePayFromMap);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentEffGenderKey", effective_Gender_value);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentEffTobaccoPremiumBasisKey", effective_tobacco_premium_basis_value);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentLivesTypeKey", segment_lives_type_key);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentEffRatingFactorKey", effective_rating_factor_value);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "MinCovAmtKey", minimum_cov_amount);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "MaxCovAmtKey", maximum_cov_amount);
                    }
                    // UWTypeO sets the ROPD flag. The flag is written to ROPDTriggerKey after the
                    // loop and again to PremiumsDataCollection near the end.
                    if ((segment_product_code_key == UWTypeO))
                    {
                        propertyCount = PolicyYearIteration;
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "ROPDRateDescriptionKey", termLifePayFromMap);
                    }
                    // UWTypeQ sets the ROPC flag. It also stores the ROPC duration from the rules
                    // record, which no other branch reads.
                    if ((segment_product_code_key == UWTypeQ))
                    {
                        Rop40Count = PolicyYearIteration;
                        ROPCDurationFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(productMapRecord, "ROPCDurationFromMap"));
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "ROPCDurationKey", ROPCDurationFromMap);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "ROPCRateDescriptionKey", termLifePayFromMap);
                    }
                    // UWTypeR sets the LTCCO flag. After the loop that flag decides whether the
                    // LTCCO trigger list is built and stored.
                    if ((segment_product_code_key == UWTypeR))
                    {
                        LTCCOCount = PolicyYearIteration;
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "LTCCO_CAPPED_AMOUNTKey", ltccoCappedAmountFromMap);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "LTCCORateDescriptionKey", termLifePayFromMap);
                    }
                    // UWTypeC sets the TDB flag and stores this segment's effective rating factor
                    // separately from the base one.
                    if ((segment_product_code_key == UWTypeC))
                    {
                        TDBCount = PolicyYearIteration;
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "TDBSegmentEffRatingFactorKey", effective_rating_factor_value);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "TDBRateDescriptionKey", termLifePayFromMap);
                    }
                    // UWTypeB2 stores the OWB segment's own effective issue age. The OWB trigger
                    // horizons are measured from that age rather than from the base age.
                    if ((segment_product_code_key == UWTypeB2))
                    {
                        OWBCount = PolicyYearIteration;
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "OwnerWaiverTypeKey", ownerWaiverType_Map);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "OWBRateDescriptionKey", termLifePayFromMap);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "OWBSegmentGUIDKey", segment_guid_string);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "OWBSegmentEffIssueAgeKey", effective_issue_age_value);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "OWBSegmentEffGenderKey", effective_Gender_value);
                        AsHelper.CollectionSetValue(SegmentsDataCollection, "OWBSegmentEffTobaccoPremiumBasisKey", effective_tobacco_premium_basis_value);
                    }
                }
            }
            // The five flags are written only once all segments are done. Segments of each type
            // can appear anywhere in the enumeration.
            AsHelper.CollectionSetValue(SegmentsDataCollection, "ROPDTriggerKey", propertyCount);
            AsHelper.CollectionSetValue(SegmentsDataCollection, "ROPCTriggerKey", Rop40Count);
            AsHelper.CollectionSetValue(SegmentsDataCollection, "LTCCOTriggerKey", LTCCOCount);
            AsHelper.CollectionSetValue(SegmentsDataCollection, "TDBTriggerKey", TDBCount);
            AsHelper.CollectionSetValue(SegmentsDataCollection, "OWBTriggerKey", OWBCount);
            // From here on the local refers to whatever dictionary
            // Function_CIIIllustrationGetIllusTxnData returns. The later reads of SolveTypeKey,
            // PremiumFrequencyKey and PolicyFeeKey use it, and it is the method's return value.
            IllustrationInputDataCollection = Function_CIIIllustrationGetIllusTxnData.Execute(illusCtx, IllustrationInputDataCollection);
            // Despite its name, youngestIssueAge is the base segment's effective issue age as
            // stored in the loop. Every later age calculation except the OWB horizons starts from
            // it.
            youngestIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));
            shortestCOIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOIDurationKey"));
            BASE_CII_MATURITY_AGE = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BASE_CII_MATURITY_AGEKey"));
            // Base COI years are the smaller of the years left to the base maturity age and the
            // map's COI duration. With maturity 75, issue age 40 and duration 30, MinOf(35, 30)
            // gives 30.
            MaxCOIYears = AsHelper.MinOf(BASE_CII_MATURITY_AGE - youngestIssueAge, shortestCOIDuration);
            // The base trigger list starts as COI_Trigge_Years zeros and is passed by ref to
            // Function_CIIIllustrationGetCOITriggerArray together with MaxCOIYears. The call fills
            // the list, and the stored list is the one the call leaves behind.
            BaseCOITriggerArray = new List<int?>(AsHelper.ToInt(COI_Trigge_Years));
            BaseCOITriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(COI_Trigge_Years)));
            currentCOITriggerYear = Function_CIIIllustrationGetCOITriggerArray.Execute(illusCtx, COI_Trigge_Years, MaxCOIYears, ref BaseCOITriggerArray);
            AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseCOITriggerArrayKey", BaseCOITriggerArray);
            LTCCOCOITriggerArray = new List<int?>(AsHelper.ToInt(COI_Trigge_Years));
            LTCCOCOITriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(COI_Trigge_Years)));
            // The flag is re-read from SegmentsDataCollection rather than taken from the local, so
            // the list is built only if LTCCOTriggerKey holds 1.
            LTCCOCount = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "LTCCOTriggerKey"));
            if ((LTCCOCount == PolicyYearIteration))
            {
                // The LTCCO horizon is LT75ToLM25Limit minus the base issue age. For an issue age
                // of 40 that gives 65 - 40 = 25 years.
                MaturityAge_LTCCO = LT75ToLM25Limit - youngestIssueAge;
                currentCOITriggerYear_1 = Function_CIIIllustrationGetCOITriggerArray.Execute(illusCtx, COI_Trigge_Years, MaturityAge_LTCCO, ref LTCCOCOITriggerArray);
                // The list is resized by GetMinLength and every element is rewrapped through
                // .Value. Reading .Value on a null element throws InvalidOperationException, so
                // this pass needs every entry to be non-null.
                AsHelper.Resize<int?>(ref LTCCOCOITriggerArray, AsHelper.GetMinLength(LTCCOCOITriggerArray));
								for(int lc = 0; lc < LTCCOCOITriggerArray.Count; lc++)
								{
									LTCCOCOITriggerArray[lc] = new int?(LTCCOCOITriggerArray[lc].Value);
								}
                AsHelper.CollectionSetValue(SegmentsDataCollection, "LTCCOCOITriggerArrayKey", LTCCOCOITriggerArray);
            }
            // When the TDB flag is 0, the zero-filled list is still built, but no
            // TDBCOITriggerArrayKey is written by this method.
            TDBCOITriggerArray = new List<int?>(AsHelper.ToInt(COI_Trigge_Years));
            TDBCOITriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(COI_Trigge_Years)));
            TDBCount = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBTriggerKey"));
            if ((TDBCount == PolicyYearIteration))
            {
                // The MaturityAge_LTCCO local is reused here for the TDB horizon: LT80ToLM20Limit
                // minus the base issue age. For an issue age of 40 that gives 60 - 40 = 20.
                MaturityAge_LTCCO = LT80ToLM20Limit - youngestIssueAge;
                currentCOITriggerYear_1 = Function_CIIIllustrationGetCOITriggerArray.Execute(illusCtx, COI_Trigge_Years, MaturityAge_LTCCO, ref TDBCOITriggerArray);
                // Only for a base issue age under 18 (InflationMaxLimit), each year's trigger is
                // rebuilt. A year keeps 1 only when the attained age is at least 18 and the
                // computed trigger was 1. With issue age 10, index 5 (age 15) becomes 0, and index
                // 8 (age 18) stays 1 if it was 1.
                if ((youngestIssueAge < InflationMaxLimit))
                {
                    for (int lq = Zero_0; lq < COI_Trigge_Years; lq++)
                    {
                        policyYearIteration_2 = lq;
                        currentCOIAge = youngestIssueAge + policyYearIteration_2;
                        // The old value must be read before the element is cleared on the next
                        // line, or the age test would always see 0. Indexing up to
                        // COI_Trigge_Years assumes the list still has at least that many entries.
                        currentCOITAFD = AsHelper.ToInt(AsHelper.ItemAtIndex(TDBCOITriggerArray, policyYearIteration_2));
                        TDBCOITriggerArray[policyYearIteration_2] = new int?(Zero_0);
                        if ((currentCOIAge >= InflationMaxLimit && currentCOITAFD == PolicyYearIteration))
                        {
                            TDBCOITriggerArray[policyYearIteration_2] = new int?(PolicyYearIteration);
                        }
                    }
                }
                // Same rewrap as for LTCCO: the list is resized by GetMinLength, and every element
                // must be non-null for .Value to succeed.
                AsHelper.Resize<int?>(ref TDBCOITriggerArray, AsHelper.GetMinLength(TDBCOITriggerArray));
								for(int lj = 0; lj < TDBCOITriggerArray.Count; lj++)
								{
									TDBCOITriggerArray[lj] = new int?(TDBCOITriggerArray[lj].Value);
								}
                AsHelper.CollectionSetValue(SegmentsDataCollection, "TDBCOITriggerArrayKey", TDBCOITriggerArray);
            }
            OWB_DI_COITriggerArray = new List<int?>(AsHelper.ToInt(COI_Trigge_Years));
            OWB_DI_COITriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(COI_Trigge_Years)));
            OWB_D_COITriggerArray = new List<int?>(AsHelper.ToInt(COI_Trigge_Years));
            OWB_D_COITriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(COI_Trigge_Years)));
            OWBCount = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBTriggerKey"));
            if ((OWBCount == PolicyYearIteration))
            {
                // The OWB horizons use the OWB segment's own effective issue age stored in the
                // loop, not the base segment's age.
                OWB_PDBO_Current_Age = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBSegmentEffIssueAgeKey"));
                // The DI horizon is LT75ToLM20Limit minus the OWB age. For an OWB age of 35 that
                // gives 60 - 35 = 25 years.
                MaturityAge_DI = LT75ToLM20Limit - OWB_PDBO_Current_Age;
                currentCOITriggerYear = Function_CIIIllustrationGetCOITriggerArray.Execute(illusCtx, COI_Trigge_Years, MaturityAge_DI, ref OWB_DI_COITriggerArray);
                AsHelper.Resize<int?>(ref OWB_DI_COITriggerArray, AsHelper.GetMinLength(OWB_DI_COITriggerArray));
								for(int lm = 0; lm < OWB_DI_COITriggerArray.Count; lm++)
								{
									OWB_DI_COITriggerArray[lm] = new int?(OWB_DI_COITriggerArray[lm].Value);
								}
                AsHelper.CollectionSetValue(SegmentsDataCollection, "OWB_DI_COITriggerArrayKey", OWB_DI_COITriggerArray);
                // The D horizon is LT60ToLM15Limit minus the OWB age. For an OWB age of 35 that
                // gives 70 - 35 = 35 years.
                MaturityAge_D = LT60ToLM15Limit - OWB_PDBO_Current_Age;
                currentCOITriggerYear = Function_CIIIllustrationGetCOITriggerArray.Execute(illusCtx, COI_Trigge_Years, MaturityAge_D, ref OWB_D_COITriggerArray);
                // The D list is cut to the length GetMinLength gives over itself and the base
                // list, then multiplied element by element with the base triggers. Any year where
                // either list holds 0 ends as 0, for example 1 × 0 = 0.
                AsHelper.Resize<int?>(ref OWB_D_COITriggerArray, AsHelper.GetMinLength(OWB_D_COITriggerArray, BaseCOITriggerArray));
								for(int lo = 0; lo < OWB_D_COITriggerArray.Count; lo++)
								{
									OWB_D_COITriggerArray[lo] = new int?(OWB_D_COITriggerArray[lo].Value * BaseCOITriggerArray[lo].Value);
								}
                AsHelper.CollectionSetValue(SegmentsDataCollection, "OWB_D_COITriggerArrayKey", OWB_D_COITriggerArray);
            }
            // The base amount stored in the loop becomes the death benefit for every year before
            // the base maturity age.
            amount_base = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseAmountKey"));
            DeathBenefitArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            DeathBenefitArray.AddRange(Enumerable.Repeat<double?>(new double?(0.0d), AsHelper.ToInt(COI_Trigge_Years)));
            policy_year_array = new List<int?>(AsHelper.ToInt(COI_Trigge_Years));
            policy_year_array.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(COI_Trigge_Years)));
            policy_age_array = new List<int?>(AsHelper.ToInt(COI_Trigge_Years));
            policy_age_array.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(COI_Trigge_Years)));
            // For each index i, the policy year is i + 1 and the age is the base issue age plus i.
            // The death benefit is the base amount until the age reaches BASE_CII_MATURITY_AGE,
            // then 0. With issue age 40, maturity 75 and amount 100000, index 34 (age 74) gives
            // 100000 and index 35 (age 75) gives 0.
            for (int ln = Zero_0; ln < COI_Trigge_Years; ln++)
            {
                policyYearIteration_2 = ln;
                policyYearIterationBase1 = policyYearIteration_2 + PolicyYearIteration;
                currentCOIAge = policyYearIteration_2 + youngestIssueAge;
                DeathBenefitArray[policyYearIteration_2] = new double?(amount_base);
                if ((currentCOIAge >= BASE_CII_MATURITY_AGE))
                {
                    DeathBenefitArray[policyYearIteration_2] = new double?(Zero);
                }
                policy_year_array[policyYearIteration_2] = new int?(policyYearIterationBase1);
                policy_age_array[policyYearIteration_2] = new int?(currentCOIAge);
            }
            AsHelper.CollectionSetValue(PremiumsDataCollection, "DeathBenefitArrayKey", DeathBenefitArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyYearArrayKey", policy_year_array);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyAgeArrayKey", policy_age_array);
            // The QC lists are stored empty before the solve-type check.
            // Function_CIIIllustrationQCSegmentArray receives a premiums dictionary that already
            // contains them, along with the year, age and death-benefit lists.
            BaseSegmentQCArray = new List<string>(AsHelper.ToInt(0));
            BaseSegmentQCArray.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt(0)));
            ROPCTriggerQCArray = new List<int?>(AsHelper.ToInt(0));
            ROPCTriggerQCArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCTriggerQCArrayKey", ROPCTriggerQCArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseSegmentQCArrayKey", BaseSegmentQCArray);
            solve_type_string = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SolveTypeKey"));
            // Only solve type SolveTypeQCSegment ("02") runs the QC step. Its returned dictionary
            // replaces the local, so every later premium write goes to that dictionary.
            if ((solve_type_string == SolveTypeQCSegment))
            {
                PremiumsDataCollection = Function_CIIIllustrationQCSegmentArray.Execute(illusCtx, SegmentsDataCollection, PremiumsDataCollection);
            }
            // YearsToIllustrateKey is written here into the premiums dictionary, separately from
            // the earlier write into the input dictionary.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "YearsToIllustrateKey", COI_Trigge_Years);
            premiumType = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PremiumFrequencyKey"));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PremiumFrequencyKey", premiumType);
            // The fee comes from the replaced input dictionary. It is stored unchanged under
            // PolicyFeeKey and also spread across the years in the two fee lists.
            policy_fee_key = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PolicyFeeKey"));
            policyFeeArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            policyFeeArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            monthlyPolicyFeeArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            monthlyPolicyFeeArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            // Monthly fee = annual fee × MinimumInflation (0.09). A fee of 100 gives 9.
            monthlyPolicyFee = policy_fee_key * MinimumInflation;
            // Each fee list is sized by GetMinLength over BaseCOITriggerArray before the loop
            // indexes that list. Each year's fee is the fee times that year's base trigger, so
            // years with trigger 0 carry no fee.
            AsHelper.Resize<double?>(ref policyFeeArray, AsHelper.GetMinLength(BaseCOITriggerArray));
								for(int lt = 0; lt < policyFeeArray.Count; lt++)
								{
									policyFeeArray[lt] = new double?(policy_fee_key * BaseCOITriggerArray[lt].Value);
								}
            AsHelper.Resize<double?>(ref monthlyPolicyFeeArray, AsHelper.GetMinLength(BaseCOITriggerArray));
								for(int lv = 0; lv < monthlyPolicyFeeArray.Count; lv++)
								{
									monthlyPolicyFeeArray[lv] = new double?(monthlyPolicyFee * BaseCOITriggerArray[lv].Value);
								}
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeArrayKey", policyFeeArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey", monthlyPolicyFeeArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeKey", policy_fee_key);
            // Everything from here to the end seeds the premiums dictionary with fixed starting
            // values under fixed keys. No list here receives a nonzero value in this method, and
            // most have COI_Trigge_Years entries.
            BaseCOIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            BaseCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCOIRateArrayKey", BaseCOIRateArray);
            BaseUnratedPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            BaseUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseUnratedPremiumArrayKey", BaseUnratedPremiumArray);
            BaseCOIRatedArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            BaseCOIRatedArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCOIRatedArrayKey", BaseCOIRatedArray);
            BaseRatedPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            BaseRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseRatedPremiumArrayKey", BaseRatedPremiumArray);
            BasePremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            BasePremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BasePremiumArrayKey", BasePremiumArray);
            // BandKey is set to NOT_APPLICABLE ("NA"). The base maturity age is copied into the
            // premiums dictionary as well as into the segments dictionary.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BandKey", NOT_APPLICABLE);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BASE_CII_MATURITY_AGEKey", BASE_CII_MATURITY_AGE);
            ROPDCOIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            ROPDCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDCOIRateArrayKey", ROPDCOIRateArray);
            ROPDPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            ROPDPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDPremiumArrayKey", ROPDPremiumArray);
            ROPCCOIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            ROPCCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCCOIRateArrayKey", ROPCCOIRateArray);
            ROPCPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCPremiumArrayKey", ROPCPremiumArray);
            LTCCOCOIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            LTCCOCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "LTCCOCOIRateArrayKey", LTCCOCOIRateArray);
            LTCCOPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            LTCCOPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "LTCCOPremiumArrayKey", LTCCOPremiumArray);
            // The two LTCCO summary amounts start at 0.0 as plain numbers rather than lists.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "IllusSummaryLTCCOConversionAmountKey", Zero);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "IllusSummaryLTCCOBenefitAmountKey", Zero);
            TDBCOIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            TDBCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TDBCOIRateArrayKey", TDBCOIRateArray);
            TDBPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            TDBPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TDBPremiumArrayKey", TDBPremiumArray);
            OWB_D_COIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            OWB_D_COIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_D_COIRateArrayKey", OWB_D_COIRateArray);
            OWB_DI_COIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            OWB_DI_COIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_DI_COIRateArrayKey", OWB_DI_COIRateArray);
            OWBCOIRateArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            OWBCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBCOIRateArrayKey", OWBCOIRateArray);
            OWBPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            OWBPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBPremiumArrayKey", OWBPremiumArray);
            MonthlyBaseUnratedPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyBaseUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyBaseUnratedPremiumArrayKey", MonthlyBaseUnratedPremiumArray);
            MonthlyBaseRatedPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyBaseRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyBaseRatedPremiumArrayKey", MonthlyBaseRatedPremiumArray);
            MonthlyBasePremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyBasePremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyBasePremiumArrayKey", MonthlyBasePremiumArray);
            MonthlyROPDPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyROPDPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyROPDPremiumArrayKey", MonthlyROPDPremiumArray);
            MonthlyROPCPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyROPCPremiumArrayKey", MonthlyROPCPremiumArray);
            MonthlyLTCCOPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyLTCCOPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyLTCCOPremiumArrayKey", MonthlyLTCCOPremiumArray);
            MonthlyTDBPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTDBPremiumArrayKey", MonthlyTDBPremiumArray);
            MonthlyOWBPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyOWBPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyOWBPremiumArrayKey", MonthlyOWBPremiumArray);
            TotalPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPremiumArrayKey", TotalPremiumArray);
            MonthlyTotalPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey", MonthlyTotalPremiumArray);
            // Unlike the other full-year lists, the unrated and rated base full-year lists are
            // created with zero entries, not COI_Trigge_Years entries.
            FullYearBaseUnratedPremiumArray = new List<double?>(AsHelper.ToInt(0));
            FullYearBaseUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearBaseUnratedPremiumArrayKey", FullYearBaseUnratedPremiumArray);
            FullYearBaseRatedPremiumArray = new List<double?>(AsHelper.ToInt(0));
            FullYearBaseRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearBaseRatedPremiumArrayKey", FullYearBaseRatedPremiumArray);
            FullYearBasePremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearBasePremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearBasePremiumArrayKey", FullYearBasePremiumArray);
            FullYearPolicyFeeArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearPolicyFeeArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearPolicyFeeArrayKey", FullYearPolicyFeeArray);
            FullYearROPDPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearROPDPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearROPDPremiumArrayKey", FullYearROPDPremiumArray);
            FullYearROPCPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearROPCPremiumArrayKey", FullYearROPCPremiumArray);
            FullYearLTCCOPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearLTCCOPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearLTCCOPremiumArrayKey", FullYearLTCCOPremiumArray);
            FullYearTDBPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearTDBPremiumArrayKey", FullYearTDBPremiumArray);
            FullYearOWBPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearOWBPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearOWBPremiumArrayKey", FullYearOWBPremiumArray);
            FullYearTotalPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            FullYearTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearTotalPremiumArrayKey", FullYearTotalPremiumArray);
            ROPDAmountArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            ROPDAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDAmountArrayKey", ROPDAmountArray);
            // The ROPD and ROPC flags are copied from the loop's local values, not re-read from
            // SegmentsDataCollection.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDTriggerKey", propertyCount);
            ROPCAmountArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            ROPCAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCAmountArrayKey", ROPCAmountArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCTriggerKey", Rop40Count);
            IRRROPCArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            IRRROPCArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "IRRROPCArrayKey", IRRROPCArray);
            OtherOptionalBenefitsArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            OtherOptionalBenefitsArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OtherOptionalBenefitsArrayKey", OtherOptionalBenefitsArray);
            MonthlyOtherOptionalBenefitsArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            MonthlyOtherOptionalBenefitsArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyOtherOptionalBenefitsArrayKey", MonthlyOtherOptionalBenefitsArray);
            TotalBaseCOMMArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            TotalBaseCOMMArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBaseCOMMArrayKey", TotalBaseCOMMArray);
            TotalCOMMArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            TotalCOMMArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCOMMArrayKey", TotalCOMMArray);
            TotalBenefitCOMMArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            TotalBenefitCOMMArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitCOMMArrayKey", TotalBenefitCOMMArray);
            TotalCOMMNoOverrideArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            TotalCOMMNoOverrideArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCOMMNoOverrideArrayKey", TotalCOMMNoOverrideArray);
            // The crossover year starts at 0 and is stored as an int.
            CrossOverYear = Zero_0;
            AsHelper.CollectionSetValue(PremiumsDataCollection, "CrossoverYearKey", CrossOverYear);
            // The adult flag is 1 when the base issue age is at least 18 (InflationMaxLimit),
            // otherwise 0. Age 17 gives 0 and age 18 gives 1. The same threshold is used in the
            // TDB age pass.
            isAdult = POLICY_IS_ADULTFalse;
            if ((youngestIssueAge >= InflationMaxLimit))
            {
                isAdult = POLICY_IS_ADULTTrue;
            }
            AsHelper.CollectionSetValue(PremiumsDataCollection, "POLICY_IS_ADULTKey", isAdult);
            // ExecutingTrialSolve starts at 0 in the premiums dictionary.
            ExecutingTrialSolve = Zero_0;
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ExecutingTrialSolveKey", ExecutingTrialSolve);
            ValidationMessageIDArray = new List<string>(AsHelper.ToInt(0));
            ValidationMessageIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ValidationMessageIDArrayKey", ValidationMessageIDArray);
            // ROPC40FirstPayoutKey starts at MissingValue_1 (-1) rather than 0.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPC40FirstPayoutKey", MissingValue_1);
            // The four QC monthly and yearly lists are created with zero entries, while the QC1 to
            // QC3 lists below get COI_Trigge_Years zeros each.
            QCMonthlyTotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
            QCMonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QCMonthlyTotalPremiumArrayKey", QCMonthlyTotalPremiumArray);
            QCYearlyTotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
            QCYearlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QCYearlyTotalPremiumArrayKey", QCYearlyTotalPremiumArray);
            QCMonthlyROPCPremiumArray = new List<double?>(AsHelper.ToInt(0));
            QCMonthlyROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QCMonthlyROPCPremiumArrayKey", QCMonthlyROPCPremiumArray);
            QCYearlyROPCPremiumArray = new List<double?>(AsHelper.ToInt(0));
            QCYearlyROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QCYearlyROPCPremiumArrayKey", QCYearlyROPCPremiumArray);
            QC1_TotalPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            QC1_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            QC2_TotalPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            QC2_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            QC3_TotalPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            QC3_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            QC1_ROPCPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            QC1_ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            QC2_ROPCPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            QC2_ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            QC3_ROPCPremiumArray = new List<double?>(AsHelper.ToInt(COI_Trigge_Years));
            QC3_ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(Zero), AsHelper.ToInt(COI_Trigge_Years)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_TotalPremiumArrayKey", QC1_TotalPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_ROPCPremiumArrayKey", QC1_ROPCPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_TotalPremiumArrayKey", QC2_TotalPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_ROPCPremiumArrayKey", QC2_ROPCPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_TotalPremiumArrayKey", QC3_TotalPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_ROPCPremiumArrayKey", QC3_ROPCPremiumArray);
            // The report ID list is stored empty; repeating null zero times adds no elements.
            ValidationMessageReportIDArray = new List<string>(AsHelper.ToInt(0));
            ValidationMessageReportIDArray.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ValidationMessageReportIDArrayKey", ValidationMessageReportIDArray);
            // The value returned is the dictionary from Function_CIIIllustrationGetIllusTxnData,
            // not the object the caller passed in as IllustrationInputDataCollection.
            return IllustrationInputDataCollection;
        }

        /// <summary>
        /// A single IAsHelper is resolved from the Ninject kernel when the class is first
        /// initialized. Every call of Execute shares it, so the kernel must be ready before first
        /// use.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());
    }
}
