/*
 * Gathers one policy's segment and role data into flat, string-keyed dictionaries, then runs a
 * fixed chain of premium and death benefit calculations and returns the premiums dictionary
 * produced by the last step. The SolveTypeKey in PremiumsDataCollection picks the path. "02" scans
 * every segment of the policy, stores its fields and its roles' fields under keys suffixed with
 * the segment or role GUID, derives effective per-segment values and runs the premium routine
 * matching the segment's product code. "01" reuses the base segment, role lists and trigger flags
 * a "02" pass stored, and reruns the base premium plus any flagged ADB or GIB premiums. Both paths
 * then run the triggered TDB, OWB and ROPD steps and the totals; each premium routine's return
 * value replaces PremiumsDataCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Holds no state apart from the shared AsHelper instance; all working data travels in the
    /// three dictionaries passed to Execute.
    /// </summary>
    public static class Function_WLIllustrationCalcPremiums
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call; if resolution throws, the runtime reports a TypeInitializationException and the
        /// class stays unusable for the life of the process.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// PolicyGUID limits which segments of illusCtx.Policy are processed.
        /// SegmentsDataCollection and RolesDataCollection are written through the caller's
        /// instances, while PremiumsDataCollection is reassigned from each calculation's return
        /// value, so callers must use the returned dictionary.
        /// </summary>
        public static Dictionary<string, object> Execute( IllustrationContext illusCtx, string PolicyGUID , DateTime? IllustrationEffectiveDate , Dictionary<string, object> SegmentsDataCollection , Dictionary<string, object> RolesDataCollection , Dictionary<string, object> PremiumsDataCollection  )
        {
            //initialize locals
            double local_MaxCoverageAmount = 0;
            // local_True and local_False are set to 1 and 0 below; the trigger keys take these
            // values and are later compared with local_OneFloat, which also holds 1.
            int local_True = 0;
            double local_One = 0;
            double local_Zero = 0;
            int local_False = 0;
            int local_MinusOne = 0;
            double local_MinusOneFloat = 0;
            string local_CheckBoxCHECKED = "";
            string local_CheckBoxUNCHECKED = "";
            bool local_True1 = false;
            bool local_False1 = false;
            string local_OptionUnAdjusted = "";
            string local_OptionAdjusted = "";
            int local_OneFloat = 0;
            int local_ZeroFloat = 0;
            string local_PremiumSolveDefault = "";
            double local_Float = 0;
            int local_n = 0;
            string local_WLProductCodeSSPPL = "";
            string local_WLTDBProductCodeADB = "";
            string local_WLCTBProductCodePWB = "";
            string local_WLCTBProductCodeCWB = "";
            string local_WLProductCodePCB = "";
            string local_WLTDBProductCodeTDB = "";
            string local_WLOWBProductCodePO = "";
            string local_WLOWBProductCodeOWB = "";
            string local_WLGIBProductCodeTGIB = "";
            string local_WLGIBProductCodeOGIB = "";
            string local_WLBVToDateProductCodeBVPB = "";
            string local_WLROPDProductCodeBrOCCIB = "";
            string local_WLProductCodeST = "";
            string local_AdjustSegmentAmountAtMaxCoverageAmount = "";
            string local_AdjustSegmentAmountAtMinCoverageAmount = "";
            string local_TDBDistributionModelDependingPremium = "";
            string local_OWBDistributionModelDependingPremium = "";
            string local_OWBTDBDistributionModelDependingPremium = "";
            string local_ROPDDistributionModelDependingPremium = "";
            string local_NoDistributionModelDependingPremium = "";
            int local_CTBRiderPremiumDistributionMarketLossofTime = 0;
            int local_CTBRiderPremiumDistributionAwayFromHomeMarket = 0;
            int local_CTBRiderPremiumDistributionOperatingRoom = 0;
            int local_CTBRiderPremiumDistributionCoronaryKey = 0;
            int local_CTBRiderPremiumDistributionStroke = 0;
            int local_AttainedAgeAtMaxEvaluationAge = 0;
            int local_AttainedAgeAtHalfwayOverMaxEvaluationAge = 0;
            int local_PermTablesRatingClassSubStandardMaleAggressive = 0;
            int local_PermTablesRatingClassSubStandardFemaleAggressive = 0;
            int local_PermTablesRatingClassSubStandardMaleStandard = 0;
            int local_PermTablesRatingClassSubStandardFemaleStandard = 0;
            int local_PermTablesRatingClassSubStandardMaleConservative = 0;
            int local_PermTablesRatingClassSubStandardFemaleConservative = 0;
            int local_PermTablesRatingClassSubStandardFlatMale = 0;
            int local_PermTablesRatingClassSubStandardFlatFemale = 0;
            int local_PermTablesRatingClassSubStandardJuvenileMale = 0;
            double local_FutureValueExponentFactorKey = 0;
            int local_ExponentFactorDecimalPrecision = 0;
            double local_AnnualRateofCompoundInterest = 0;
            string local_PolicyClientRelationBeneficialOwner = "";
            string local_PolicyClientRelationBeneficiaryDesignation = "";
            string local_PolicyClientRelationPayor = "";
            string local_PolicyClientRelationPolicyOwnership = "";
            string local_PolicyClientRelationCrossOwner = "";
            string local_PolicyClientRelationIrrevocableNominee = "";
            string local_PolicyClientRelationRevocableNominee = "";
            string local_PolicyClientRelationAssignee = "";
            string local_PolicyClientRelationInsuredLife = "";
            string local_PolicyClientRelationSecondInsured = "";
            string local_PolicyClientRelationJointlyInsured = "";
            string local_PolicyClientRelationPrincipalInsured = "";
            string local_PolicyClientRelationTrustee = "";
            string local_PolicyClientRelationTrustor = "";
            string local_PolicyClientRelationCustodian = "";
            string local_PolicyClientRelationBeneficiariesVestedIntrest = "";
            string local_PolicyClientRelationBeneficiariesVestedNoncontingent = "";
            string local_PolicyClientRelationBeneficiariesVestedDiscretionary = "";
            string local_PolicyClientRelationOtherOtherFiduciary = "";
            string local_PolicyClientRelationBeneficiarySupplementalTrust = "";
            string local_PolicyClientRelationBeneficiaryIndividual = "";
            string local_PolicyClientRelationBeneficiaryLineageTrust = "";
            string local_PolicyClientRelationBeneficiaryOtherTrust = "";
            string local_PolicyClientRelationBeneficiaryIrrevocableInsurance = "";
            string local_PolicyClientRelationBeneficiaryTrustGifts = "";
            string local_PolicyClientRelationBeneficiaryTrustGiftsPSC7702Flip = "";
            string local_PolicyClientRelationSecondaryBeneficiary = "";
            string local_PolicyClientRelationDirector = "";
            string local_PolicyClientRelationDependent = "";
            double local_MaxReasonableAge = 0;
            string local_WLProductCodeWLBase10Pay = "";
            string local_WLProductCodeWLBase15Pay = "";
            string local_WLProductCodeWLBase20Pay = "";
            string local_WLProductCodeDYR100Base = "";
            string local_AnchorKeyRoleCode = "";
            string local_PremiumSolveSemiAnnual = "";
            string local_PremiumSolveQuarterly = "";
            string local_PremiumSolveMonthlyEFT = "";
            string local_PremiumSolveLimPayFundedByPPO = "";
            string local_WLContractStatus = "";
            string local_ReferenceCode = "";
            string local_DistributionModelCurnt = "";
            string local_WLContractStatusIssued = "";
            string local_WLContractStatusRescinded = "";
            string local_WLContractStatusCancelled = "";
            string local_WLContractStatusLapsed = "";
            int local_WLSegmentsCount = 0;
            int local_MaxSegmentsCount = 0;
            string local_SolveTypeKey = "";
            // Declared at method scope because the "01" path reuses the segment GUID and product
            // code for the base segment and then for each adjustable segment.
            string local_SegmentGUID = "";
            string local_SegmentProductCode = "";
            // Also reused by the "01" path, where it is replaced by a role list read back from
            // SegmentsDataCollection.
            List<String> local_SegmentRolesGUIDArray = new List<String>();
            // Default to 0 and change only if the "02" path sets them or the "01" path reads them
            // back, so any other solve type skips the TDB, OWB and ROPD steps.
            int local_TDBTriggerKey = 0;
            int local_OWBTriggerKey = 0;
            int local_ROPDTriggerKey = 0;

            // initialize locals
            local_MaxCoverageAmount = AsHelper.ToDouble(999999999999);
            local_True = AsHelper.ToInt(1);
            local_One = AsHelper.ToDouble(1);
            local_Zero = AsHelper.ToDouble(0);
            local_False = AsHelper.ToInt(0);
            local_MinusOne = AsHelper.ToInt(-1);
            local_MinusOneFloat = AsHelper.ToDouble(-1d);
            local_CheckBoxCHECKED = Convert.ToString("CHECKED");
            local_CheckBoxUNCHECKED = Convert.ToString("UNCHECKED");
            // local_True1 is the value the ADB and GIB adjusted flags are compared with on the
            // "01" path.
            local_True1 = AsHelper.ToBool(true);
            local_False1 = AsHelper.ToBool(false);
            local_OptionUnAdjusted = Convert.ToString("01");
            local_OptionAdjusted = Convert.ToString("00");
            // local_OneFloat (1) is the value each trigger key must equal for its rider premium to
            // run.
            local_OneFloat = AsHelper.ToInt(1);
            // local_ZeroFloat (0) is compared with the Exists result, converted to int, to spot a
            // client GUID not yet in the client list.
            local_ZeroFloat = AsHelper.ToInt(0);
            local_PremiumSolveDefault = Convert.ToString("NA");
            local_Float = AsHelper.ToDouble(3.141592);
            local_n = AsHelper.ToInt(2);
            local_WLProductCodeSSPPL = Convert.ToString("01");
            local_WLTDBProductCodeADB = Convert.ToString("02");
            local_WLCTBProductCodePWB = Convert.ToString("01");
            local_WLCTBProductCodeCWB = Convert.ToString("03");
            local_WLProductCodePCB = Convert.ToString("01");
            local_WLTDBProductCodeTDB = Convert.ToString("12");
            local_WLOWBProductCodePO = Convert.ToString("99");
            local_WLOWBProductCodeOWB = Convert.ToString("T10");
            local_WLGIBProductCodeTGIB = Convert.ToString("T10RPB");
            local_WLGIBProductCodeOGIB = Convert.ToString("T15");
            local_WLBVToDateProductCodeBVPB = Convert.ToString("T20");
            local_WLROPDProductCodeBrOCCIB = Convert.ToString("T30");
            local_WLProductCodeST = Convert.ToString("01");
            local_AdjustSegmentAmountAtMaxCoverageAmount = Convert.ToString("02");
            local_AdjustSegmentAmountAtMinCoverageAmount = Convert.ToString("03");
            local_TDBDistributionModelDependingPremium = Convert.ToString("01");
            local_OWBDistributionModelDependingPremium = Convert.ToString("03");
            local_OWBTDBDistributionModelDependingPremium = Convert.ToString("02");
            local_ROPDDistributionModelDependingPremium = Convert.ToString("04");
            local_NoDistributionModelDependingPremium = Convert.ToString("00");
            local_CTBRiderPremiumDistributionMarketLossofTime = AsHelper.ToInt(100);
            local_CTBRiderPremiumDistributionAwayFromHomeMarket = AsHelper.ToInt(85);
            local_CTBRiderPremiumDistributionOperatingRoom = AsHelper.ToInt(70);
            local_CTBRiderPremiumDistributionCoronaryKey = AsHelper.ToInt(70);
            local_CTBRiderPremiumDistributionStroke = AsHelper.ToInt(20);
            local_AttainedAgeAtMaxEvaluationAge = AsHelper.ToInt(55);
            local_AttainedAgeAtHalfwayOverMaxEvaluationAge = AsHelper.ToInt(10);
            local_PermTablesRatingClassSubStandardMaleAggressive = AsHelper.ToInt(60);
            local_PermTablesRatingClassSubStandardFemaleAggressive = AsHelper.ToInt(60);
            local_PermTablesRatingClassSubStandardMaleStandard = AsHelper.ToInt(70);
            local_PermTablesRatingClassSubStandardFemaleStandard = AsHelper.ToInt(70);
            local_PermTablesRatingClassSubStandardMaleConservative = AsHelper.ToInt(25);
            local_PermTablesRatingClassSubStandardFemaleConservative = AsHelper.ToInt(17);
            local_PermTablesRatingClassSubStandardFlatMale = AsHelper.ToInt(18);
            local_PermTablesRatingClassSubStandardFlatFemale = AsHelper.ToInt(16);
            local_PermTablesRatingClassSubStandardJuvenileMale = AsHelper.ToInt(9);
            local_FutureValueExponentFactorKey = AsHelper.ToDouble(1.035);
            local_ExponentFactorDecimalPrecision = AsHelper.ToInt(8);
            local_AnnualRateofCompoundInterest = AsHelper.ToDouble(0.09);
            local_PolicyClientRelationBeneficialOwner = Convert.ToString("37");
            // Role code "01": roles carrying it are listed as segment owners and kept out of
            // RolesDataCollection and out of the role list used for the effective values.
            local_PolicyClientRelationBeneficiaryDesignation = Convert.ToString("01");
            local_PolicyClientRelationPayor = Convert.ToString("35");
            local_PolicyClientRelationPolicyOwnership = Convert.ToString("20");
            local_PolicyClientRelationCrossOwner = Convert.ToString("07");
            local_PolicyClientRelationIrrevocableNominee = Convert.ToString("00");
            local_PolicyClientRelationRevocableNominee = Convert.ToString("01");
            local_PolicyClientRelationAssignee = Convert.ToString("02");
            local_PolicyClientRelationInsuredLife = Convert.ToString("00");
            local_PolicyClientRelationSecondInsured = Convert.ToString("01");
            local_PolicyClientRelationJointlyInsured = Convert.ToString("02");
            local_PolicyClientRelationPrincipalInsured = Convert.ToString("00");
            local_PolicyClientRelationTrustee = Convert.ToString("04");
            local_PolicyClientRelationTrustor = Convert.ToString("71");
            local_PolicyClientRelationCustodian = Convert.ToString("34");
            local_PolicyClientRelationBeneficiariesVestedIntrest = Convert.ToString("01");
            local_PolicyClientRelationBeneficiariesVestedNoncontingent = Convert.ToString("02");
            local_PolicyClientRelationBeneficiariesVestedDiscretionary = Convert.ToString("03");
            local_PolicyClientRelationOtherOtherFiduciary = Convert.ToString("04");
            // This "04", together with "08", "80", "34", "22", "75", "78", "76", "77" and "71" set
            // below, are the values the segment product code is compared with when choosing which
            // premium calculation to run.
            local_PolicyClientRelationBeneficiarySupplementalTrust = Convert.ToString("04");
            local_PolicyClientRelationBeneficiaryIndividual = Convert.ToString("22");
            local_PolicyClientRelationBeneficiaryLineageTrust = Convert.ToString("34");
            local_PolicyClientRelationBeneficiaryOtherTrust = Convert.ToString("75");
            local_PolicyClientRelationBeneficiaryIrrevocableInsurance = Convert.ToString("76");
            local_PolicyClientRelationBeneficiaryTrustGifts = Convert.ToString("77");
            local_PolicyClientRelationBeneficiaryTrustGiftsPSC7702Flip = Convert.ToString("78");
            local_PolicyClientRelationSecondaryBeneficiary = Convert.ToString("08");
            local_PolicyClientRelationDirector = Convert.ToString("80");
            local_PolicyClientRelationDependent = Convert.ToString("71");
            local_MaxReasonableAge = AsHelper.ToDouble(100d);
            local_WLProductCodeWLBase10Pay = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
            local_WLProductCodeWLBase15Pay = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
            local_WLProductCodeWLBase20Pay = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
            local_WLProductCodeDYR100Base = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
            local_AnchorKeyRoleCode = Convert.ToString("ANCHOR");
            local_MaxReasonableAge = AsHelper.ToDouble(100d);
            local_PremiumSolveSemiAnnual = Convert.ToString("01");
            local_PremiumSolveQuarterly = Convert.ToString("02");
            local_PremiumSolveMonthlyEFT = Convert.ToString("03");
            // A SolveTypeKey of "01" selects the recalculation path, which depends on entries a
            // "02" pass already stored.
            local_PremiumSolveLimPayFundedByPPO = Convert.ToString("01");
            // A SolveTypeKey of "02" selects the full scan of the policy's segments and roles.
            local_WLContractStatus = Convert.ToString("02");
            local_ReferenceCode = Convert.ToString("1618");
            // Passed to Function_CalculateAge when deriving each role's issue age.
            local_DistributionModelCurnt = Convert.ToString("01");
            local_WLContractStatusIssued = Convert.ToString("02");
            local_WLContractStatusRescinded = Convert.ToString("03");
            local_WLContractStatusCancelled = Convert.ToString("04");
            local_WLContractStatusLapsed = Convert.ToString("05");
            local_WLSegmentsCount = AsHelper.ToInt(0);
            local_MaxSegmentsCount = AsHelper.ToInt(11);

            // The two tested values differ, so at most one path runs. A null value converts to an
            // empty string and matches neither, leaving the three rider steps skipped at trigger 0
            // and only the two totals to run.
            local_SolveTypeKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey"));
            // Full pass: every segment of the policy is recorded and priced, and the rider trigger
            // flags are saved for a later "01" pass.
            if ((local_SolveTypeKey)==(local_WLContractStatus)) {
            // Declare WorkLists
            List<String> WLSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0));
            WLSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
            
            List<String> WLClientsGUIDArray = new List<String>(AsHelper.ToInt(0));
            WLClientsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
            
            // Cleared before the scan so that a flag ends up as 1 only if this pass finds a
            // segment with the matching product code.
            local_TDBTriggerKey = AsHelper.ToInt(local_False);
            local_OWBTriggerKey = AsHelper.ToInt(local_False);
            local_ROPDTriggerKey = AsHelper.ToInt(local_False);
            // Description: Segment
            var Property16 = illusCtx.Policy.Segments;
            // Walks every segment on the policy by index; a segment whose PolicyGUID differs from
            // the argument is skipped entirely and nothing is recorded for it.
            for (int index1 = 0; index1 < Property16.Count; index1++)
            {
            var local_Segment = Property16[index1];
            // Segment fields are read by property name through AsHelper.GetProperty, and each is
            // stored in SegmentsDataCollection under a key made of a field label and the segment
            // GUID, e.g. "SegmentAmount_" followed by the GUID.
            var local_SegmentPolicyGUID = Convert.ToString(AsHelper.GetProperty(local_Segment,"PolicyGUID"));
            if ((local_SegmentPolicyGUID)==(PolicyGUID))
            {
            // Begin Assignment Operation
            local_SegmentGUID = Convert.ToString(AsHelper.GetProperty(local_Segment,"SegmentGUID"));

            // End Assignment Operation
            // Add string to the list
            AsHelper.AppendTo(ref WLSegmentsGUIDArray,local_SegmentGUID );

            // Begin Assignment Operation
            local_SegmentProductCode = Convert.ToString(AsHelper.GetProperty(local_Segment,"ProductCode"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentProductCode_"+local_SegmentGUID,local_SegmentProductCode);

            // Begin Assignment Operation
            var local_SegmentIssueDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(local_Segment,"SegmentIssueDate"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentIssueDate_"+local_SegmentGUID,local_SegmentIssueDate);

            // Begin Assignment Operation
            var local_LivesType = Convert.ToString(AsHelper.GetProperty(local_Segment,"LivesType"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentLivesType_"+local_SegmentGUID,local_LivesType);

            // Begin Assignment Operation
            var local_SegmentShortName = Convert.ToString(AsHelper.GetProperty(local_Segment,"SegmentShortName"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentShortName_"+local_SegmentGUID,local_SegmentShortName);

            // Begin Assignment Operation
            var local_SegmentAmount = AsHelper.ToDouble(AsHelper.GetProperty(local_Segment,"SegmentAmount"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentAmount_"+local_SegmentGUID,local_SegmentAmount);

            // Begin Assignment Operation
            var local_SegmentExpiryDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(local_Segment,"SegmentExpiryDate"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentExpiryDate_"+local_SegmentGUID,local_SegmentExpiryDate);

            // Begin Assignment Operation
            var local_SegmentOwnersGUIDArray = new List<String>(AsHelper.ToInt(0));
            // Owner and role lists are rebuilt for each segment, so each holds only that segment's
            // entries; the "''" filler is repeated zero times and never appears in them.
            local_SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString("''"),AsHelper.ToInt(0)));

            // End Assignment Operation
            // Begin Assignment Operation
            local_SegmentRolesGUIDArray = new List<String>(AsHelper.ToInt(0));
            // Assigning a new list rather than clearing the old one leaves the list stored for the
            // previous segment untouched.
            local_SegmentRolesGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString("''"),AsHelper.ToInt(0)));

            // End Assignment Operation
            // Description: Role
            var Property17 = illusCtx.Policy.Roles;
            // Every role on the policy is scanned again for each segment, so the work grows with
            // segments times roles; a role is used only if it passes the condition check and
            // carries this segment's GUID.
            for (int index2 = 0; index2 < Property17.Count; index2++)
            {
            var local_Role = Property17[index2];
            // start EvaluateCondition
            {
                // Step 1. Set up the expected parameters for evaluating the condition
                var dictEvalParam2 = new Dictionary<string,object>();
                // The condition helper receives the current SegmentGUID as its only parameter,
                // together with the role itself, and a role it reports as false is skipped.
                dictEvalParam2["SegmentGUID"] =  local_SegmentGUID;

                // Step 2. Resolve the helper instance
                var condHelper = NinjectKernelHelper.GetKernel().Get<IConditionHelper>();

                // Step 3. Evaluate condition
                if (condHelper.ConditionIsFalse(dictEvalParam2, local_Role))
                {
                    // Moves to the next role without touching any list or collection.
                    continue;
                }
            }
            // end EvaluateCondition
            // Begin Assignment Operation
            var local_SegmentGUID2 = Convert.ToString(AsHelper.GetProperty(local_Role,"SegmentGUID"));

            // End Assignment Operation
            if ((local_SegmentGUID2)==(local_SegmentGUID))
            {
            // Begin Assignment Operation
            var local_RoleGUID = Convert.ToString(AsHelper.GetProperty(local_Role,"RoleGUID"));

            // End Assignment Operation

            // Begin Assignment Operation
            var local_RoleCode = Convert.ToString(AsHelper.GetProperty(local_Role,"RoleCode"));

            // End Assignment Operation

            // Begin Assignment Operation
            var local_ClientGUID = Convert.ToString(AsHelper.GetProperty(local_Role,"ClientGUID"));

            // End Assignment Operation
            if ((local_RoleCode)==(local_PolicyClientRelationBeneficiaryDesignation))
            {
            // Add string to the list
            AsHelper.AppendTo(ref local_SegmentOwnersGUIDArray,local_ClientGUID );
            }
            // Roles with a code other than the owner code "01" feed RolesDataCollection under keys
            // suffixed with the role GUID and join this segment's role list, which the
            // effective-value functions and premium routines later receive. Example: a segment
            // with one role coded "01" and one coded "00" gets owners [client GUID of the first]
            // and roles [role GUID of the second].
            if ((local_RoleCode)!=(local_PolicyClientRelationBeneficiaryDesignation))
            {
            // Maps the role GUID to the client GUID behind it.
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleClientGUID_"+local_RoleGUID,local_ClientGUID);

            // Add string to the list
            AsHelper.AppendTo(ref local_SegmentRolesGUIDArray,local_RoleGUID );

            // Begin Assignment Operation
            var local_DateOfBirth = AsHelper.ConvertToDateTime(AsHelper.GetProperty(local_Role,"DateOfBirth"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"DateOfBirth_"+local_RoleGUID,local_DateOfBirth);

            // Begin Assignment Operation
            var local_RoleIssueAge = AsHelper.ToInt(Function_CalculateAge.Execute(illusCtx, local_DateOfBirth , local_SegmentIssueDate , local_DistributionModelCurnt ));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleIssueAge_"+local_RoleGUID,local_RoleIssueAge);

            // Begin Assignment Operation
            var local_Gender = Convert.ToString(AsHelper.GetProperty(local_Role,"Gender"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleGender_"+local_RoleGUID,local_Gender);

            // Begin Assignment Operation
            var local_TobaccoPremiumBasis = Convert.ToString(AsHelper.GetProperty(local_Role,"TobaccoPremiumBasis"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleTobaccoPremiumBasis_"+local_RoleGUID,local_TobaccoPremiumBasis);

            // Begin Assignment Operation
            var local_UnderwritingClass = Convert.ToString(AsHelper.GetProperty(local_Role,"UnderwritingClass"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleUnderwritingClass_"+local_RoleGUID,local_UnderwritingClass);

            // Begin Assignment Operation
            var local_PermTableRating = AsHelper.ToDouble(AsHelper.GetProperty(local_Role,"PermTableRating"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RolePermTableRating_"+local_RoleGUID,local_PermTableRating);

            // Begin Assignment Operation
            var local_PermFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(local_Role,"PermFlatExtraAmt"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RolePermFlatExtraAmt_"+local_RoleGUID,local_PermFlatExtraAmt);

            // Begin Assignment Operation
            var local_TempFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(local_Role,"TempFlatExtraAmt"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleTempFlatExtraAmt_"+local_RoleGUID,local_TempFlatExtraAmt);

            // Begin Assignment Operation
            var local_TempFlatExtraStartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(local_Role,"TempFlatExtraStartDate"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleTempFlatExtraStartDate_"+local_RoleGUID,local_TempFlatExtraStartDate);

            // Begin Assignment Operation
            var local_TempFlatExtraEndDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(local_Role,"TempFlatExtraEndDate"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(RolesDataCollection,"RoleTempFlatExtraEndDate_"+local_RoleGUID,local_TempFlatExtraEndDate);
            }
            // Runs for every role matched to this segment, owners included, and appends the client
            // GUID only when Exists, as int, is 0, so the list keeps each client once across all
            // segments. Example: client C holding roles on two segments is added on the first and
            // skipped on the second.
            if ((AsHelper.ToInt(AsHelper.Exists<String>(WLClientsGUIDArray,local_ClientGUID)))==(local_ZeroFloat))
            {
            // Add string to the list
            AsHelper.AppendTo(ref WLClientsGUIDArray,local_ClientGUID );
            }
            }
            }
            // The cumulative segment and client lists are written again after each segment, so
            // once the scan ends these keys hold every matching segment and every distinct client.
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentsGUIDArrayKey",WLSegmentsGUIDArray);
            AsHelper.CollectionSetValue(SegmentsDataCollection,"ClientsGUIDArrayKey",WLClientsGUIDArray);
            // Stored per segment GUID; the "01" path and its adjustable-segment loop read the role
            // list back through this key.
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentOwnersGUIDArray_"+local_SegmentGUID,local_SegmentOwnersGUIDArray);
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentRolesGUIDArray_"+local_SegmentGUID,local_SegmentRolesGUIDArray);

            // Begin Assignment Operation
            var local_EffPermFlatExtraAmt = AsHelper.ToDouble(Function_WLIllustrationCalcEffPermFlatExtraAmt.Execute(illusCtx, local_SegmentRolesGUIDArray , RolesDataCollection ));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"EffPermFlatExtraAmt_"+local_SegmentGUID,local_EffPermFlatExtraAmt);

            // Begin Assignment Operation
            var local_EffGender = Function_WLIllustrationCalcEffGender.Execute(illusCtx, local_SegmentRolesGUIDArray , RolesDataCollection );

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"EffGender_"+local_SegmentGUID,local_EffGender);

            // Begin Assignment Operation
            var local_EffIssueAge = AsHelper.ToInt(Function_WLIllustrationCalcEffIssueAge.Execute(illusCtx, local_SegmentRolesGUIDArray , RolesDataCollection , IllustrationEffectiveDate , local_LivesType  ));

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"EffIssueAge_"+local_SegmentGUID,local_EffIssueAge);

            // Begin Assignment Operation
            var local_EffTobacco = Function_WLIllustrationCalcEffTobacco.Execute(illusCtx, local_SegmentRolesGUIDArray , RolesDataCollection );

            // End Assignment Operation
            AsHelper.CollectionSetValue(SegmentsDataCollection,"EffTobaccoPremiumBasis_"+local_SegmentGUID,local_EffTobacco);

            // Product code "04" marks the base segment, and its GUID becomes BaseSegmentGUIDKey,
            // which the "01" path relies on; if several matching segments carry this code, the
            // last one scanned overwrites the earlier ones.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiarySupplementalTrust))))
            {
            AsHelper.CollectionSetValue(SegmentsDataCollection,"BaseSegmentGUIDKey",local_SegmentGUID);
            // Total coverage is taken from the full segment amount before the requested
            // enhancement is subtracted. Example: amount 500000 with RequestedEnhancementAmountKey
            // 100000 stores 500000 here and 400000 as this segment's SegmentAmount_ entry.
            AsHelper.CollectionSetValue(PremiumsDataCollection,"TotalCoverageAmountKey",local_SegmentAmount);
            // Begin Assignment Operation
            var local_RequestedEnhancementAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection,"RequestedEnhancementAmountKey"));

            // End Assignment Operation
            local_SegmentAmount = local_SegmentAmount - local_RequestedEnhancementAmount;
            // The reduced amount overwrites the entry stored earlier in this iteration and is in
            // place before the base premium calculation is called.
            AsHelper.CollectionSetValue(SegmentsDataCollection,"SegmentAmount_"+local_SegmentGUID,local_SegmentAmount);

            // Description: Calculate Base Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcBasePremium.Execute(
            illusCtx, local_SegmentGUID, local_SegmentRolesGUIDArray,
            IllustrationEffectiveDate, RolesDataCollection,
            PremiumsDataCollection, SegmentsDataCollection);

            // Begin Assignment Operation
            var local_MinCovAmt = AsHelper.ToDouble(AsHelper.GetProperty(local_Segment,"MinCovAmt"));

            // End Assignment Operation
            // Begin Assignment Operation
            var local_MaxCovAmt = AsHelper.ToDouble(AsHelper.GetProperty(local_Segment,"MaxCovAmt"));

            // End Assignment Operation
            AsHelper.CollectionSetValue(PremiumsDataCollection,"MinCovAmtKey",local_MinCovAmt);
            // Minimum and maximum coverage are written into the collection returned by the base
            // premium calculation, after that call has run.
            AsHelper.CollectionSetValue(PremiumsDataCollection,"MaxCovAmtKey",local_MaxCovAmt);
            }
            // Product codes "08" and "80" share the term premium calculation. The product-code
            // tests are separate ifs, but the compared values are all distinct, so at most one of
            // them applies to a segment.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationSecondaryBeneficiary) || (local_SegmentProductCode)==(local_PolicyClientRelationDirector))))
            {
            // Description: Calculate Term Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcTermPremium.Execute(
            illusCtx, local_SegmentGUID, local_SegmentRolesGUIDArray,
            IllustrationEffectiveDate, RolesDataCollection,
            PremiumsDataCollection, SegmentsDataCollection);
            }
            // Product code "34" runs the ADB premium with this segment's role list and role data.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryLineageTrust))))
            {
            // Description: Calculate ADB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcADBPremium.Execute(
            illusCtx, local_SegmentGUID, local_SegmentRolesGUIDArray,
            IllustrationEffectiveDate, RolesDataCollection,
            PremiumsDataCollection, SegmentsDataCollection);
            }
            // Product code "22" runs the CTB premium, which is given the segment GUID, the date
            // and the premiums and segments collections, but no role list or role data.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryIndividual))))
            {
            // Description: Calculate CTB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcCTBPremium.Execute(
            illusCtx, local_SegmentGUID, IllustrationEffectiveDate,
            PremiumsDataCollection, SegmentsDataCollection);
            }
            // Product code "75" runs the GIB premium with the same argument shape as the CTB call.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryOtherTrust))))
            {
            // Description: Calculate GIB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcGIBPremium.Execute(
            illusCtx, local_SegmentGUID, IllustrationEffectiveDate,
            PremiumsDataCollection, SegmentsDataCollection);
            }
            // Product code "78" runs the BVPB premium with the same argument shape as the CTB
            // call.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryTrustGiftsPSC7702Flip))))
            {
            // Description: Calculate BVPB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcBVPBPremium.Execute(
            illusCtx, local_SegmentGUID, IllustrationEffectiveDate,
            PremiumsDataCollection, SegmentsDataCollection);
            }
            // Product code "76": only the TDB COI rate is computed here. The flag set next defers
            // the TDB premium until after the segment loop, so it runs once per call however many
            // such segments exist.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryIrrevocableInsurance))))
            {
            local_TDBTriggerKey = local_True;
            // Description: Calculate TDB COI Rate
            PremiumsDataCollection =
            Function_WLIllustrationCalcTDBCOIRate.Execute(
            illusCtx, local_SegmentGUID, PremiumsDataCollection,
            local_SegmentRolesGUIDArray, IllustrationEffectiveDate,
            RolesDataCollection, SegmentsDataCollection);
            }
            // Product code "77" follows the same pattern for OWB: the COI rate is computed here
            // and the OWB premium runs once after the loop.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryTrustGifts))))
            {
            local_OWBTriggerKey = local_True;
            // Description: Calculate OWB COI Rate
            PremiumsDataCollection =
            Function_WLIllustrationCalcOWBCOIRate.Execute(
            illusCtx, local_SegmentGUID, PremiumsDataCollection,
            local_SegmentRolesGUIDArray, IllustrationEffectiveDate,
            RolesDataCollection, SegmentsDataCollection);
            }
            // Product code "71": the ROPD trigger is written into PremiumsDataCollection before
            // the ROPD COI rate call, which receives neither the segment GUID nor the role data.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationDependent))))
            {
            local_ROPDTriggerKey = local_True;
            AsHelper.CollectionSetValue(PremiumsDataCollection,"ROPDTriggerKey",local_ROPDTriggerKey);
            // Description: Calculate ROPD COI Rate
            PremiumsDataCollection =
            Function_WLIllustrationCalcROPDCOIRate.Execute(
            illusCtx, PremiumsDataCollection,
            IllustrationEffectiveDate );
            }
            }
            }
            // Saved so that a later "01" call, which does not rescan segments, can read back which
            // rider premiums to run.
            AsHelper.CollectionSetValue(SegmentsDataCollection,"TDBTriggerKey",local_TDBTriggerKey);
            AsHelper.CollectionSetValue(SegmentsDataCollection,"OWBTriggerKey",local_OWBTriggerKey);
            AsHelper.CollectionSetValue(SegmentsDataCollection,"ROPDTriggerKey",local_ROPDTriggerKey);
            }
            // "01" path: no segments are scanned. It reads BaseSegmentGUIDKey and that segment's
            // role list from SegmentsDataCollection, so a "02" pass must already have filled that
            // collection; a stored role list that is not a List<String> makes the cast throw
            // InvalidCastException. The base premium is recalculated first, and the ADB and GIB
            // adjusted flags are read from the collection it returns.
            if ((((local_SolveTypeKey)==(local_PremiumSolveLimPayFundedByPPO))))
            {
            // Begin Assignment Operation
            local_SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentGUIDKey"));

            // End Assignment Operation
            // Begin Assignment Operation
            local_SegmentRolesGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection,"SegmentRolesGUIDArray_"+local_SegmentGUID);

            // End Assignment Operation
            // Description: Calculate Base Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcBasePremium.Execute(
            illusCtx, local_SegmentGUID, local_SegmentRolesGUIDArray,
            IllustrationEffectiveDate, RolesDataCollection,
            PremiumsDataCollection, SegmentsDataCollection);

            // Begin Assignment Operation
            var local_ADBSegmentAmountAdjustedKey = AsHelper.ToBool(AsHelper.ItemAtIndex(PremiumsDataCollection,"ADBSegmentAmountAdjustedKey"));

            // End Assignment Operation
            // Begin Assignment Operation
            var local_GIBSegmentAmountAdjustedKey = AsHelper.ToBool(AsHelper.ItemAtIndex(PremiumsDataCollection,"GIBSegmentAmountAdjustedKey"));

            // End Assignment Operation
            if ((((local_ADBSegmentAmountAdjustedKey)==(local_True1) || (local_GIBSegmentAmountAdjustedKey)==(local_True1))))
            {
            // Declare WorkLists
            List<String> WLSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0));
            // Reached only when ADBSegmentAmountAdjustedKey or GIBSegmentAmountAdjustedKey is
            // true; the empty list made here is replaced at once by the list stored under
            // AdjustableSegmentsGUIDArrayKey.
            WLSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
            
            // Assigning Worklist
            WLSegmentsGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection,"AdjustableSegmentsGUIDArrayKey");
            // Begin Assignment Operation
            var local_LoopCount3 = WLSegmentsGUIDArray.Count;

            // End Assignment Operation
            for (int local_Ctr2 = 0; local_Ctr2 < local_LoopCount3;local_Ctr2++)
            {
            // Declare LoopIndex
            int local_LoopIndex = AsHelper.ToInt(local_Ctr2);
            
            // Set Counter item binding
            local_SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(WLSegmentsGUIDArray,AsHelper.ToInt(local_LoopIndex)));
            // Begin Assignment Operation
            local_SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,"SegmentProductCode_"+local_SegmentGUID));

            // End Assignment Operation
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryLineageTrust) && (local_ADBSegmentAmountAdjustedKey)==(local_True1))))
            {
            // Begin Assignment Operation
            local_SegmentRolesGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection,"SegmentRolesGUIDArray_"+local_SegmentGUID);

            // End Assignment Operation
            // Description: Calculate ADB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcADBPremium.Execute(
            illusCtx, local_SegmentGUID, local_SegmentRolesGUIDArray,
            IllustrationEffectiveDate, RolesDataCollection,
            PremiumsDataCollection, SegmentsDataCollection);
            }
            // A "75" segment reruns the GIB premium only when the GIB flag is true, and segments
            // with other codes are passed over. Example: with ADB true and GIB false, a list
            // ["a","b"] coded "34" and "75" reruns the ADB premium for "a" only.
            if ((((local_SegmentProductCode)==(local_PolicyClientRelationBeneficiaryOtherTrust) && (local_GIBSegmentAmountAdjustedKey)==(local_True1))))
            {
            // Description: Calculate GIB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcGIBPremium.Execute(
            illusCtx, local_SegmentGUID, IllustrationEffectiveDate,
            PremiumsDataCollection, SegmentsDataCollection);
            }            
            }
            }
            // Begin Assignment Operation
            local_TDBTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection,"TDBTriggerKey"));

            // End Assignment Operation
            // Begin Assignment Operation
            local_OWBTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection,"OWBTriggerKey"));

            // End Assignment Operation
            // Begin Assignment Operation
            local_ROPDTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection,"ROPDTriggerKey"));

            // End Assignment Operation
            }
            // Shared by both paths: a trigger equals 1 only if the "02" pass set it or the "01"
            // pass read a stored 1 back, so other solve types skip all three rider premiums.
            if ((((local_TDBTriggerKey)==(local_OneFloat))))
            {
            // TDBTriggerKey is copied into PremiumsDataCollection before the TDB premium call,
            // which receives only that collection.
            AsHelper.CollectionSetValue(PremiumsDataCollection,"TDBTriggerKey",local_TDBTriggerKey);
            // Description: Calculate TDB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcTDBPremium.Execute(
            illusCtx, PremiumsDataCollection );
            }
            // Same pattern for OWB: the flag is written into PremiumsDataCollection and the OWB
            // premium is then computed from that collection alone.
            if ((((local_OWBTriggerKey)==(local_OneFloat))))
            {
            AsHelper.CollectionSetValue(PremiumsDataCollection,"OWBTriggerKey",local_OWBTriggerKey);
            // Description: Calculate OWB Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcOWBPremium.Execute(
            illusCtx, PremiumsDataCollection );
            }
            // Unlike TDB and OWB, ROPDTriggerKey is not copied into PremiumsDataCollection here;
            // only the "02" path writes it there, inside the segment loop.
            if ((((local_ROPDTriggerKey)==(local_OneFloat))))
            {
            // Description: Calculate ROPD Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcROPDPremium.Execute(
            illusCtx, PremiumsDataCollection );
            }
            // Description: Calculate Total Premium
            PremiumsDataCollection =
            Function_WLIllustrationCalcTotalPremium.Execute(
            illusCtx, PremiumsDataCollection );
            // The total premium has already run after every rider premium step. The ROPD death
            // benefit follows when triggered, and the total death benefit is the last step, so its
            // result is the collection returned.
            if ((((local_ROPDTriggerKey)==(local_OneFloat))))
            {
            // Description: Calculate ROPD Death Benefit
            PremiumsDataCollection =
            Function_WLIllustrationCalcROPDDeathBenefit.Execute(
            illusCtx, PremiumsDataCollection );
            }
            // Description: Calculate Total Death Benefit
            PremiumsDataCollection =
            Function_WLIllustrationCalcTotalDeathBenefit.Execute(
            illusCtx, PremiumsDataCollection );

            // Return the standard output
            return PremiumsDataCollection;
        }
    }
}
