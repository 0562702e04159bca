/*
 * Builds year-by-year commission arrays for an illustration from premium arrays already stored in
 * PremiumsDataCollection and from commission rate tables read through the rate cache. Execute
 * first fetches three shared rate arrays (base extra, term extra and benefit). It then walks every
 * segment GUID in SegmentsDataCollection, finds the segment's first owner among the clients, and
 * builds one SegmentCommissionArrayKey per segment, either from rated, unrated and extra premiums
 * or from a rider's stored benefit premium. Base segments add into BaseCommissionArrayKey and all
 * others into BenefitCommissionArrayKey; the two sums give the total, and a positive override rate
 * from the input collection raises only the first year of total policy compensation. The four
 * result arrays are written back into PremiumsDataCollection, which is also the return value, so
 * the premium keys must be filled before this runs.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Holds no state of its own apart from the shared helper field; all working data lives in
    /// locals of Execute, so separate calls with different collections do not share intermediate
    /// results.
    /// </summary>
    public static class Function_WLIllustrationCalcCommissions
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized, and then
        /// shared by every call; if the kernel cannot supply IAsHelper, the failure surfaces as a
        /// type-initialization error on first use of the class.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads YearsToIllustrateKey, PremiumFrequencyKey, the premium arrays and the base policy
        /// data from PremiumsDataCollection, and segment and client data from
        /// SegmentsDataCollection. From IllustrationInputDataCollection it reads only
        /// CommissionOverrideRateKey. IllustrationEffectiveDate must have a value, because every
        /// rate request reads .Value, and that throws when the date is null. The returned
        /// dictionary is the same PremiumsDataCollection instance, with four commission keys set.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, DateTime? IllustrationEffectiveDate, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {

            // Extern constants 
            double Constant_LARGE = 999999999999;
            int Constant_ONE = 1;
            double Constant_ONE_PERCENT = 1;
            double Constant_ZERO_PERCENT = 0;
            int Constant_ZERO = 0;
            int Constant_MINUS_ONE = -1;
            double Constant_MINUS_ONE_PERCENT = -1;
            string Constant_CHECKED = "CHECKED";
            string Constant_UNCHECKED = "UNCHECKED";
            bool Constant_TRUE = true;
            bool Constant_FALSE = false;
            string Constant_LIVESTYPE_JOINT = "01";
            string Constant_LIVESTYPE_SINGLE = "00";
            int Constant_INDEX_PRIMARY = 1;
            int Constant_INDEX_SECONDARY = 0;
            string Constant_STRING_NA = "NA";
            double Constant_PI = 3.141592;
            int Constant_SEGMENTINDEX_COI = 2;
            string Constant_WL_WHOLELIFESEGMENTSHORTNAME_WL = "01";
            string Constant_WL_PRODUCTSHORTNAME_WHOLELIFE = "02";
            string Constant_WL_SEGMENTTYPEKEY_BASE = "01";
            string Constant_WL_SEGMENTSHORTNAME_1035C = "03";
            string Constant_WL_PAYMENT_FREQUENCY_LPP = "01";
            // Compared with CommissionsPremiumFrequency; only this value turns on the modal
            // rebasing of premiums before commission rates are applied. Any other frequency treats
            // the stored premiums as annual amounts.
            string Constant_WL_PAYMENT_FREQUENCY_MODAL = "12";
            string Constant_WL_PAYMENT_FREQUENCY_FUND = "99";
            string Constant_WL_T10_PREMIUM_TYPE = "T10";
            string Constant_WL_T10RPB_PREMIUM_TYPE = "T10RPB";
            string Constant_WL_T15_PREMIUM_TYPE = "T15";
            string Constant_WL_T20_PREMIUM_TYPE = "T20";
            string Constant_WL_T30_PREMIUM_TYPE = "T30";
            string Constant_WL_SCALE_VARIABLE_SPECIAL_CASE_NONE = "01";
            string Constant_WL_SCALE_VARIABLE_SPECIAL_CASE_WARNING = "02";
            string Constant_WL_SCALE_VARIABLE_SPECIAL_CASE_ERROR = "03";
            // Compared with BaseLivesType, not with a segment type: a match sends the high-age
            // rebuild to the single-or-split rating table, and any other lives type sends it to
            // the joint rating table.
            string Constant_WL_INDEX_LIMPAY = "01";
            string Constant_INDEX_LIMPAY = "03";
            string Constant_INDEX_YRT = "02";
            string Constant_INDEX_ALL = "04";
            string Constant_UNRESTRICTED_SURRENDER_NOT_ASSIGNED = "00";
            int Constant_YRT_CD_BASE_LIMITED_PAY_YEARS = 100;
            int Constant_YRT_CD_BASE_LIMPAY10 = 85;
            int Constant_YRT_CD_BASE_LIMPAY15 = 70;
            int Constant_YRT_CD_BASE_LIMPAY20 = 70;
            int Constant_YRT_CD_BASE_LMTPAY20_MAX_YEARS = 20;
            int Constant_YRT_CD_BASE_YRT100 = 55;
            int Constant_YRT_CD_BASE_YRT100_MAX_YEARS = 10;
            int Constant_YRT_CD_BASE_NO_LMTPAY_MAX_YEARS = 60;
            int Constant_YRT_CD_WL_LMT_PAY_10_YEARS = 60;
            int Constant_YRT_CD_WL_LMT_PAY_15_YEARS = 70;
            int Constant_YRT_CD_WL_LMT_PAY_20_YEARS = 70;
            int Constant_YRT_CD_WL_LMT_PAY_20_MAX_YEARS = 25;
            int Constant_YRT_CD_WL_YRT_100_YEARS = 17;
            int Constant_YRT_CD_WL_YRT_100_MAX_YEARS = 18;
            int Constant_YRT_CD_WL_YRT_100_MAX_YEARS2 = 16;
            int Constant_YRT_CD_WL_YRT_100_NO_LMTPAY_MAX_YEARS = 9;
            double Constant_YRT_CD_UWMA_FACTOR = 1.035;
            int Constant_YRT_CD_BASE_GPT_MATERIALITY_RULE_3 = 8;
            // Used as the per-payment factor on the modal path. Each premium is multiplied by it
            // and rounded to cents, then multiplied by 12. For an annual premium of 1150: 0.09 ×
            // 1150 = 103.50, and 12 × 103.50 = 1242.00, so the commission base on modal frequency
            // is 1.08 times the annual figure.
            double Constant_YRT_CD_BASE_GPT_MATERIALITY_MODBASIS_INDICATOR_MIDBASIS = 0.09;
            string Constant_ACME_COMMISSIONS_HURDLE_RATE = "37";
            string Constant_NUMBER_SUBSTRING_PVRATE_INSERT_INDEX = "01";
            string Constant_DATA_ROW_LENGTH = "35";
            string Constant_TWENTIETH_DATA_ROW_INDEX = "20";
            string Constant_COMMISSIONS_RECORD_TYPE_INDEX = "07";
            string Constant_BASIC_SPECIFIED_AMOUNT_OF_INSURANCE_SERVICE_ID_CODE = "00";
            string Constant_COMMISSIONS_TYPE_INDEX_INITIAL = "01";
            string Constant_COMMISSIONS_TYPE_INDEX_RENEWAL = "02";
            string Constant_COMMISSIONS_TYPE_INDEX_TERMINAL = "00";
            string Constant_RIDERS_ISSUER_INDEX_SLFSPCO = "01";
            string Constant_RIDERS_ISSUER_INDEX_AFFILIATE = "02";
            string Constant_RIDERS_ISSUER_INDEX_OTHER = "00";
            string Constant_RIDER_ISSUED_SERVICE_ID_CODE_INITIAL = "04";
            string Constant_RIDER_ISSUED_SERVICE_ID_CODE_RENEWAL = "71";
            string Constant_RIDER_TYPE_INDEX_WAIVER_OF_PREMIUM = "34";
            string Constant_ADB_INDEX = "01";
            string Constant_AB_INDEX = "02";
            string Constant_TERM_INDEX = "03";
            // Segment-type codes are compared with each segment's product code. Constant_WL_INDEX
            // selects the base path, while Constant_FROM_ACROSS_ALL_ROWS_INDEX and
            // Constant_RIDER_TYPE_INDEX_OVERLOAN_WAIVER select the term premium keys. Several
            // constants share one string, such as the two waiver-of-premium codes, so a comparison
            // against either name matches the same segments.
            string Constant_WL_INDEX = "04";
            string Constant_ADB_TABLE_INDEX = "04";
            string Constant_RIDER_TYPE_INDEX_ACCIDENTAL_DEATH_BENEFIT = "22";
            string Constant_RIDER_TYPE_INDEX_WAIVER_OF_PREMIUM_DATE_CHANGE = "34";
            string Constant_RIDER_TYPE_INDEX_GUARANTEED_INSURABILITY = "75";
            string Constant_RIDER_TYPE_INDEX_TERM_CONVERSION = "76";
            string Constant_RIDER_TYPE_INDEX_WL_ADDITIONS_RIDER = "77";
            string Constant_RIDER_TYPE_INDEX_BONUS_VALUE_PAID_UP_RIDER = "78";
            string Constant_FROM_ACROSS_ALL_ROWS_INDEX = "08";
            string Constant_RIDER_TYPE_INDEX_OVERLOAN_WAIVER = "80";
            string Constant_RIDER_TYPE_INDEX_RETURN_OF_PREMIUM_DEATH_BENEFIT = "71";
            double Constant_PERCENT_TO_WHOLE_NUMBER = 100;
            string Constant_ANCHOR_CALCULATOR = "SLF_SSPPL_BASE_LIMPAY10";
            string Constant_ANCHOR_CALCULATOR2 = "SLF_SSPPL_BASE_LIMPAY15";
            string Constant_ANCHOR_CALCULATOR3 = "SLF_SSPPL_BASE_LIMPAY20";
            string Constant_ANCHOR_CALCULATOR4 = "SLF_SSPPL_BASE_YRT100";
            string Constant_ANCHOR_CALCULATOR5 = "ANCHOR";
            string Constant_PV5ANN_SUBSTRING_INDEX_ALL = "01";
            string Constant_PV647ANN_SUBSTRING_INDEX_NON_JOINT = "02";
            string Constant_PV1035ANN_SUBSTRING_INDEX_JOINT = "03";
            string Constant_PV647TRN_SUBSTRING_INDEX_NON_JOINT = "01";
            string Constant_PV1035TRN_SUBSTRING_INDEX_JOINT = "02";
            string Constant_SEGMENT_INDEX_SSPPL_SLFWLSPSL = "1618";
            // Rate description for every commission-rate lookup in Execute. Only the CoverageType
            // criterion changes, both between the three shared arrays and for each segment's own
            // commission type.
            string Constant_SEGMENTSEARCHCRITERIA_SLF_SSPPL_COMM = "SLF_SSPPL_COMM";
            // Serves two roles. It is the issue-age threshold above which base premiums are
            // rebuilt from cost-of-insurance rates, and it is the fixed IssueAge or Age criterion
            // in those lookups. One more than it is the Duration criterion in the single-rating
            // lookup.
            int Constant_WL_SOU_WL_POLICY_MAJOR_ISSUE_AGE = 80;

            // Local variables 
            int YearsToIllustrate = 0;
            string CommissionsPremiumFrequency = string.Empty;
            string CommissionsCoverageType = string.Empty;
            // The three shared rate arrays are fetched once, before the segment loop. Base-extra
            // rates feed the base segment's extra commission, term-extra rates feed the term
            // segments' extra commission, and benefit rates feed every other segment's commission.
            List<double?> BaseExtraCommissionRatesArrayKey = new List<double?>();
            List<double?> TermExtraCommissionRatesArrayKey = new List<double?>();
            List<double?> BenefitCommissionRatesArrayKey = new List<double?>();
            // Parallel identity lists read from SegmentsDataCollection. Segments are processed in
            // this list's order, and an owner's position in the client list decides whether
            // primary (0) or secondary (1) premium keys are read.
            List<string> SegmentsGUIDArrayKey = new List<string>();
            List<string> ClientsGUIDArrayKey = new List<string>();
            int SubCompaniesCount = 0;
            int i = 0;
            string SegmentGUID = string.Empty;
            string SegmentProductCodeKey = string.Empty;
            string SegmentType = string.Empty;
            List<string> SegmentOwnersGUIDArrayKey = new List<string>();
            string SegmentOwnersGUIDKey = string.Empty;
            string SegmentOwnerGUID = string.Empty;
            int ClientArrayIndex = 0;
            string SegmentShortNameKey = string.Empty;
            string SegmentFrenchShortName = string.Empty;
            // Per-segment rules returned by Function_WLIllustrationGetSegmentsRules. It supplies
            // the rate description, COI duration and COI type for the high-age rebuild, and the
            // commission coverage type used for the segment's own rate array.
            Dictionary<string, object> WLSegmentRulesModel = new Dictionary<string, object>();
            List<double?> BasePermFlatExtraPremiumArrayKey = new List<double?>();
            List<double?> EffTempFlatExtraPremiumForCommissionsArrayKey = new List<double?>();
            List<double?> BaseUnratedPremiumArrayKey = new List<double?>();
            List<double?> PolicyFeeArrayKey = new List<double?>();
            int BaseEffIssueAge = 0;
            double BaseAmount = 0;
            string BaseGender = string.Empty;
            string BaseTobacco = string.Empty;
            string BaseLivesType = string.Empty;
            string RateDescriptionFromMap = string.Empty;
            int COIDurationFromMap = 0;
            string COITypeFromMap = string.Empty;
            string SlfsppBand = string.Empty;
            List<int?> COITriggerArrayKey = new List<int?>();
            int MaxLength = 0;
            double COI_PVRate = 0;
            double COI_PV = 0;
            List<double?> UnratedPremiumsArrayKey = new List<double?>();
            double Rate = 0;
            string PolicyProductShortName = string.Empty;
            string CVTable = string.Empty;
            string MortTable = string.Empty;
            string ProductNameSSPPL = string.Empty;
            string NCPITable = string.Empty;
            string CVViewNameToUse = string.Empty;
            string NPR_Table = string.Empty;
            string COIJointRating = string.Empty;
            string COISingleOrSplitRating = string.Empty;
            string RateTableNamePayrollDenomination = string.Empty;
            double RA_Rate = 0;
            int JointRationg = 0;
            string RateTableNameNSP = string.Empty;
            string RateTableNameRiskFactor = string.Empty;
            double Interest_Rate = 0;
            double RPU_Profit_Rate = 0;
            double JointCharges_Rate = 0;
            double NSP_Misc_Charges_Rate = 0;
            double Prem_Taxes_Rate = 0;
            double Payroll_Denomination = 0;
            double Risk_Factor_Denomination = 0;
            string _COIRateTableInUse = string.Empty;
            List<double?> RolePermTableRating_ArrayKey = new List<double?>();
            double RolePermTableRating = 0;
            string RolePermTableRatingTable = string.Empty;
            int STB_S_T_Age = 0;
            int JointRatingDuration = 0;
            double Rate_PV = 0;
            double GrossMortCharge = 0;
            List<double?> RatedPremiumsArrayKey = new List<double?>();
            List<double?> ExtraCommissionRatesArrayKey = new List<double?>();
            List<double?> ModalRatedPremiumsArrayKey = new List<double?>();
            List<double?> ModalExtraPremiumsArrayKey = new List<double?>();
            List<double?> AnnualizedRatedPremiumsArrayKey = new List<double?>();
            List<double?> PermanentFlatAndTotalTemporaryExtraArrayKey = new List<double?>();
            string CommissionsTypeFromMap = string.Empty;
            List<double?> CommissionRatesArrayKey = new List<double?>();
            List<double?> UnratedCommissionsArrayKey = new List<double?>();
            List<double?> RatedCommissionsArrayKey = new List<double?>();
            List<double?> ExtraCommissionsArrayKey = new List<double?>();
            List<double?> AnnualizedUnratedPremiumsArrayKey = new List<double?>();
            List<double?> ModalUnratedPremiumsArrayKey = new List<double?>();
            List<double?> AnnualizedBenefitPremiumsArrayKey = new List<double?>();
            // SegmentCommissionArrayKey is rewritten for each segment. BaseCommissionArrayKey and
            // BenefitCommissionArrayKey are running sums across segments, started as zero-filled
            // lists of YearsToIllustrate entries, and TotalCommissionArrayKey is their
            // element-wise sum after the loop.
            List<double?> SegmentCommissionArrayKey = new List<double?>();
            List<double?> BaseCommissionArrayKey = new List<double?>();
            List<double?> BenefitCommissionArrayKey = new List<double?>();
            List<double?> TotalCommissionArrayKey = new List<double?>();
            double CommissionOverrideRateValue = 0;
            double TotalCommissionArrayKeyFirstElement = 0;
            List<double?> TotalPolicyCompensationArrayKey = new List<double?>();

            // begin task  - assignment 
            YearsToIllustrate = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey")));

            // begin task  - assignment 
            BaseCommissionArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrate)); BaseCommissionArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO_PERCENT), AsHelper.ToInt(YearsToIllustrate))); // Initalize Variable 

            // begin task  - assignment 
            BenefitCommissionArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrate)); BenefitCommissionArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO_PERCENT), AsHelper.ToInt(YearsToIllustrate))); // Initalize Variable 

            // begin task  - assignment 
            TotalCommissionArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrate)); TotalCommissionArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO_PERCENT), AsHelper.ToInt(YearsToIllustrate))); // Initalize Variable 

            // begin task  - assignment 
            TotalPolicyCompensationArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrate)); TotalPolicyCompensationArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO_PERCENT), AsHelper.ToInt(YearsToIllustrate))); // Initalize Variable 

            // Read once and applied to every segment. Any value other than
            // Constant_WL_PAYMENT_FREQUENCY_MODAL leaves the premiums used as annual amounts,
            // without the modal factor.
            CommissionsPremiumFrequency = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey")));

            // Criterion for the first shared lookup. The same variable is reassigned before the
            // next two lookups, so each request reads its coverage type only while its own block
            // runs.
            CommissionsCoverageType = System.Convert.ToString("BASE_EXTRA");
            BaseExtraCommissionRatesArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); BaseExtraCommissionRatesArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
            // Each lookup gets its own request inside a using block, so the request is disposed as
            // soon as its rate array is fetched. The effective date is passed as both date
            // arguments. GetRateArray gets Constant_ONE and YearsToIllustrate as range arguments,
            // and its result is later indexed in step with the yearly premium arrays.
            using (RateRequest BaseExtraCommissionRateTable = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(Constant_SEGMENTSEARCHCRITERIA_SLF_SSPPL_COMM, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                BaseExtraCommissionRateTable.RateCriteria.SetCriteriaFromMapping("CoverageType", CommissionsCoverageType);
                BaseExtraCommissionRatesArrayKey = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(BaseExtraCommissionRateTable, Constant_ONE, YearsToIllustrate);
            }

            // Same request shape as the base-extra lookup; only the coverage type differs.
            CommissionsCoverageType = System.Convert.ToString("TERM_EXTRA");
            TermExtraCommissionRatesArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); TermExtraCommissionRatesArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
            using (RateRequest TermExtraCommissionRateTable = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(Constant_SEGMENTSEARCHCRITERIA_SLF_SSPPL_COMM, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                TermExtraCommissionRateTable.RateCriteria.SetCriteriaFromMapping("CoverageType", CommissionsCoverageType);
                TermExtraCommissionRatesArrayKey = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(TermExtraCommissionRateTable, Constant_ONE, YearsToIllustrate);
            }

            // Benefit rates are fetched once here and reused for every rider segment in the loop.
            CommissionsCoverageType = System.Convert.ToString("BENEFIT");
            BenefitCommissionRatesArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); BenefitCommissionRatesArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
            using (RateRequest BenefitCommissionRateTable = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(Constant_SEGMENTSEARCHCRITERIA_SLF_SSPPL_COMM, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                BenefitCommissionRateTable.RateCriteria.SetCriteriaFromMapping("CoverageType", CommissionsCoverageType);
                BenefitCommissionRatesArrayKey = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(BenefitCommissionRateTable, Constant_ONE, YearsToIllustrate);
            }

            // begin task  -  // SEG_PROPERTY
            SegmentsGUIDArrayKey = new List<string>(AsHelper.ToInt(Constant_ZERO)); SegmentsGUIDArrayKey.AddRange(Enumerable.Repeat((string)(string.Empty), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
            // If the stored value is null, the cast gives null and the Count read below throws. A
            // value of another type throws InvalidCastException here. SegmentsDataCollection must
            // therefore carry a list under this key even when there are no segments.
            SegmentsGUIDArrayKey = (List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentsGUIDArrayKey"));

            // begin task  -  // CLIENT_PROPERTY
            ClientsGUIDArrayKey = new List<string>(AsHelper.ToInt(Constant_ZERO)); ClientsGUIDArrayKey.AddRange(Enumerable.Repeat((string)(default(string)), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
            // Searched by owner GUID for each segment. Its order defines which owner counts as
            // primary and which as secondary.
            ClientsGUIDArrayKey = (List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey"));

            // The loop runs once per segment GUID. With none, the base and benefit sums keep their
            // zero-filled starting values, and the totals come out as zeros.
            SubCompaniesCount = SegmentsGUIDArrayKey.Count;

            for (int LoopIndex = 0; LoopIndex < SubCompaniesCount; LoopIndex++)
            {
                i = LoopIndex;
                // i mirrors LoopIndex and is used only to read the current GUID.
                SegmentGUID = System.Convert.ToString((AsHelper.ItemAtIndex((System.Collections.IList)SegmentsGUIDArrayKey, i)));

                SegmentProductCodeKey = "SegmentProductCode_" + SegmentGUID;
                // The product code stored under the GUID-suffixed key is the segment type that
                // chooses the path below: base and term codes go through the premium-based path,
                // and every other code goes through the benefit path.
                SegmentType = System.Convert.ToString((AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeKey)));

                // begin task  -  // ILL_SEG_PROPERTY
                SegmentOwnersGUIDArrayKey = new List<string>(AsHelper.ToInt(Constant_ZERO)); SegmentOwnersGUIDArrayKey.AddRange(Enumerable.Repeat((string)(default(string)), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                SegmentOwnersGUIDKey = "SegmentOwnersGUIDArray_" + SegmentGUID;
                // Only the first entry of this owners list is looked up among the clients, so a
                // segment with several owners is handled as belonging to its first owner.
                SegmentOwnersGUIDArrayKey = (List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentOwnersGUIDKey));

                SegmentOwnerGUID = System.Convert.ToString((AsHelper.ItemAtIndex((System.Collections.IList)SegmentOwnersGUIDArrayKey, 0)));

                // Position of that owner in ClientsGUIDArrayKey. The code below acts only on 0,
                // which reads primary premium keys, and 1, which reads secondary ones. Any other
                // result leaves term segments and the index-checked riders with empty premium
                // arrays.
                ClientArrayIndex = AsHelper.ToInt(AsHelper.IndexOf((System.Collections.IList)ClientsGUIDArrayKey, SegmentOwnerGUID));

                // Base and term segments. Commission is built from unrated, rated and extra
                // premiums, each multiplied by its own rate array.
                if (SegmentType == Constant_WL_INDEX || SegmentType == Constant_FROM_ACROSS_ALL_ROWS_INDEX || SegmentType == Constant_RIDER_TYPE_INDEX_OVERLOAN_WAIVER)
                {
                    SegmentShortNameKey = "SegmentShortName_" + SegmentGUID;
                    // The segment's short name keys the rules lookup. Each segment therefore needs
                    // a SegmentShortName_ entry in SegmentsDataCollection.
                    SegmentFrenchShortName = System.Convert.ToString((AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentShortNameKey)));

                    WLSegmentRulesModel = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentFrenchShortName);

                    // begin task  - assignment 
                    UnratedPremiumsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); UnratedPremiumsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 

                    // begin task  - assignment 
                    RatedPremiumsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); RatedPremiumsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 

                    // begin task  - assignment 
                    BasePermFlatExtraPremiumArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); BasePermFlatExtraPremiumArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 

                    // begin task  - assignment 
                    EffTempFlatExtraPremiumForCommissionsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); EffTempFlatExtraPremiumForCommissionsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 

                    // The four premium arrays were just reset to empty lists, so nothing carries
                    // over from the previous segment. The base branch here and the term branch
                    // below each overwrite them from PremiumsDataCollection.
                    if (SegmentType == Constant_WL_INDEX)
                    {
                        // begin task  - assignment 
                        BaseUnratedPremiumArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); BaseUnratedPremiumArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                        // Stored base premiums are the starting point. The loop below adds the
                        // policy fee year by year to form the unrated premium.
                        BaseUnratedPremiumArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseUnratedPremiumArrayKey"));

                        // begin task  - assignment 
                        RatedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseRatedPremiumArrayKey"));

                        // begin task  - assignment 
                        BasePermFlatExtraPremiumArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "BasePermFlatExtraPremiumArrayKey"));

                        // begin task  - assignment 
                        EffTempFlatExtraPremiumForCommissionsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "EffTempFlatExtraPremiumForCommissionsArrayKey"));

                        // begin task  - assignment 
                        PolicyFeeArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); PolicyFeeArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                        // Read before the sum, and reused as the flat yearly addition if the
                        // high-age rebuild runs.
                        PolicyFeeArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeArrayKey"));

                        // begin task  - assignment 
                        AsHelper.Resize(ref UnratedPremiumsArrayKey, AsHelper.GetMinLength(BaseUnratedPremiumArrayKey, PolicyFeeArrayKey));
                        // Element-wise sum over the length set by the resize. A null entry in
                        // either input throws at .Value. Example: a base premium of 900 plus a fee
                        // of 100 gives 1000 for that year.
                        for (int l = 0; l < UnratedPremiumsArrayKey.Count; l++)
                        {
                            UnratedPremiumsArrayKey[l] = (double?)((double)BaseUnratedPremiumArrayKey[l].Value + (double)PolicyFeeArrayKey[l].Value);
                        }

                        // The effective issue age decides the outcome. At or below
                        // Constant_WL_SOU_WL_POLICY_MAJOR_ISSUE_AGE, the stored base premiums are
                        // kept. Above it, they are rebuilt from cost-of-insurance rates.
                        BaseEffIssueAge = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey")));

                        // Above the threshold, both the unrated and the rated premium arrays are
                        // replaced. The flat and temporary extra arrays read above are kept as
                        // they are.
                        if (BaseEffIssueAge > Constant_WL_SOU_WL_POLICY_MAJOR_ISSUE_AGE)
                        {
                            BaseAmount = AsHelper.ToDouble((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey")));

                            BaseGender = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey")));

                            BaseTobacco = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey")));

                            BaseLivesType = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey")));

                            // Rate description, COI duration and COI type come from the segment
                            // rules, not from the premium collection, so this path depends on the
                            // rules model having those keys.
                            RateDescriptionFromMap = System.Convert.ToString((AsHelper.ItemAtIndex(WLSegmentRulesModel, "RateDescriptionFromMap")));

                            COIDurationFromMap = AsHelper.ToInt((AsHelper.ItemAtIndex(WLSegmentRulesModel, "COIDurationFromMap")));

                            COITypeFromMap = System.Convert.ToString((AsHelper.ItemAtIndex(WLSegmentRulesModel, "COITypeFromMap")));

                            // The band is derived from the segment type and the face amount, and
                            // becomes one of the rate criteria below.
                            SlfsppBand = Function_WLIllustrationGetBand.Execute(illusCtx, SegmentType, BaseAmount);

                            // begin task  - assignment 
                            COITriggerArrayKey = new List<int?>(AsHelper.ToInt(Constant_ZERO)); COITriggerArrayKey.AddRange(Enumerable.Repeat((int?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 

                            // Fills COITriggerArrayKey through the ref argument, from
                            // YearsToIllustrate and the rules' COI duration. Its entries act as
                            // yearly multipliers for both rebuilt premium arrays.
                            MaxLength = Function_WLIllustrationGetCOITriggerArray.Execute(illusCtx, YearsToIllustrate, COIDurationFromMap, ref COITriggerArrayKey);

                            using (RateRequest IllusRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                            {
                                // The IssueAge criterion is the fixed threshold, not
                                // BaseEffIssueAge. Every policy above the threshold therefore
                                // reads the same issue-age row for its gender, tobacco, band, COI
                                // type and lives type.
                                IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Band", SlfsppBand); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", Constant_WL_SOU_WL_POLICY_MAJOR_ISSUE_AGE);
                                // A single rate, applied per thousand of BaseAmount just below.
                                COI_PVRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(IllusRateRequest);
                            }

                            // Example: a BaseAmount of 250000 and a COI_PVRate of 4.2 give 250000
                            // × 0.001 × 4.2 = 1050.00 after rounding to cents.
                            COI_PV = AsHelper.ToDouble(AsHelper.Round((BaseAmount * 0.001 * COI_PVRate), 2));

                            // begin task  - assignment 
                            UnratedPremiumsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); UnratedPremiumsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                            // The unrated premium is rebuilt from scratch. A fresh empty list is
                            // resized using the trigger and policy-fee arrays, so the
                            // base-plus-fee values computed earlier are discarded.
                            AsHelper.Resize(ref UnratedPremiumsArrayKey, AsHelper.GetMinLength(COITriggerArrayKey, PolicyFeeArrayKey));
                            for (int l = 0; l < UnratedPremiumsArrayKey.Count; l++)
                            {
                                // Each year's premium is the charge times that year's trigger,
                                // plus the fee. With COI_PV of 1050, a trigger of 1 and a fee of
                                // 100, the year gives 1150; with a trigger of 0, only the fee of
                                // 100 remains.
                                UnratedPremiumsArrayKey[l] = (double?)(COI_PV * COITriggerArrayKey[l].Value + (double)PolicyFeeArrayKey[l].Value);
                            }

                            // Reset before the two branches. Their conditions are exact opposites,
                            // so exactly one of them runs, and each sets Rate from its own lookup.
                            Rate = Constant_ZERO_PERCENT;

                            // Compares the lives type with Constant_WL_INDEX_LIMPAY. A match uses
                            // the single-or-split rating table, keyed by a table-rating text and a
                            // fixed duration. Anything else uses the joint rating table, keyed by
                            // a joint-rating duration.
                            if (BaseLivesType == Constant_WL_INDEX_LIMPAY)
                            {
                                // The policy's product short name chooses the table names and
                                // factors. Of the names set here, this branch goes on to use only
                                // COISingleOrSplitRating, as its rate table.
                                PolicyProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));

                                // If the short name matches neither product, all of these
                                // variables keep their earlier values, which are empty strings on
                                // first use, and the lookup runs against that table name.
                                if (PolicyProductShortName == "SLF_SSPPL")
                                {
                                    CVTable = System.Convert.ToString("SLF_SSPPL_CV");
                                    MortTable = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
                                    ProductNameSSPPL = System.Convert.ToString("SSPPL");
                                    NCPITable = System.Convert.ToString("SLF_SSPPL_NCPI_RATE");
                                    CVViewNameToUse = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NPR_Table = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    COIJointRating = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
                                    COISingleOrSplitRating = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                                    RateTableNamePayrollDenomination = System.Convert.ToString("SLF_SSPPL_RPU");
                                    RA_Rate = AsHelper.ToDouble(0.065);
                                    JointRationg = AsHelper.ToInt(4);
                                }

                                if (PolicyProductShortName == "SLF_PAR")
                                {
                                    CVTable = System.Convert.ToString("SLF_PAR_GCSV");
                                    MortTable = System.Convert.ToString("SLF_PAR_MORT");
                                    ProductNameSSPPL = System.Convert.ToString("SPAR");
                                    NCPITable = System.Convert.ToString("SLF_PAR_NCPI");
                                    CVViewNameToUse = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NPR_Table = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    COIJointRating = System.Convert.ToString("SLF_PAR_JOINT_RATING");
                                    COISingleOrSplitRating = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
                                    RateTableNameNSP = System.Convert.ToString("SLF_PAR_RPU_NSP");
                                    RateTableNameRiskFactor = System.Convert.ToString("SLF_PAR_RPU_RF");
                                    Interest_Rate = AsHelper.ToDouble(0.035);
                                    RPU_Profit_Rate = AsHelper.ToDouble(0.0225);
                                    RA_Rate = AsHelper.ToDouble(0.025);
                                    JointCharges_Rate = AsHelper.ToDouble(250);
                                    NSP_Misc_Charges_Rate = AsHelper.ToDouble(250);
                                    Prem_Taxes_Rate = AsHelper.ToDouble(1000);
                                    Payroll_Denomination = AsHelper.ToDouble(1000);
                                    JointRationg = AsHelper.ToInt(0);
                                    Risk_Factor_Denomination = AsHelper.ToDouble(0.1);
                                }

                                // Single-or-split rating table of whichever product matched above.
                                _COIRateTableInUse = COISingleOrSplitRating;

                                RolePermTableRating_ArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); RolePermTableRating_ArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                                // A table ratings list read from the premium collection; only its
                                // first entry is used below.
                                RolePermTableRating_ArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey"));

                                // A rating stored as a multiplier is turned into a table key. 1.5
                                // becomes 0.5 after subtracting Constant_ONE_PERCENT, which is 1;
                                // it becomes 50 after multiplying by 100; and the key is the text
                                // "50".
                                RolePermTableRating = AsHelper.ToDouble((AsHelper.ItemAtIndex((System.Collections.IList)RolePermTableRating_ArrayKey, 0)));

                                RolePermTableRating -= Constant_ONE_PERCENT;

                                RolePermTableRatingTable = AsHelper.ToText(AsHelper.ToInteger(RolePermTableRating * 100));

                                // The Duration criterion is one more than the threshold age, so 81
                                // with the current constant.
                                STB_S_T_Age = Constant_WL_SOU_WL_POLICY_MAJOR_ISSUE_AGE + Constant_ONE;

                                using (RateRequest IllusRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(_COIRateTableInUse, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                                {
                                    // Looked up by gender, tobacco, COI type, rating key, the
                                    // fixed issue age and that duration. Lives type is not one of
                                    // the criteria on this path.
                                    IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Rating", RolePermTableRatingTable); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", Constant_WL_SOU_WL_POLICY_MAJOR_ISSUE_AGE); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Duration", STB_S_T_Age);
                                    Rate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(IllusRateRequest);
                                }
                            }

                            if (BaseLivesType != Constant_WL_INDEX_LIMPAY)
                            {
                                // Same product-name selection as the single-rating branch,
                                // repeated because only one of the two branches runs.
                                PolicyProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));

                                if (PolicyProductShortName == "SLF_SSPPL")
                                {
                                    CVTable = System.Convert.ToString("SLF_SSPPL_CV");
                                    MortTable = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
                                    ProductNameSSPPL = System.Convert.ToString("SSPPL");
                                    NCPITable = System.Convert.ToString("SLF_SSPPL_NCPI_RATE");
                                    CVViewNameToUse = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NPR_Table = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    COIJointRating = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
                                    COISingleOrSplitRating = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                                    RateTableNamePayrollDenomination = System.Convert.ToString("SLF_SSPPL_RPU");
                                    RA_Rate = AsHelper.ToDouble(0.065);
                                    JointRationg = AsHelper.ToInt(4);
                                }

                                if (PolicyProductShortName == "SLF_PAR")
                                {
                                    CVTable = System.Convert.ToString("SLF_PAR_GCSV");
                                    MortTable = System.Convert.ToString("SLF_PAR_MORT");
                                    ProductNameSSPPL = System.Convert.ToString("SPAR");
                                    NCPITable = System.Convert.ToString("SLF_PAR_NCPI");
                                    CVViewNameToUse = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NPR_Table = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    COIJointRating = System.Convert.ToString("SLF_PAR_JOINT_RATING");
                                    COISingleOrSplitRating = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
                                    RateTableNameNSP = System.Convert.ToString("SLF_PAR_RPU_NSP");
                                    RateTableNameRiskFactor = System.Convert.ToString("SLF_PAR_RPU_RF");
                                    Interest_Rate = AsHelper.ToDouble(0.035);
                                    RPU_Profit_Rate = AsHelper.ToDouble(0.0225);
                                    RA_Rate = AsHelper.ToDouble(0.025);
                                    JointCharges_Rate = AsHelper.ToDouble(250);
                                    NSP_Misc_Charges_Rate = AsHelper.ToDouble(250);
                                    Prem_Taxes_Rate = AsHelper.ToDouble(1000);
                                    Payroll_Denomination = AsHelper.ToDouble(1000);
                                    JointRationg = AsHelper.ToInt(0);
                                    Risk_Factor_Denomination = AsHelper.ToDouble(0.1);
                                }

                                // The joint path uses the joint rating table of the matched
                                // product.
                                _COIRateTableInUse = COIJointRating;

                                // Here the rating comes from JointRatingPercentKey, not from the
                                // table ratings list.
                                RolePermTableRating = AsHelper.ToDouble((AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey")));

                                // Converted to a count of quarter steps: a joint rating of 0.75
                                // gives 0.75 / 0.25 = 3, which becomes the Duration criterion. A
                                // value that is not a multiple of 0.25 depends on ToInteger's
                                // rounding.
                                JointRatingDuration = AsHelper.ToInteger(RolePermTableRating / 0.25);

                                using (RateRequest IllusRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(_COIRateTableInUse, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                                {
                                    // Unlike the single path, the age criterion is named Age and
                                    // lives type is included, so the joint table needs those
                                    // columns.
                                    IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Age", Constant_WL_SOU_WL_POLICY_MAJOR_ISSUE_AGE); IllusRateRequest.RateCriteria.SetCriteriaFromMapping("Duration", JointRatingDuration);
                                    Rate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(IllusRateRequest);
                                }
                            }

                            // The rating rate scales the COI rate: a Rate of 0.5 with a COI_PVRate
                            // of 4.2 gives 2.10 after rounding.
                            Rate_PV = AsHelper.ToDouble(AsHelper.Round((Rate * COI_PVRate), 2));

                            // For the example face amount: 250000 × 0.001 × 2.10 = 525.00.
                            GrossMortCharge = AsHelper.ToDouble(AsHelper.Round((BaseAmount * 0.001 * Rate_PV), 2));

                            // begin task  - assignment 
                            AsHelper.Resize(ref RatedPremiumsArrayKey, AsHelper.GetMinLength(COITriggerArrayKey));
                            // The rated premium becomes that charge in trigger years and 0
                            // elsewhere, with no policy fee added. The resize uses only the
                            // trigger array.
                            for (int l = 0; l < RatedPremiumsArrayKey.Count; l++)
                            {
                                RatedPremiumsArrayKey[l] = (double?)(GrossMortCharge * COITriggerArrayKey[l].Value);
                            }
                        }

                        // begin task  - assignment 
                        ExtraCommissionRatesArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); ExtraCommissionRatesArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                        // Base segments take their extra-premium commission rates from the shared
                        // base-extra array.
                        ExtraCommissionRatesArrayKey = AsHelper.DeepClone<double?>(BaseExtraCommissionRatesArrayKey);
                    }

                    // Term segments. The owner's position picks primary or secondary keys, and the
                    // segment type picks the plain or the additional term premium keys.
                    if (SegmentType == Constant_FROM_ACROSS_ALL_ROWS_INDEX || SegmentType == Constant_RIDER_TYPE_INDEX_OVERLOAN_WAIVER)
                    {
                        // At most one of these four blocks matches. Their extra arrays come from
                        // the PermTempExtraPremium keys, where the base segment used the effective
                        // temporary flat extra for commissions.
                        if (ClientArrayIndex == 0 && SegmentType == Constant_FROM_ACROSS_ALL_ROWS_INDEX)
                        {
                            UnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermUnratedPremiumArrayKey"));

                            RatedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermRatedPremiumArrayKey"));

                            BasePermFlatExtraPremiumArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermPermFlatExtraPremiumArrayKey"));

                            EffTempFlatExtraPremiumForCommissionsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermPermTempExtraPremiumArrayKey"));
                        }   // endif

                        if (ClientArrayIndex == 0 && SegmentType == Constant_RIDER_TYPE_INDEX_OVERLOAN_WAIVER)
                        {
                            UnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermUnratedPremiumArrayKey"));

                            RatedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermRatedPremiumArrayKey"));

                            BasePermFlatExtraPremiumArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermPermFlatExtraPremiumArrayKey"));

                            EffTempFlatExtraPremiumForCommissionsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermPermTempExtraPremiumArrayKey"));
                        }   // endif

                        if (ClientArrayIndex == 1 && SegmentType == Constant_FROM_ACROSS_ALL_ROWS_INDEX)
                        {
                            UnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermUnratedPremiumArrayKey"));

                            RatedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermRatedPremiumArrayKey"));

                            BasePermFlatExtraPremiumArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermPermFlatExtraPremiumArrayKey"));

                            EffTempFlatExtraPremiumForCommissionsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermPermTempExtraPremiumArrayKey"));
                        }   // endif

                        if (ClientArrayIndex == 1 && SegmentType == Constant_RIDER_TYPE_INDEX_OVERLOAN_WAIVER)
                        {
                            UnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermUnratedPremiumArrayKey"));

                            RatedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermRatedPremiumArrayKey"));

                            BasePermFlatExtraPremiumArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermPermFlatExtraPremiumArrayKey"));

                            EffTempFlatExtraPremiumForCommissionsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermPermTempExtraPremiumArrayKey"));
                        }   // endif

                        // begin task  - assignment 
                        ExtraCommissionRatesArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); ExtraCommissionRatesArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                        // Term segments use the shared term-extra rates for their extra
                        // commissions.
                        ExtraCommissionRatesArrayKey = AsHelper.DeepClone<double?>(TermExtraCommissionRatesArrayKey);
                    }

                    // begin task  - assignment 
                    AnnualizedUnratedPremiumsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); AnnualizedUnratedPremiumsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                    // The annualized arrays start as copies of the raw premiums. On annual
                    // frequency they stay that way and are used directly as the commission bases.
                    AnnualizedUnratedPremiumsArrayKey = AsHelper.DeepClone<double?>(UnratedPremiumsArrayKey);

                    // begin task  - assignment 
                    AnnualizedRatedPremiumsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); AnnualizedRatedPremiumsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                    AnnualizedRatedPremiumsArrayKey = AsHelper.DeepClone<double?>(RatedPremiumsArrayKey);

                    // begin task  - assignment 
                    PermanentFlatAndTotalTemporaryExtraArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); PermanentFlatAndTotalTemporaryExtraArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                    AsHelper.Resize(ref PermanentFlatAndTotalTemporaryExtraArrayKey, AsHelper.GetMinLength(BasePermFlatExtraPremiumArrayKey, EffTempFlatExtraPremiumForCommissionsArrayKey));
                    // The combined extra premium per year is the permanent flat extra plus the
                    // temporary extra, so 40 + 10 gives 50.
                    for (int l = 0; l < PermanentFlatAndTotalTemporaryExtraArrayKey.Count; l++)
                    {
                        PermanentFlatAndTotalTemporaryExtraArrayKey[l] = (double?)((double)BasePermFlatExtraPremiumArrayKey[l].Value + (double)EffTempFlatExtraPremiumForCommissionsArrayKey[l].Value);
                    }

                    // Modal path. Each premium is turned into a per-payment amount with the 0.09
                    // factor and rounded to cents, then multiplied by 12, which replaces the
                    // annualized copies made above.
                    if (CommissionsPremiumFrequency == Constant_WL_PAYMENT_FREQUENCY_MODAL)
                    {
                        AsHelper.Resize(ref ModalUnratedPremiumsArrayKey, AsHelper.GetMinLength(UnratedPremiumsArrayKey));
                        for (int l = 0; l < ModalUnratedPremiumsArrayKey.Count; l++)
                        {
                            // Example: an unrated premium of 1150 gives a rounded 103.50 per
                            // payment.
                            ModalUnratedPremiumsArrayKey[l] = (double?)(AsHelper.Round(Constant_YRT_CD_BASE_GPT_MATERIALITY_MODBASIS_INDICATOR_MIDBASIS * (double)UnratedPremiumsArrayKey[l].Value, 2));
                        }

                        AsHelper.Resize(ref ModalRatedPremiumsArrayKey, AsHelper.GetMinLength(RatedPremiumsArrayKey));
                        for (int l = 0; l < ModalRatedPremiumsArrayKey.Count; l++)
                        {
                            // Rated premiums go through the same factor, so 525.00 becomes 47.25
                            // per payment.
                            ModalRatedPremiumsArrayKey[l] = (double?)(AsHelper.Round(Constant_YRT_CD_BASE_GPT_MATERIALITY_MODBASIS_INDICATOR_MIDBASIS * (double)RatedPremiumsArrayKey[l].Value, 2));
                        }

                        AsHelper.Resize(ref ModalExtraPremiumsArrayKey, AsHelper.GetMinLength(BasePermFlatExtraPremiumArrayKey, EffTempFlatExtraPremiumForCommissionsArrayKey));
                        for (int l = 0; l < ModalExtraPremiumsArrayKey.Count; l++)
                        {
                            // Extras are summed before the factor is applied, so rounding happens
                            // once, on the combined amount: (40 + 10) × 0.09 = 4.50.
                            ModalExtraPremiumsArrayKey[l] = (double?)(AsHelper.Round(Constant_YRT_CD_BASE_GPT_MATERIALITY_MODBASIS_INDICATOR_MIDBASIS * ((double)BasePermFlatExtraPremiumArrayKey[l].Value + (double)EffTempFlatExtraPremiumForCommissionsArrayKey[l].Value), 2));
                        }

                        // The annualized arrays are rebuilt from the modal ones, so their length
                        // follows the modal arrays rather than the earlier copies.
                        AsHelper.Resize(ref AnnualizedUnratedPremiumsArrayKey, AsHelper.GetMinLength(ModalUnratedPremiumsArrayKey));
                        for (int l = 0; l < AnnualizedUnratedPremiumsArrayKey.Count; l++)
                        {
                            // 12 × 103.50 = 1242.00 for the example unrated premium.
                            AnnualizedUnratedPremiumsArrayKey[l] = (double?)(12 * (double)ModalUnratedPremiumsArrayKey[l].Value);
                        }

                        AsHelper.Resize(ref AnnualizedRatedPremiumsArrayKey, AsHelper.GetMinLength(ModalRatedPremiumsArrayKey));
                        for (int l = 0; l < AnnualizedRatedPremiumsArrayKey.Count; l++)
                        {
                            // 12 × 47.25 = 567.00 for the example rated premium.
                            AnnualizedRatedPremiumsArrayKey[l] = (double?)(12 * (double)ModalRatedPremiumsArrayKey[l].Value);
                        }

                        AsHelper.Resize(ref PermanentFlatAndTotalTemporaryExtraArrayKey, AsHelper.GetMinLength(ModalExtraPremiumsArrayKey));
                        for (int l = 0; l < PermanentFlatAndTotalTemporaryExtraArrayKey.Count; l++)
                        {
                            // 12 × 4.50 = 54.00 for the example extra.
                            PermanentFlatAndTotalTemporaryExtraArrayKey[l] = (double?)(12 * (double)ModalExtraPremiumsArrayKey[l].Value);
                        }
                    }   // endif premium mode 12

                    // The commission coverage type for this segment comes from the rules model,
                    // and its rate array is fetched per segment, unlike the three shared arrays.
                    CommissionsTypeFromMap = System.Convert.ToString((AsHelper.ItemAtIndex(WLSegmentRulesModel, "CommissionsTypeFromMap")));

                    CommissionRatesArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); CommissionRatesArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                    using (RateRequest CommissionRateTable = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(Constant_SEGMENTSEARCHCRITERIA_SLF_SSPPL_COMM, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        CommissionRateTable.RateCriteria.SetCriteriaFromMapping("CoverageType", CommissionsTypeFromMap);
                        CommissionRatesArrayKey = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(CommissionRateTable, Constant_ONE, YearsToIllustrate);
                    }

                    // begin task  - assignment 
                    AsHelper.Resize(ref UnratedCommissionsArrayKey, AsHelper.GetMinLength(CommissionRatesArrayKey, AnnualizedUnratedPremiumsArrayKey));
                    for (int l = 0; l < UnratedCommissionsArrayKey.Count; l++)
                    {
                        // The unrated commission per year is the rate times the annualized unrated
                        // premium, rounded to cents: 0.5 × 1242.00 = 621.00.
                        UnratedCommissionsArrayKey[l] = (double?)(AsHelper.Round((double)CommissionRatesArrayKey[l].Value * (double)AnnualizedUnratedPremiumsArrayKey[l].Value, 2));
                    }

                    // begin task  - assignment 
                    AsHelper.Resize(ref RatedCommissionsArrayKey, AsHelper.GetMinLength(CommissionRatesArrayKey, AnnualizedRatedPremiumsArrayKey));
                    // Rated premiums use the same per-segment rate array as unrated ones, so 0.5 ×
                    // 567.00 gives 283.50.
                    for (int l = 0; l < RatedCommissionsArrayKey.Count; l++)
                    {
                        RatedCommissionsArrayKey[l] = (double?)(AsHelper.Round((double)CommissionRatesArrayKey[l].Value * (double)AnnualizedRatedPremiumsArrayKey[l].Value, 2));
                    }

                    // begin task  - assignment 
                    AsHelper.Resize(ref ExtraCommissionsArrayKey, AsHelper.GetMinLength(ExtraCommissionRatesArrayKey, PermanentFlatAndTotalTemporaryExtraArrayKey));
                    for (int l = 0; l < ExtraCommissionsArrayKey.Count; l++)
                    {
                        // Extra commission uses the extra-rate array chosen by segment kind: with
                        // a rate of 0.1 and an extra of 54.00, it gives 5.40.
                        ExtraCommissionsArrayKey[l] = (double?)(AsHelper.Round((double)ExtraCommissionRatesArrayKey[l].Value * (double)PermanentFlatAndTotalTemporaryExtraArrayKey[l].Value, 2));
                    }

                    // begin task  - assignment 
                    AsHelper.Resize(ref SegmentCommissionArrayKey, AsHelper.GetMinLength(UnratedCommissionsArrayKey, RatedCommissionsArrayKey, ExtraCommissionsArrayKey));
                    for (int l = 0; l < SegmentCommissionArrayKey.Count; l++)
                    {
                        // The segment commission is the three parts added with no further
                        // rounding: 621.00 + 283.50 + 5.40 = 909.90. Its length comes from all
                        // three arrays, so one short array shortens the whole segment result.
                        SegmentCommissionArrayKey[l] = (double?)((double)UnratedCommissionsArrayKey[l].Value + (double)RatedCommissionsArrayKey[l].Value + (double)ExtraCommissionsArrayKey[l].Value);
                    }
                }

                // Rider segments: every code that is neither base nor term. Exactly one of the two
                // blocks runs for each segment, since their conditions are opposites, so
                // SegmentCommissionArrayKey is always rewritten for the current segment.
                if (SegmentType != Constant_WL_INDEX && SegmentType != Constant_FROM_ACROSS_ALL_ROWS_INDEX && SegmentType != Constant_RIDER_TYPE_INDEX_OVERLOAN_WAIVER)
                {
                    // begin task  - assignment 
                    AnnualizedUnratedPremiumsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); AnnualizedUnratedPremiumsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                    // Each rider code picks one stored total premium array. For the first three
                    // codes the owner's position chooses primary or secondary; the rest read a
                    // single policy-level key. A code matching none leaves the array as the empty
                    // list set just above.
                    if (SegmentType == Constant_RIDER_TYPE_INDEX_WAIVER_OF_PREMIUM_DATE_CHANGE)   // if
                    {
                        if (ClientArrayIndex == 0)  // if
                        {
                            AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey"));
                        }   // endif

                        if (ClientArrayIndex == 1)  // if
                        {
                            AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey"));
                        }   // endif
                    }   // endif

                    if (SegmentType == Constant_RIDER_TYPE_INDEX_TERM_CONVERSION)   // if
                    {
                        if (ClientArrayIndex == 0)  // if
                        {
                            AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey"));
                        }   // endif

                        if (ClientArrayIndex == 1)  // if
                        {
                            AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey"));
                        }   // endif
                    }   // endif

                    if (SegmentType == Constant_RIDER_TYPE_INDEX_ACCIDENTAL_DEATH_BENEFIT)   // if
                    {
                        if (ClientArrayIndex == 0)  // if
                        {
                            AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey"));
                        }   // endif

                        if (ClientArrayIndex == 1)  // if
                        {
                            AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey"));
                        }   // endif
                    }   // endif

                    if (SegmentType == Constant_RIDER_TYPE_INDEX_GUARANTEED_INSURABILITY)   // if
                    {
                        AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey"));
                    }   // endif

                    if (SegmentType == Constant_RIDER_TYPE_INDEX_BONUS_VALUE_PAID_UP_RIDER)  // if
                    {
                        AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey"));
                    }   // endif

                    if (SegmentType == Constant_RIDER_TYPE_INDEX_WL_ADDITIONS_RIDER)   // if
                    {
                        AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalOWBPremiumArrayKey"));
                    }   // endif

                    if (SegmentType == Constant_RIDER_TYPE_INDEX_RETURN_OF_PREMIUM_DEATH_BENEFIT)   // if
                    {
                        AnnualizedUnratedPremiumsArrayKey = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalROPDPremiumArrayKey"));
                    }   // endif

                    // begin task  - assignment 
                    AnnualizedBenefitPremiumsArrayKey = new List<double?>(AsHelper.ToInt(Constant_ZERO)); AnnualizedBenefitPremiumsArrayKey.AddRange(Enumerable.Repeat((double?)(Constant_ZERO), AsHelper.ToInt(Constant_ZERO))); // Initalize Variable 
                    // Benefit premiums start as a copy of the stored rider premium, and are
                    // rebased only on modal frequency.
                    AnnualizedBenefitPremiumsArrayKey = AsHelper.DeepClone<double?>(AnnualizedUnratedPremiumsArrayKey);

                    // Same modal conversion as the base and term path: an annual 200 becomes 18.00
                    // per payment, then 216.00.
                    if (CommissionsPremiumFrequency == Constant_WL_PAYMENT_FREQUENCY_MODAL)
                    {
                        AsHelper.Resize(ref ModalUnratedPremiumsArrayKey, AsHelper.GetMinLength(AnnualizedUnratedPremiumsArrayKey));
                        for (int l = 0; l < ModalUnratedPremiumsArrayKey.Count; l++)
                        {
                            ModalUnratedPremiumsArrayKey[l] = (double?)(AsHelper.Round(Constant_YRT_CD_BASE_GPT_MATERIALITY_MODBASIS_INDICATOR_MIDBASIS * (double)AnnualizedUnratedPremiumsArrayKey[l].Value, 2));
                        }

                        AsHelper.Resize(ref AnnualizedBenefitPremiumsArrayKey, AsHelper.GetMinLength(ModalUnratedPremiumsArrayKey));
                        for (int l = 0; l < AnnualizedBenefitPremiumsArrayKey.Count; l++)
                        {
                            AnnualizedBenefitPremiumsArrayKey[l] = (double?)(12 * (double)ModalUnratedPremiumsArrayKey[l].Value);
                        }
                    }   // endif  premium mode 12

                    // begin task  - assignment 
                    AsHelper.Resize(ref SegmentCommissionArrayKey, AsHelper.GetMinLength(BenefitCommissionRatesArrayKey, AnnualizedBenefitPremiumsArrayKey));
                    // All rider commissions share the benefit rate array fetched before the loop:
                    // a rate of 0.05 on a 216.00 benefit premium gives 10.80.
                    for (int l = 0; l < SegmentCommissionArrayKey.Count; l++)
                    {
                        SegmentCommissionArrayKey[l] = (double?)(AsHelper.Round((double)BenefitCommissionRatesArrayKey[l].Value * (double)AnnualizedBenefitPremiumsArrayKey[l].Value, 2));
                    }
                }

                // Base segments add into the base sum only.
                if (SegmentType == Constant_WL_INDEX)
                {
                    // Running sum across base segments. The accumulator is resized using itself
                    // and the segment result before adding, so a shorter segment array also
                    // shortens the base sum for every later segment. The loop reads the earlier
                    // entries, so the sum relies on the resize keeping them.
                    AsHelper.Resize(ref BaseCommissionArrayKey, AsHelper.GetMinLength(BaseCommissionArrayKey, SegmentCommissionArrayKey));
                    for (int l = 0; l < BaseCommissionArrayKey.Count; l++)
                    {
                        // Adding a segment's 909.90 to a starting 0 gives 909.90 for that year.
                        BaseCommissionArrayKey[l] = (double?)((double)BaseCommissionArrayKey[l].Value + (double)SegmentCommissionArrayKey[l].Value);
                    }
                }

                // Non-base segments add into the benefit sum, but only when they produced values.
                // This check keeps an empty segment result, such as a rider code with no premium
                // key, out of the resize.
                if (SegmentType != Constant_WL_INDEX && SegmentCommissionArrayKey.Count > 0)
                {
                    AsHelper.Resize(ref BenefitCommissionArrayKey, AsHelper.GetMinLength(BenefitCommissionArrayKey, SegmentCommissionArrayKey));
                    for (int l = 0; l < BenefitCommissionArrayKey.Count; l++)
                    {
                        BenefitCommissionArrayKey[l] = (double?)((double)BenefitCommissionArrayKey[l].Value + (double)SegmentCommissionArrayKey[l].Value);
                    }
                }
            }

            // begin task  -  // TOTAL_COMMISSION_PROPERTY
            AsHelper.Resize(ref TotalCommissionArrayKey, AsHelper.GetMinLength(BaseCommissionArrayKey, BenefitCommissionArrayKey));
            // The total is base plus benefit for each year, and its length follows the two sums:
            // 909.90 + 10.80 = 920.70.
            for (int l = 0; l < TotalCommissionArrayKey.Count; l++)
            {
                TotalCommissionArrayKey[l] = (double?)((double)BaseCommissionArrayKey[l].Value + (double)BenefitCommissionArrayKey[l].Value);
            }

            // Read from the illustration input, not from the premium collection.
            CommissionOverrideRateValue = AsHelper.ToDouble((AsHelper.ItemAtIndex(IllustrationInputDataCollection, "CommissionOverrideRateKey")));

            // begin task  -  // TOTAL_POLICY_COMPENSATION_PROPERTY
            TotalPolicyCompensationArrayKey = AsHelper.DeepClone<double?>(TotalCommissionArrayKey);

            // Only a positive override changes anything, and only in year one. Otherwise total
            // policy compensation equals total commission year by year.
            if (CommissionOverrideRateValue > Constant_ZERO_PERCENT)
            {
                TotalCommissionArrayKeyFirstElement = AsHelper.ToDouble((AsHelper.ItemAtIndex((System.Collections.IList)TotalCommissionArrayKey, 0)));

                // Example: a first-year total of 920.70 with an override of 0.1 gives 920.70 × (1
                // + 0.1) = 1012.77 after rounding.
                TotalCommissionArrayKeyFirstElement = AsHelper.ToDouble(AsHelper.Round((TotalCommissionArrayKeyFirstElement * (Constant_ONE_PERCENT + CommissionOverrideRateValue)), 2));

                // Writes index 0 of the compensation array, so the total must have at least one
                // year whenever an override is set; a zero-length list throws here.
                TotalPolicyCompensationArrayKey[0] = (double?)TotalCommissionArrayKeyFirstElement;
            }

            // Results go back into the caller's PremiumsDataCollection under these four keys, and
            // the same dictionary is returned, so callers see the change whether or not they use
            // the return value.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCommissionArrayKey", (object)BaseCommissionArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BenefitCommissionArrayKey", (object)BenefitCommissionArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCommissionArrayKey", (object)TotalCommissionArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPolicyCompensationArrayKey", (object)TotalPolicyCompensationArrayKey);
            return PremiumsDataCollection;
        }
    }
}
