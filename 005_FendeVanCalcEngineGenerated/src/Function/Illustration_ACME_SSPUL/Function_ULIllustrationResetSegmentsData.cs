/*
 * Resets the per-segment working data of a UL illustration before it runs. That data lives in one
 * string-keyed dictionary, which is changed in place and handed back. A first pass over the
 * policy's segments copies segment fields into keys of the form Name_<segmentGUID> and sets each
 * segment amount from its stored original, or from the trial amount for the base segment of a
 * target solve. In that solve case it can also rebuild COI rate arrays from the rate cache. The
 * first pass then restores working rate arrays and rules maps from their stored originals,
 * recomputes bands, and totals amounts per client and across ProductType_LSVUL segments. A second
 * pass runs only after those client totals are complete and caps the amounts of segments whose
 * product code is RegulationKey or GiExKey; flags and face amount totals are written last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;

using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
/// <summary>
/// Holds a single static entry point and no per-call state of its own; everything a call produces
/// goes into the dictionary the caller passes in.
/// </summary>
public static class Function_ULIllustrationResetSegmentsData
{
    /// <summary>
    /// Resolved once from the Ninject kernel when the class is first initialized and shared by
    /// every call. Conversions, dictionary reads and writes, property reads, DeepClone and MinOf
    /// all go through it, while the policy tool and rate cache are fetched from the kernel again at
    /// each use.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// SegmentsDataCollection is both input and output. It must already hold per-segment entries
    /// such as OriginalSegmentAmount_, SegmentProductCode_, OriginalCOIRateArray_,
    /// OriginalJuvenileCOIRateArray_ and OriginalULSegmentCalculationRulesMap_, and the same
    /// instance is returned after being written into. SolveForDataCollection is only read. Its
    /// SolveForTargetTriggerKey is read for every matching segment, and its other keys only when
    /// that trigger equals PlanChangeInitKey.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> SolveForDataCollection) 
    {

			/* Declaration of all local variables */	
			var POLGUID_Key = string.Empty;
			var NoDataValue_Key = 999999999999d;
			var ConstantOne_Key = 1;
			var ConstantPoint1Key = 1d;
			var ConstantZeroKey = 0.0d;
			var ConstantZeroIntKey = 0;
			var ConstantNegativeOneIntKey = -1;
			var ConstantNegativeOneKey = -1.0d;
			var ConstantCheckKey = "CHECKED";
			var ConstantUnCheckKey = "UNCHECKED";
			var ConstantCheckBoolKey = true;
			var ConstantUnCheckBoolKey = false;
			var Constant01Key = "01";
			var Constant00Key = "00";
			var PlanChangeInitKey = 1;
			var NotPlanChangeIntensiveInitKey = 0;
			var IntensiveInitKey_NA = "NA";
			var ConstantPiKey = 3.141592;
			
			var ShortAsDollarButDontUpdateBenefitAmountKey_Constatnt2 = 2;
			var BandCodeKey_MustBeReviewed = "01";			
									
			var COICalculationType_Immediately_Constant = "02";
			var COICalculationType_Deferred_Constant = "01";
			var COIDurationDesign_UpdateOnDA_Constant = "02";
			
			var COIStructure_Attained = "01";
			var COIStructure_Joint = "03";
			var COIStructure_NoAmountChange = "01";
			var COIStructure_UpdateOnDA = "12";
			
			var COIStructure_LifePaySuffix_Ten = "T10";
			var COIStructure_LifePaySuffix_RPB_Ten = "T10RPB";
			var COIStructure_LifePaySuffix_Fifteen = "T15";
			var COIStructure_LifePaySuffix_Twenty = "T20";
			var COIStructure_LifePaySuffix_Thirty = "T30";
			
			var Gender_Male = "01";
			var Gender_Female = "02";
			var Gender_UnKnown = "03";
			
			var Tobacco_UnKnown = "01";
			var Tobacco_NonTobacco = "03";
			var Tobacco_Tobacco = "02";
			var Tobacco_Juvenile = "04";
			
			var RateCategory = "37";
			var COIRate_Key = "01";
			var JuvenileCOIRateKey = "35";
			var RateSheetCode = "20";
			var MaltaOutPremiumKey = "07";
			
			var ModalFactorWA_NoModal = "00";
			var ModalFactorWA_Month = "01";
			var ModalFactorWA_Quarter = "02";
			var ModalFactorWA_SemiAnnual = "01";
			var ModalFactorWA_Annual = "02";
			
			var ModalFactorWA_ModalCodeVPO_ModalPremium_Annual = "00";
			var ModalFactorWA_ModalCodeVPO_ModalPremium_SemiAnnual = "11";
			var ModalFactorWA_ModalCodeVPO_ModalPremium_Quarter = "10";
			var ModalFactorWA_ModalCodeVPO_ModalPremium_Month = "79";
			
			var ProductType_IUL = "01";
			var ProductType_LSVUL = "04";
			var ProductType_NPIUL = "71";
			var ProductType_UL = "34";
			
			var PolicyInsuredStatusCode_Join = "01";
			var PolicyInsuredStatusCode_Primary = "02";
			var PolicyInsuredStatusCode_Substandard = "03";
			var PolicyInsuredStatusCode_Secondary = "04";
			
			var PolicyOwnerStatusCode_Primary = "01";
			var PolicyOwnerStatusCode_Borrower = "02";
			var ProductType_UL_Final = "34";
			var ValueSegmentId_For_BasicTermSegment_300 = "300";
			var ValueSegmentId_For_GenericSegment_341 = "341";
			var ValueSegmentId_For_BasicTermSegment_301 = "301";
			var ValueSegmentId_For_ULSegment_340 = "340";
			var ValueSegmentId_For_ADBSegment_701 = "701";
			var ValueSegmentId_For_AdditionalADBSegment_700 = "700";
			var ValueSegmentId_For_GenericSegmentID_3401 = "3401";
			var ValueSegmentId_For_GenericSegmentID_3402 = "3402";
			var ValueSegmentId_For_GenericSegmentID_3403 = "3403";
			var ValueSegmentId_For_SpouseSegmentID_131 = "131";
			var ValueSegmentId_For_ChildSegmentId_137 = "137";
			var ValueSegmentId_For_SpouseSegmentProductCode_520 = "520";
			var ValueSegmentId_For_ChildSegmentProductCode_530 = "530";
			var ValueSegmentId_For_RiderSegment_700 = "700";
			var ValueSegmentId_For_RiderSegment_701 = "701";
			
			
			var StepNameKey_InitialReset = "01";
			var StepNameKey_SecondReset = "02";
			var PhaseNameKey_ULIllustration = "01";
			var PhaseNameKey_02 = "02";
			var PhaseNameKey_03 = "03";
			var SubPhaseNameKey_01 = "01";
			var SubPhaseNameKey_02 = "02";
			var Step1_PhasenameKey_ULIllustration = "01";
			var Step2_PhasenameKey_ULIllustration = "02";
			var Step3_PhasenameKey_ULIllustration = "03";
			var Step4_PhasenameKey_ULIllustration = "04";
			var Step5_PhasenameKey_ULIllustration = "05";
			var ProductCodeKey_01 = "01";
			var ProductCodeKey_02 = "02";
			var ProductCodeKey_03 = "03";
			var ProductCodeKey_04 = "04";
			var FormNumberKey_ULSPUL = "22";
			var RegulationKey = "34";
			var GiExKey = "75";
			var GiExA1KeyStandard = "76";
			var GiExA2KeyStandard = "77";
			var GiExA3KeyStandard = "78";
			
			var IntensiveInitKey_STAPUL = "08";
			var DAReserveDB1Key = "80";
			var DAReserveDB2Key = "01";
			var DAReserveDB3Key = "02";
			// Local Int Conversion
			const int constant_3 = 3;
            const int constant_1 = 1;
            const int constant_2 = 2;
			/* End of local variables declaration */
			
			/* Execution Logic */
			POLGUID_Key = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"PolicyGUID"));	// Returns "PolicyGUIDKey" value from the "illusCtx" -> "Policy" -> "PolicyGUID" in String type
			// Each constant declared above is passed once more through the helper conversion or
			// Convert.ToString before any use. For the string constants Convert.ToString returns
			// the same string, so the codes compared against later are the literals declared
			// above.
			NoDataValue_Key = AsHelper.ToDouble(999999999999L);
			ConstantOne_Key = AsHelper.ToInt(ConstantOne_Key);
			ConstantPoint1Key = AsHelper.ToDouble(ConstantPoint1Key);
			ConstantZeroKey = AsHelper.ToDouble(ConstantZeroKey);
			ConstantZeroIntKey = AsHelper.ToInt(ConstantZeroIntKey);
			ConstantNegativeOneIntKey = AsHelper.ToInt(ConstantNegativeOneIntKey);
			ConstantNegativeOneKey = AsHelper.ToDouble(ConstantNegativeOneKey);
			ConstantCheckKey = System.Convert.ToString(ConstantCheckKey);
			ConstantUnCheckKey = System.Convert.ToString(ConstantUnCheckKey);
			ConstantCheckBoolKey = AsHelper.ToBool(true);
			ConstantUnCheckBoolKey = AsHelper.ToBool(false);
			Constant01Key = System.Convert.ToString(Constant01Key);
			Constant00Key = System.Convert.ToString(Constant00Key);
			PlanChangeInitKey = AsHelper.ToInt(PlanChangeInitKey);
			NotPlanChangeIntensiveInitKey = AsHelper.ToInt(NotPlanChangeIntensiveInitKey);
			IntensiveInitKey_NA = System.Convert.ToString(IntensiveInitKey_NA);
			ConstantPiKey = AsHelper.ToDouble(ConstantPiKey);
			ShortAsDollarButDontUpdateBenefitAmountKey_Constatnt2 = AsHelper.ToInt(ShortAsDollarButDontUpdateBenefitAmountKey_Constatnt2);
			BandCodeKey_MustBeReviewed = System.Convert.ToString(BandCodeKey_MustBeReviewed);
			
			COICalculationType_Immediately_Constant = System.Convert.ToString(COICalculationType_Immediately_Constant);
			COICalculationType_Deferred_Constant = System.Convert.ToString(COICalculationType_Deferred_Constant);
			COIDurationDesign_UpdateOnDA_Constant = System.Convert.ToString(COIDurationDesign_UpdateOnDA_Constant);
			
			COIStructure_Attained = System.Convert.ToString(COIStructure_Attained);
			COIStructure_Joint = System.Convert.ToString(COIStructure_Joint);
			COIStructure_NoAmountChange = System.Convert.ToString(COIStructure_NoAmountChange);
			COIStructure_UpdateOnDA = System.Convert.ToString(COIStructure_UpdateOnDA);
			
			COIStructure_LifePaySuffix_Ten = System.Convert.ToString(COIStructure_LifePaySuffix_Ten);
			COIStructure_LifePaySuffix_RPB_Ten = System.Convert.ToString(COIStructure_LifePaySuffix_RPB_Ten);
			COIStructure_LifePaySuffix_Fifteen = System.Convert.ToString(COIStructure_LifePaySuffix_Fifteen);
			COIStructure_LifePaySuffix_Twenty = System.Convert.ToString(COIStructure_LifePaySuffix_Twenty);
			COIStructure_LifePaySuffix_Thirty = System.Convert.ToString(COIStructure_LifePaySuffix_Thirty);
			
			Gender_Male = System.Convert.ToString(Gender_Male);
			Gender_Female = System.Convert.ToString(Gender_Female);
			Gender_UnKnown = System.Convert.ToString(Gender_UnKnown);
			
			Tobacco_UnKnown = System.Convert.ToString(Tobacco_UnKnown);
			Tobacco_NonTobacco = System.Convert.ToString(Tobacco_NonTobacco);
			Tobacco_Tobacco = System.Convert.ToString(Tobacco_Tobacco);
			Tobacco_Juvenile = System.Convert.ToString(Tobacco_Juvenile);
			
			RateCategory = System.Convert.ToString(RateCategory);
			COIRate_Key = System.Convert.ToString(COIRate_Key);
			JuvenileCOIRateKey = System.Convert.ToString(JuvenileCOIRateKey);
			RateSheetCode = System.Convert.ToString(RateSheetCode);
			MaltaOutPremiumKey = System.Convert.ToString(MaltaOutPremiumKey);
			
			ModalFactorWA_NoModal = System.Convert.ToString(ModalFactorWA_NoModal);
			ModalFactorWA_Month = System.Convert.ToString(ModalFactorWA_Month);
			ModalFactorWA_Quarter = System.Convert.ToString(ModalFactorWA_Quarter);
			ModalFactorWA_SemiAnnual = System.Convert.ToString(ModalFactorWA_SemiAnnual);
			ModalFactorWA_Annual = System.Convert.ToString(ModalFactorWA_Annual);
			
			ModalFactorWA_ModalCodeVPO_ModalPremium_Annual = System.Convert.ToString(ModalFactorWA_ModalCodeVPO_ModalPremium_Annual);
			ModalFactorWA_ModalCodeVPO_ModalPremium_SemiAnnual = System.Convert.ToString(ModalFactorWA_ModalCodeVPO_ModalPremium_SemiAnnual);
			ModalFactorWA_ModalCodeVPO_ModalPremium_Quarter = System.Convert.ToString(ModalFactorWA_ModalCodeVPO_ModalPremium_Quarter);
			ModalFactorWA_ModalCodeVPO_ModalPremium_Month = System.Convert.ToString(ModalFactorWA_ModalCodeVPO_ModalPremium_Month);
			
			ProductType_IUL = System.Convert.ToString(ProductType_IUL);
			ProductType_LSVUL = System.Convert.ToString(ProductType_LSVUL);
			ProductType_NPIUL = System.Convert.ToString(ProductType_NPIUL);
			ProductType_UL = System.Convert.ToString(ProductType_UL);
			
			PolicyInsuredStatusCode_Join = System.Convert.ToString(PolicyInsuredStatusCode_Join);
			PolicyInsuredStatusCode_Primary = System.Convert.ToString(PolicyInsuredStatusCode_Primary);
			PolicyInsuredStatusCode_Substandard = System.Convert.ToString(PolicyInsuredStatusCode_Substandard);
			PolicyInsuredStatusCode_Secondary = System.Convert.ToString(PolicyInsuredStatusCode_Secondary);
			
			PolicyOwnerStatusCode_Primary = System.Convert.ToString(PolicyOwnerStatusCode_Primary);
			PolicyOwnerStatusCode_Borrower = System.Convert.ToString(PolicyOwnerStatusCode_Borrower);
			ProductType_UL_Final = System.Convert.ToString(ProductType_UL_Final);
			ValueSegmentId_For_BasicTermSegment_300 = System.Convert.ToString(ValueSegmentId_For_BasicTermSegment_300);
			ValueSegmentId_For_GenericSegment_341 = System.Convert.ToString(ValueSegmentId_For_GenericSegment_341);
			ValueSegmentId_For_BasicTermSegment_301 = System.Convert.ToString(ValueSegmentId_For_BasicTermSegment_301);
			ValueSegmentId_For_ULSegment_340 = System.Convert.ToString(ValueSegmentId_For_ULSegment_340);
			ValueSegmentId_For_ADBSegment_701 = System.Convert.ToString(ValueSegmentId_For_ADBSegment_701);
			ValueSegmentId_For_AdditionalADBSegment_700 = System.Convert.ToString(ValueSegmentId_For_AdditionalADBSegment_700);
			ValueSegmentId_For_GenericSegmentID_3401 = System.Convert.ToString(ValueSegmentId_For_GenericSegmentID_3401);
			ValueSegmentId_For_GenericSegmentID_3402 = System.Convert.ToString(ValueSegmentId_For_GenericSegmentID_3402);
			ValueSegmentId_For_GenericSegmentID_3403 = System.Convert.ToString(ValueSegmentId_For_GenericSegmentID_3403);
			ValueSegmentId_For_SpouseSegmentID_131 = System.Convert.ToString(ValueSegmentId_For_SpouseSegmentID_131);
			ValueSegmentId_For_ChildSegmentId_137 = System.Convert.ToString(ValueSegmentId_For_ChildSegmentId_137);
			ValueSegmentId_For_SpouseSegmentProductCode_520 = System.Convert.ToString(ValueSegmentId_For_SpouseSegmentProductCode_520);
			ValueSegmentId_For_ChildSegmentProductCode_530 = System.Convert.ToString(ValueSegmentId_For_ChildSegmentProductCode_530);
			ValueSegmentId_For_RiderSegment_700 = System.Convert.ToString(ValueSegmentId_For_RiderSegment_700);
			ValueSegmentId_For_RiderSegment_701 = System.Convert.ToString(ValueSegmentId_For_RiderSegment_701);
			
			
			StepNameKey_InitialReset = System.Convert.ToString(StepNameKey_InitialReset);
			StepNameKey_SecondReset = System.Convert.ToString(StepNameKey_SecondReset);
			PhaseNameKey_ULIllustration = System.Convert.ToString(PhaseNameKey_ULIllustration);
			PhaseNameKey_02 = System.Convert.ToString(PhaseNameKey_02);
			PhaseNameKey_03 = System.Convert.ToString(PhaseNameKey_03);
			SubPhaseNameKey_01 = System.Convert.ToString(SubPhaseNameKey_01);
			SubPhaseNameKey_02 = System.Convert.ToString(SubPhaseNameKey_02);
			Step1_PhasenameKey_ULIllustration = System.Convert.ToString(Step1_PhasenameKey_ULIllustration);
			Step2_PhasenameKey_ULIllustration = System.Convert.ToString(Step2_PhasenameKey_ULIllustration);
			Step3_PhasenameKey_ULIllustration = System.Convert.ToString(Step3_PhasenameKey_ULIllustration);
			Step4_PhasenameKey_ULIllustration = System.Convert.ToString(Step4_PhasenameKey_ULIllustration);
			Step5_PhasenameKey_ULIllustration = System.Convert.ToString(Step5_PhasenameKey_ULIllustration);
			ProductCodeKey_01 = System.Convert.ToString(ProductCodeKey_01);
			ProductCodeKey_02 = System.Convert.ToString(ProductCodeKey_02);
			ProductCodeKey_03 = System.Convert.ToString(ProductCodeKey_03);
			ProductCodeKey_04 = System.Convert.ToString(ProductCodeKey_04);
			FormNumberKey_ULSPUL = System.Convert.ToString(FormNumberKey_ULSPUL);
			RegulationKey = System.Convert.ToString(RegulationKey);
			GiExKey = System.Convert.ToString(GiExKey);
			GiExA1KeyStandard = System.Convert.ToString(GiExA1KeyStandard);
			GiExA2KeyStandard = System.Convert.ToString(GiExA2KeyStandard);
			GiExA3KeyStandard = System.Convert.ToString(GiExA3KeyStandard);
			
			IntensiveInitKey_STAPUL = System.Convert.ToString(IntensiveInitKey_STAPUL);
			DAReserveDB1Key = System.Convert.ToString(DAReserveDB1Key);
			DAReserveDB2Key = System.Convert.ToString(DAReserveDB2Key);
			DAReserveDB3Key = System.Convert.ToString(DAReserveDB3Key);
			// Per-client running total of segment amounts, keyed ClientCovAmount_<clientGUID>. It
			// is local to this call and never returned. The first pass adds to it, and the second
			// pass reads it as the basis of each cap, so it starts empty for every illustration.
			var ClientCovAmountDataCollection_Key = new Dictionary<string, object>();
			// Sum of the final amounts of ProductType_LSVUL segments. At the end it is written to
			// three result keys.
			var TotalFaceAmountOfAllULSegments_Key = ConstantZeroKey;
			// Working variables from here on are declared once for the whole method, not once per
			// segment. A branch that does not reassign one sees whatever the previous segment, or
			// an earlier step for the same segment, left in it. Check this before moving any
			// assignment inside a condition.
			var SegmentPolicyGUIDKey_outerforloop = string.Empty;
			var CurrentSegmentGUIDKey_outerforloop = string.Empty;
			var CurrentSegmentShortNameKey_outerforloop = string.Empty;
			var keyName_Key_outerforloop = string.Empty;
			var CurrentSegmentStatusCodeKey_outerforloop = string.Empty;
			var keyName_SegmentStatusCode_Key_outerforloop = string.Empty;
			var keyName_OriginalSegmentAmount_Key_outerforloop = string.Empty;
			var IssueSegmentAmounti_Key_outerforloop = ConstantZeroKey;
			var keyName_SegmentAmount_Key_outerforloop = string.Empty;
			var TargetSolveTriggerKey_outerforloop = ConstantZeroIntKey;
			var TargetSolveTypeKey_outerforloop = string.Empty;
			var TargetSolveBaseSegmentGUIDKey_outerforloop = string.Empty;
			var BandCodeFoundKey_outerforloop = ConstantUnCheckBoolKey;
			var IterationIndexKey_outerforloop = ConstantZeroIntKey;
			var TargetSolveBandCodeKey_outerforloop = string.Empty;
			var keyName_SegmentBandCode_Key_outerforloop = string.Empty;
			var keyName_ULSegmentCalculationRulesMap_Key_outerforloop = string.Empty;
			var ULSegmentCalculationRulesMap_Key_outerforloop = new Dictionary<string,object>();
			var COICalculationTypeFromMap_Key_outerforloop = string.Empty;
			// Starts at DateTime.MinValue and is replaced only inside the solve branch, which is
			// also the only place its Value is taken for rate requests.
			DateTime? IllustrationEffectiveDateKey_outerforloop = DateTime.MinValue;
			var keyName_EffGender_Key_outerforloop = string.Empty;
			var EffGenderKey_outerforloop = string.Empty;
			var keyName_EffTobaccoPremiumBasis_Key_outerforloop = string.Empty;
			var EffTobaccoPremiumBasisKey_outerforloop = string.Empty;
			var keyName_EffIssueAge_Key_outerforloop = string.Empty;
			var EffIssueAgeKey_outerforloop = string.Empty;
			var EffIssueAgeInt_Key_outerforloop = ConstantZeroIntKey;
			var keyName_SegmentLivesType_Key_outerforloop = string.Empty;
			var SegmentLivesTypeKey_outerforloop = string.Empty;
			var YearsToIllustrateInt_Key_outerforloop = ConstantZeroIntKey;
			var COIStructureKey_outerforloop = string.Empty;
			var RateDescriptionPrefixKey_outerforloop = string.Empty;
			var COICalculationTypeFromMapArrayIndex1_COI_OriginalIssueAmount_Key_outerforloop = 0.0d;
			var COICalculationTypeFromMapArrayIndex1_JuvCOI_OriginalIssueAmount_Key_outerforloop = 0.0d;	
			var JuvenileTobaccoKey_outerforloop = string.Empty;
			var COIDurationDesignInt_Key_outerforloop = ConstantZeroIntKey;
			var COIYearsCount_Key_outerforloop = ConstantZeroIntKey;
			var COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
			var COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
			var PayableFromAgeFromMapInt_Key_outerforloop = ConstantZeroIntKey;
			var MaximumPaidUpAgeFromMapInt_Key_outerforloop = ConstantZeroIntKey;
			var EffIssueAgeInt_Key_innerforloop = ConstantZeroIntKey;
			var JuvenileMaximumPaidUpAgeFromMapInt_Key_outerforloop = ConstantZeroIntKey;
			var DurationInsuranceInForce_Key_innerforloop = ConstantZeroIntKey;
			var PayableAgePendingKey_innerforloop = ConstantUnCheckBoolKey;
			var i_Key_innerforloop = ConstantZeroIntKey;
			var AttainedAge_Key_innerforloop = ConstantZeroIntKey;
			var keyName_OriginalCOIRateArray_Key_outerforloop = string.Empty;
			var keyName_OriginalJuvenileCOIRateArray_Key_outerforloop = string.Empty;
			var COIRateArrayLength_Key_outerforloop = ConstantZeroIntKey;
			var ULProductCalculationRulesMapKey_outerforloop = new Dictionary<string,object>();
			var ApplySurrenderChargesFromMap_Key_outerforloop = string.Empty;
			var RateDescriptionPrefixFromMap_Key_outerforloop = string.Empty;
			var COIStructure_Level = string.Empty;
			var LevelRateDescriptionKey_outerforloop = string.Empty;
			var LevelCOIRate_Key_outerforloop = 0.0d;
			var LevelJuvenileCOIRate_Key_outerforloop = 0.0d;
			var PlanChangeInitArrayIndex_Key_Initialreset = ConstantZeroIntKey;
			var keyName_SegmentMaturityTriggerArray_Key_innerforloop = string.Empty;
			var SegmentMaturityTriggerArray_Key_innerforloop = new List<int?>();
			var keyName_SegmentPaidUpTriggerArray_Key_innerforloop = string.Empty;
			var SegmentPaidUpTriggerArray_Key_innerforloop = new List<int?>();
			var MaturityMth_Key_innerforloop = ConstantZeroIntKey;
			var SegmentMaturityTriggerArrayItemAtMaturityMth_Key_innerforloop = ConstantZeroIntKey;
			var SegmentPaidUpTriggerArrayItemAtMaturityMth_Key_innerforloop = ConstantZeroIntKey;
			var COICalculationTypeFromMapArrayIndex1_COI_ValuesType2Array_Key_outerforloop = new List<double?>();
			var COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType2Array_Key_outerforloop = new List<double?>();
			var keyName_LevelCOIRateArray_Key_outerforloop = string.Empty;
			var keyName_JuvenileLevelCOIRateArray_Key_outerforloop = string.Empty;
			var keyName_SegmentProductCode_Key_outerforloop = string.Empty;
			var SegmentProductCodeKey_outerforloop = string.Empty;
			var keyName_SegmentRolesGUIDArray_Key_outerforloop = string.Empty;
			var SegmentRolesGUIDArray_Key_outerforloop = new List<string>();
			var keyName_SegmentRolesDataCollection_Key_outerforloop = string.Empty;
			var SegmentRolesDataCollection_Key_outerforloop = new Dictionary<string,object>();
			var Resulti_Key_outerforloop = ConstantZeroIntKey;
			var RoleIndex_Key_innerforloop = ConstantZeroIntKey;
			var SegmentRoleGUIDKey_innerforloop = string.Empty;
			var keyName_RoleClientGUID_Key_innerforloop = string.Empty;
			var RoleClientGUIDKey_innerforloop = string.Empty;
			var keyName_ClientCovAmount_Key_innerforloop = string.Empty;
			var ClientCovAmount_Key_innerforloop = 0.0d;
			var CurrentSegmentAmount_Key_innerforloop = 0.0d;
			var StoredOriginalCOIRateArray_Key_outerforloop = new List<double?>();
			var OriginalCOIRateArray_Key_outerforloop = new List<double?>();
			var keyName_COIRateArray_Key_outerforloop = string.Empty;
			var StoredOriginalJuvenileCOIRateArray_Key_outerforloop = new List<double?>();
			var JuvenileCOIRateArray_Key_outerforloop = new List<double?>();
			var keyName_JuvenileCOIRateArray_Key_outerforloop = string.Empty;
			var keyName_OriginalIssueNPRRateArray_Key_outerforloop = string.Empty;
			var OriginalIssueNPRRateArray_Key_outerforloop = new List<double?>();
			var IssueNPRRateArray_Key_outerforloop = new List<double?>();
			var keyName_IssueNPRRateArray_Key_outerforloop = string.Empty;
			var BandStructureAppliesFromMap_Key_outerforloop = string.Empty;
			var keyName_SegmentBandsCalculationRulesMap_Key_innerforloop = string.Empty;
			var SegmentBandsCalculationRulesMap_Key_innerforloop = new Dictionary<string,object>();
			var Counti_Key_outerforloop = ConstantZeroIntKey;
			var keyName_SegmentYear_Key_outerforloop = string.Empty;
			var keyName_SegmentCOI_Key_outerforloop = string.Empty;
			var keyName_FullYearSegmentCOI_Key_outerforloop = string.Empty;
			var keyName_IssueFaceAmount_Key_outerforloop = string.Empty;
			var IssueFaceAmountInt_Key_outerforloop = 0.0d;
			var AdjustADBSegmentAmount_Key_outerforloop = false;
			var AdjustGIBSegmentAmount_Key_outerforloop = false;
			// First pass. Segments of other policies fail the GUID test and are skipped; every
			// step below reads and writes keys built from the current segment's GUID.
			foreach (var SegmentDcl_Key_outerforloop in illusCtx.Policy.Segments) {
				SegmentPolicyGUIDKey_outerforloop = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_Key_outerforloop, "PolicyGUID"));
				if (SegmentPolicyGUIDKey_outerforloop==POLGUID_Key) {
					CurrentSegmentGUIDKey_outerforloop = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_Key_outerforloop, "SegmentGUID"));
					CurrentSegmentShortNameKey_outerforloop = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_Key_outerforloop, "SegmentShortName"));
					// Per-segment keys append the segment GUID to a fixed name; for example, GUID
					// abc gives SegmentShortName_abc. Every other per-segment key in this method
					// follows the same pattern.
					keyName_Key_outerforloop = "SegmentShortName_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_Key_outerforloop, CurrentSegmentShortNameKey_outerforloop);
					CurrentSegmentStatusCodeKey_outerforloop = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_Key_outerforloop, "SegmentStatusCode"));
					keyName_SegmentStatusCode_Key_outerforloop = "SegmentStatusCode_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentStatusCode_Key_outerforloop, CurrentSegmentStatusCodeKey_outerforloop);
					keyName_OriginalSegmentAmount_Key_outerforloop = "OriginalSegmentAmount_"+CurrentSegmentGUIDKey_outerforloop;
					// The default amount for this pass is the stored original amount, so a reset
					// starts from that value and not from whatever an earlier run left in
					// SegmentAmount_. It is overridden only for the solve base segment below. The
					// final value feeds SegmentAmount_, the client coverage totals, the band
					// calculation and, for ProductType_LSVUL, IssueFaceAmount_.
					IssueSegmentAmounti_Key_outerforloop = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_OriginalSegmentAmount_Key_outerforloop));
					keyName_SegmentAmount_Key_outerforloop = "SegmentAmount_"+CurrentSegmentGUIDKey_outerforloop;
					// The solve trigger is read again for each segment, although it is a single
					// value in the solve collection. Only a trigger equal to PlanChangeInitKey (1)
					// opens the solve path.
					TargetSolveTriggerKey_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveForTargetTriggerKey"));
					if (TargetSolveTriggerKey_outerforloop==PlanChangeInitKey) {
						TargetSolveTypeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
						// Only the two solve types 700 and 701 change segment data here. Any other
						// solve type leaves every segment at its original amount and stored rates.
						if (TargetSolveTypeKey_outerforloop==ValueSegmentId_For_AdditionalADBSegment_700 || TargetSolveTypeKey_outerforloop==ValueSegmentId_For_ADBSegment_701) {
							TargetSolveBaseSegmentGUIDKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBaseSegmentGUIDKey"));
							// Only the segment named as the solve's base segment takes the trial
							// amount; all other segments of the policy keep their originals.
							if (TargetSolveBaseSegmentGUIDKey_outerforloop==CurrentSegmentGUIDKey_outerforloop) {
								// The trial amount replaces the original before anything else
								// reads IssueSegmentAmounti. The segment amount, the band and the
								// client coverage totals written later in this pass therefore all
								// reflect the trial.
								IssueSegmentAmounti_Key_outerforloop = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));	
								BandCodeFoundKey_outerforloop = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
								IterationIndexKey_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "IterationIndexKey"));
								// Rates are rebuilt only when the band code has not been found yet
								// and at least one iteration has already run (index greater than
								// 0). On iteration 0, or once the band is found, the trial amount
								// is applied but the stored original and level rate arrays are
								// reused unchanged.
								if (BandCodeFoundKey_outerforloop==ConstantUnCheckBoolKey && IterationIndexKey_outerforloop>ConstantZeroIntKey) {
									TargetSolveBandCodeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBandCodeKey"));
									keyName_SegmentBandCode_Key_outerforloop = "SegmentBandCode_"+CurrentSegmentGUIDKey_outerforloop;
									// The solve's band code becomes the Band criterion of every
									// rate request in this branch. SegmentBandCode_ is written
									// again later in the same pass from the band recomputed on the
									// amount, so the value left in the collection comes from that
									// later step.
									AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentBandCode_Key_outerforloop, TargetSolveBandCodeKey_outerforloop);
									keyName_ULSegmentCalculationRulesMap_Key_outerforloop = "ULSegmentCalculationRulesMap_"+CurrentSegmentGUIDKey_outerforloop;
									// This reads the current rules map before a later step in this
									// pass replaces it with the map stored under
									// OriginalULSegmentCalculationRulesMap_. The COI settings used
									// here therefore come from whatever map was in place when the
									// method was entered.
									ULSegmentCalculationRulesMap_Key_outerforloop = (Dictionary<string,object>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_ULSegmentCalculationRulesMap_Key_outerforloop);	
									// COICalculationTypeFromMap chooses how the rates are built.
									// COICalculationType_Deferred_Constant looks up one rate and
									// spreads it over the years;
									// COICalculationType_Immediately_Constant fetches a
									// year-by-year array. With any other value neither branch runs
									// and no Original array is written here.
									COICalculationTypeFromMap_Key_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "COICalculationTypeFromMap"));
									// The effective date comes from the solve collection. It is
									// passed as both dates of every rate request below, so the
									// rates are looked up as of that single date.
									IllustrationEffectiveDateKey_outerforloop = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey"));
									keyName_EffGender_Key_outerforloop = "EffGender_"+CurrentSegmentGUIDKey_outerforloop;
									EffGenderKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_EffGender_Key_outerforloop));
									keyName_EffTobaccoPremiumBasis_Key_outerforloop = "EffTobaccoPremiumBasis_"+CurrentSegmentGUIDKey_outerforloop;
									EffTobaccoPremiumBasisKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_EffTobaccoPremiumBasis_Key_outerforloop));
									keyName_EffIssueAge_Key_outerforloop = "EffIssueAge_"+CurrentSegmentGUIDKey_outerforloop;
									EffIssueAgeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_EffIssueAge_Key_outerforloop));
									// Issue age is kept in two forms. The text form is the
									// IssueAge rate criterion. The integer form drives the
									// under-18 juvenile tests and the attained age in the year
									// loops.
									EffIssueAgeInt_Key_outerforloop = AsHelper.ToInteger(EffIssueAgeKey_outerforloop);
									keyName_SegmentLivesType_Key_outerforloop = "SegmentLivesType_"+CurrentSegmentGUIDKey_outerforloop;
									SegmentLivesTypeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentLivesType_Key_outerforloop));
									// YearsToIllustrate sets the length of every array built in
									// this branch: one entry per policy year, with index 0 the
									// first year.
									YearsToIllustrateInt_Key_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));
									COIStructureKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "COIStructureFromMap"));
									if (COICalculationTypeFromMap_Key_outerforloop==COICalculationType_Deferred_Constant) {
										RateDescriptionPrefixKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "RateDescriptionPrefixFromMap"));
										// One request per lookup, disposed by the using block once
										// the rate is read. All criteria must therefore be set
										// inside the block, before GetRate is called.
										using (var RateRequest_COI = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescriptionPrefixKey_outerforloop, IllustrationEffectiveDateKey_outerforloop.Value, IllustrationEffectiveDateKey_outerforloop.Value)) {
											RateRequest_COI.RateCriteria.SetCriteriaFromMapping("Gender", EffGenderKey_outerforloop);
											RateRequest_COI.RateCriteria.SetCriteriaFromMapping("Tobacco", EffTobaccoPremiumBasisKey_outerforloop);
											RateRequest_COI.RateCriteria.SetCriteriaFromMapping("IssueAge", EffIssueAgeKey_outerforloop);
											RateRequest_COI.RateCriteria.SetCriteriaFromMapping("Band", TargetSolveBandCodeKey_outerforloop);
											RateRequest_COI.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureKey_outerforloop);
											RateRequest_COI.RateCriteria.SetCriteriaFromMapping("PolicyType", SegmentLivesTypeKey_outerforloop);
											COICalculationTypeFromMapArrayIndex1_COI_OriginalIssueAmount_Key_outerforloop = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(RateRequest_COI);
										}
										// The juvenile rate defaults to the adult rate and differs
										// only when the under-18 lookup below runs.
										COICalculationTypeFromMapArrayIndex1_JuvCOI_OriginalIssueAmount_Key_outerforloop = COICalculationTypeFromMapArrayIndex1_COI_OriginalIssueAmount_Key_outerforloop;
										// The juvenile lookup runs for issue ages below 18 whose
										// tobacco basis is not already the
										// ModalFactorWA_SemiAnnual value "01". The juvenile
										// request changes only the Tobacco criterion: "01" by
										// default, or the ModalFactorWA_Annual value "02" when the
										// COI structure is LP10, LP15 or LP20. For example, issue
										// age 10, tobacco "03" and structure LP15 give Tobacco
										// "02".
										if (EffIssueAgeInt_Key_outerforloop<18 && EffTobaccoPremiumBasisKey_outerforloop!=ModalFactorWA_SemiAnnual) {
											JuvenileTobaccoKey_outerforloop = ModalFactorWA_SemiAnnual;
											if (COIStructureKey_outerforloop=="LP10" || COIStructureKey_outerforloop=="LP15" || COIStructureKey_outerforloop=="LP20") {
												JuvenileTobaccoKey_outerforloop = ModalFactorWA_Annual;
											}
											using (var RateRequest_JuvCOI = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescriptionPrefixKey_outerforloop, IllustrationEffectiveDateKey_outerforloop.Value, IllustrationEffectiveDateKey_outerforloop.Value)) {
												RateRequest_JuvCOI.RateCriteria.SetCriteriaFromMapping("Gender", EffGenderKey_outerforloop);
												RateRequest_JuvCOI.RateCriteria.SetCriteriaFromMapping("Tobacco", JuvenileTobaccoKey_outerforloop);
												RateRequest_JuvCOI.RateCriteria.SetCriteriaFromMapping("IssueAge", EffIssueAgeKey_outerforloop);
												RateRequest_JuvCOI.RateCriteria.SetCriteriaFromMapping("Band", TargetSolveBandCodeKey_outerforloop);
												RateRequest_JuvCOI.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureKey_outerforloop);
												RateRequest_JuvCOI.RateCriteria.SetCriteriaFromMapping("PolicyType", SegmentLivesTypeKey_outerforloop);
												COICalculationTypeFromMapArrayIndex1_JuvCOI_OriginalIssueAmount_Key_outerforloop = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(RateRequest_JuvCOI);
											}
										}
										COIDurationDesignInt_Key_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "COIDurationDesignFromMap"));
										COIYearsCount_Key_outerforloop = YearsToIllustrateInt_Key_outerforloop;
										// Both arrays are pre-sized to YearsToIllustrate and
										// zero-filled so the year loop can assign by index. The
										// fill values start at zero and the payable-age flag at
										// true, so years before the payable age stay zero.
										OriginalCOIRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(COIYearsCount_Key_outerforloop));
										OriginalCOIRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(COIYearsCount_Key_outerforloop)));
										JuvenileCOIRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(COIYearsCount_Key_outerforloop));
										JuvenileCOIRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(COIYearsCount_Key_outerforloop)));
										COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
										COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
										// Three age limits from the segment rules map drive the
										// loop: PayableFromAge switches the rate on, and
										// MaximumPaidUpAge and JuvenileMaximumPaidUpAge switch it
										// off again.
										PayableFromAgeFromMapInt_Key_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "PayableFromAgeFromMap"));
										MaximumPaidUpAgeFromMapInt_Key_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "MaximumPaidUpAgeFromMap"));
										EffIssueAgeInt_Key_innerforloop = EffIssueAgeInt_Key_outerforloop;
										JuvenileMaximumPaidUpAgeFromMapInt_Key_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "JuvenileMaximumPaidUpAgeFromMap"));
										DurationInsuranceInForce_Key_innerforloop = ConstantZeroIntKey;
										PayableAgePendingKey_innerforloop = ConstantCheckBoolKey;
										// The fill value acts as a latch. It takes the looked-up
										// rate once, in the first year the attained age reaches
										// PayableFromAge, and any later zeroing sticks because the
										// rate is never restored. With issue age 30,
										// PayableFromAge 35, COIDurationDesign 20,
										// MaximumPaidUpAge 100 and 25 years, indexes 0-4 are 0,
										// indexes 5-19 hold the rate, and index 20 onward is 0
										// because duration 21 exceeds 20.
										for (var YearIndex_Key_innerforloop = 0; YearIndex_Key_innerforloop < COIYearsCount_Key_outerforloop; YearIndex_Key_innerforloop++) {
											i_Key_innerforloop = YearIndex_Key_innerforloop;
											DurationInsuranceInForce_Key_innerforloop++;
											AttainedAge_Key_innerforloop = EffIssueAgeInt_Key_outerforloop + i_Key_innerforloop;
											// If PayableFromAge is at or below the issue age, the
											// rate applies from index 0. The zeroing tests below
											// run after this one, so in a year where both fire the
											// entry is zero.
											if (AttainedAge_Key_innerforloop>=PayableFromAgeFromMapInt_Key_outerforloop && PayableAgePendingKey_innerforloop) {
												PayableAgePendingKey_innerforloop = ConstantUnCheckBoolKey;
												COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = COICalculationTypeFromMapArrayIndex1_COI_OriginalIssueAmount_Key_outerforloop;
												COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = COICalculationTypeFromMapArrayIndex1_JuvCOI_OriginalIssueAmount_Key_outerforloop;
											}
											// Duration counts from 1 in the first year. Only
											// durations 1 to COIDurationDesign, counted from issue
											// rather than from the payable age, can hold a rate.
											if (DurationInsuranceInForce_Key_innerforloop>COIDurationDesignInt_Key_outerforloop) {
												COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
												COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
											}
											if (AttainedAge_Key_innerforloop>=MaximumPaidUpAgeFromMapInt_Key_outerforloop) {
												COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
												COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
											}
											// Juvenile cut-off: for issue ages under 18, entries
											// from the attained age JuvenileMaximumPaidUpAge
											// onward are zeroed, but only while that age is below
											// 100. For example, issue age 10 and a juvenile
											// maximum of 65 zero index 55 onward; a juvenile
											// maximum of 100 or more turns the rule off. It zeroes
											// the adult and juvenile arrays alike.
											if (EffIssueAgeInt_Key_innerforloop<18 && (EffIssueAgeInt_Key_innerforloop+i_Key_innerforloop)>=JuvenileMaximumPaidUpAgeFromMapInt_Key_outerforloop && JuvenileMaximumPaidUpAgeFromMapInt_Key_outerforloop<100) {
												COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
												COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
											}
											OriginalCOIRateArray_Key_outerforloop[i_Key_innerforloop] = COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop;
											JuvenileCOIRateArray_Key_outerforloop[i_Key_innerforloop] = COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop;
										}
										// Results go to the Original arrays, not the working ones.
										// The working COIRateArray_ and JuvenileCOIRateArray_ are
										// cloned from these later in the same pass, which is why
										// this step has to come first.
										keyName_OriginalCOIRateArray_Key_outerforloop = "OriginalCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
										AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_OriginalCOIRateArray_Key_outerforloop, OriginalCOIRateArray_Key_outerforloop);
										keyName_OriginalJuvenileCOIRateArray_Key_outerforloop = "OriginalJuvenileCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
										AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_OriginalJuvenileCOIRateArray_Key_outerforloop, JuvenileCOIRateArray_Key_outerforloop);
									}
									if (COICalculationTypeFromMap_Key_outerforloop==COICalculationType_Immediately_Constant) {
										RateDescriptionPrefixKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "RateDescriptionPrefixFromMap"));
										// In the immediate type the rate cache returns a whole
										// year array, requested from index ConstantOne_Key (1) for
										// YearsToIllustrate entries.
										COIRateArrayLength_Key_outerforloop = YearsToIllustrateInt_Key_outerforloop;
										// The zero-filled list built here is replaced by the
										// GetRateArray result inside the using block. The stored
										// array is that result, not this list.
										OriginalCOIRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(COIRateArrayLength_Key_outerforloop));
										OriginalCOIRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(COIRateArrayLength_Key_outerforloop)));
										using (var RateRequest_COIArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescriptionPrefixKey_outerforloop, IllustrationEffectiveDateKey_outerforloop.Value, IllustrationEffectiveDateKey_outerforloop.Value)) {
											RateRequest_COIArray.RateCriteria.SetCriteriaFromMapping("Gender", EffGenderKey_outerforloop);
											RateRequest_COIArray.RateCriteria.SetCriteriaFromMapping("Tobacco", EffTobaccoPremiumBasisKey_outerforloop);
											RateRequest_COIArray.RateCriteria.SetCriteriaFromMapping("Band", TargetSolveBandCodeKey_outerforloop);
											RateRequest_COIArray.RateCriteria.SetCriteriaFromMapping("PolicyType", SegmentLivesTypeKey_outerforloop);
											RateRequest_COIArray.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureKey_outerforloop);
											RateRequest_COIArray.RateCriteria.SetCriteriaFromMapping("IssueAge", EffIssueAgeKey_outerforloop);
											OriginalCOIRateArray_Key_outerforloop = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(RateRequest_COIArray, ConstantOne_Key, COIRateArrayLength_Key_outerforloop);
										}
										keyName_OriginalCOIRateArray_Key_outerforloop = "OriginalCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
										AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_OriginalCOIRateArray_Key_outerforloop, OriginalCOIRateArray_Key_outerforloop);
										// The juvenile array starts as a DeepClone of the adult
										// array instead of sharing its reference. Unlike the
										// deferred branch, the juvenile request here always uses
										// the ModalFactorWA_SemiAnnual value for Tobacco, with no
										// LP10/LP15/LP20 switch.
										JuvenileCOIRateArray_Key_outerforloop = AsHelper.DeepClone<double?>(OriginalCOIRateArray_Key_outerforloop);
										if (EffIssueAgeInt_Key_outerforloop<18 && EffTobaccoPremiumBasisKey_outerforloop!=ModalFactorWA_SemiAnnual) {
											using (var RateRequest_JuvCOIArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescriptionPrefixKey_outerforloop, IllustrationEffectiveDateKey_outerforloop.Value, IllustrationEffectiveDateKey_outerforloop.Value)) {
												RateRequest_JuvCOIArray.RateCriteria.SetCriteriaFromMapping("Gender", EffGenderKey_outerforloop);
												RateRequest_JuvCOIArray.RateCriteria.SetCriteriaFromMapping("Tobacco", ModalFactorWA_SemiAnnual);
												RateRequest_JuvCOIArray.RateCriteria.SetCriteriaFromMapping("Band", TargetSolveBandCodeKey_outerforloop);
												RateRequest_JuvCOIArray.RateCriteria.SetCriteriaFromMapping("PolicyType", SegmentLivesTypeKey_outerforloop);
												RateRequest_JuvCOIArray.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureKey_outerforloop);
												RateRequest_JuvCOIArray.RateCriteria.SetCriteriaFromMapping("IssueAge", EffIssueAgeKey_outerforloop);
												JuvenileCOIRateArray_Key_outerforloop = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(RateRequest_JuvCOIArray, ConstantOne_Key, COIRateArrayLength_Key_outerforloop);
											}
										}
										keyName_OriginalJuvenileCOIRateArray_Key_outerforloop = "OriginalJuvenileCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
										AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_OriginalJuvenileCOIRateArray_Key_outerforloop, JuvenileCOIRateArray_Key_outerforloop);
									}
									// The level arrays start zero-filled at YearsToIllustrate
									// length. They stay all zero unless
									// ApplySurrenderChargesFromMap equals Constant01Key, and are
									// stored for the segment either way at the end of this branch.
									COICalculationTypeFromMapArrayIndex1_COI_ValuesType2Array_Key_outerforloop = new List<double?>(AsHelper.ToInt(YearsToIllustrateInt_Key_outerforloop));
									COICalculationTypeFromMapArrayIndex1_COI_ValuesType2Array_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(YearsToIllustrateInt_Key_outerforloop)));
									COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType2Array_Key_outerforloop = new List<double?>(AsHelper.ToInt(YearsToIllustrateInt_Key_outerforloop));
									COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType2Array_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(YearsToIllustrateInt_Key_outerforloop)));
									// The surrender-charge setting comes from the product-wide
									// rules map in the solve collection, not from the segment map.
									// The COI structure is read again from the segment map before
									// the level test.
									ULProductCalculationRulesMapKey_outerforloop = (Dictionary<string,object>)AsHelper.ItemAtIndex(SolveForDataCollection, "ULProductCalculationRulesMapKey");	
									ApplySurrenderChargesFromMap_Key_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey_outerforloop, "ApplySurrenderChargesFromMap"));
									COIStructureKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "COIStructureFromMap"));
									// For a LVL structure no new lookup is made: the level arrays
									// are DeepClone copies of the adult and juvenile arrays held
									// at this point.
									if (ApplySurrenderChargesFromMap_Key_outerforloop==Constant01Key && COIStructureKey_outerforloop=="LVL") {
										COICalculationTypeFromMapArrayIndex1_COI_ValuesType2Array_Key_outerforloop = AsHelper.DeepClone<double?>(OriginalCOIRateArray_Key_outerforloop);
										COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType2Array_Key_outerforloop = AsHelper.DeepClone<double?>(JuvenileCOIRateArray_Key_outerforloop);
									}
									// Other structures look up a single level rate, with the
									// COIStructure criterion forced to LVL. The rate is then
									// spread by year until a maximum paid-up age or a trigger
									// stops it.
									if (ApplySurrenderChargesFromMap_Key_outerforloop==Constant01Key && COIStructureKey_outerforloop!="LVL") {
										RateDescriptionPrefixFromMap_Key_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "RateDescriptionPrefixFromMap"));
										// These two base prefixes always use the level table
										// "SLF_SULP_BASE_LVL", and no separate juvenile level rate
										// is looked up for them. In that case the juvenile level
										// rate equals the adult level rate.
										if (RateDescriptionPrefixFromMap_Key_outerforloop=="SLF_SULP_BASE_YRT" || RateDescriptionPrefixFromMap_Key_outerforloop=="SLF_SULP_BASE") {
											COIStructure_Level = System.Convert.ToString("LVL");
											LevelRateDescriptionKey_outerforloop = System.Convert.ToString("SLF_SULP_BASE_LVL");
											using (var RateRequest_LevelCOI = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LevelRateDescriptionKey_outerforloop, IllustrationEffectiveDateKey_outerforloop.Value, IllustrationEffectiveDateKey_outerforloop.Value)) {
												RateRequest_LevelCOI.RateCriteria.SetCriteriaFromMapping("Gender", EffGenderKey_outerforloop);
												RateRequest_LevelCOI.RateCriteria.SetCriteriaFromMapping("Tobacco", EffTobaccoPremiumBasisKey_outerforloop);
												RateRequest_LevelCOI.RateCriteria.SetCriteriaFromMapping("IssueAge", EffIssueAgeKey_outerforloop);
												RateRequest_LevelCOI.RateCriteria.SetCriteriaFromMapping("Band", TargetSolveBandCodeKey_outerforloop);
												RateRequest_LevelCOI.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure_Level);
												RateRequest_LevelCOI.RateCriteria.SetCriteriaFromMapping("PolicyType", SegmentLivesTypeKey_outerforloop);
												LevelCOIRate_Key_outerforloop = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(RateRequest_LevelCOI);
											}
											LevelJuvenileCOIRate_Key_outerforloop = LevelCOIRate_Key_outerforloop;
										}
										// Any other prefix takes its level table name from
										// GenericShortNameFromMap plus the suffix _LVL; for
										// example, a short name XYZ gives XYZ_LVL. On this path a
										// separate juvenile level rate is looked up under the same
										// under-18 condition, with Tobacco set to the
										// ModalFactorWA_SemiAnnual value.
										if (RateDescriptionPrefixFromMap_Key_outerforloop!="SLF_SULP_BASE_YRT" && RateDescriptionPrefixFromMap_Key_outerforloop!="SLF_SULP_BASE") {
											COIStructure_Level = System.Convert.ToString("LVL");
											LevelRateDescriptionKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "GenericShortNameFromMap"));
											LevelRateDescriptionKey_outerforloop += "_LVL";
											using (var RateRequest_GenericLevelCOI = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LevelRateDescriptionKey_outerforloop, IllustrationEffectiveDateKey_outerforloop.Value, IllustrationEffectiveDateKey_outerforloop.Value)) {
												RateRequest_GenericLevelCOI.RateCriteria.SetCriteriaFromMapping("Gender", EffGenderKey_outerforloop);
												RateRequest_GenericLevelCOI.RateCriteria.SetCriteriaFromMapping("Tobacco", EffTobaccoPremiumBasisKey_outerforloop);
												RateRequest_GenericLevelCOI.RateCriteria.SetCriteriaFromMapping("IssueAge", EffIssueAgeKey_outerforloop);
												RateRequest_GenericLevelCOI.RateCriteria.SetCriteriaFromMapping("Band", TargetSolveBandCodeKey_outerforloop);
												RateRequest_GenericLevelCOI.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure_Level);
												RateRequest_GenericLevelCOI.RateCriteria.SetCriteriaFromMapping("PolicyType", SegmentLivesTypeKey_outerforloop);
												LevelCOIRate_Key_outerforloop = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(RateRequest_GenericLevelCOI);
											}
											LevelJuvenileCOIRate_Key_outerforloop = LevelCOIRate_Key_outerforloop;
											if (EffIssueAgeInt_Key_outerforloop<18 && EffTobaccoPremiumBasisKey_outerforloop!=ModalFactorWA_SemiAnnual) {
												using (var RateRequest_GenericLevelJuvCOI = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LevelRateDescriptionKey_outerforloop, IllustrationEffectiveDateKey_outerforloop.Value, IllustrationEffectiveDateKey_outerforloop.Value)) {
													RateRequest_GenericLevelJuvCOI.RateCriteria.SetCriteriaFromMapping("Gender", EffGenderKey_outerforloop);
													RateRequest_GenericLevelJuvCOI.RateCriteria.SetCriteriaFromMapping("Tobacco", ModalFactorWA_SemiAnnual);
													RateRequest_GenericLevelJuvCOI.RateCriteria.SetCriteriaFromMapping("IssueAge", EffIssueAgeKey_outerforloop);
													RateRequest_GenericLevelJuvCOI.RateCriteria.SetCriteriaFromMapping("Band", TargetSolveBandCodeKey_outerforloop);
													RateRequest_GenericLevelJuvCOI.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructure_Level);
													RateRequest_GenericLevelJuvCOI.RateCriteria.SetCriteriaFromMapping("PolicyType", SegmentLivesTypeKey_outerforloop);
													LevelJuvenileCOIRate_Key_outerforloop = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(RateRequest_GenericLevelJuvCOI);
												}
											}
										}
										DurationInsuranceInForce_Key_innerforloop = ConstantZeroIntKey;
										// Unlike the deferred loop, this one has no payable-age
										// start: the fill holds the level rate from year 0 and is
										// cleared only by the maximum paid-up age or a trigger.
										COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = LevelCOIRate_Key_outerforloop;
										COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = LevelJuvenileCOIRate_Key_outerforloop;
										MaximumPaidUpAgeFromMapInt_Key_outerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "MaximumPaidUpAgeFromMap"));
										EffIssueAgeInt_Key_innerforloop = EffIssueAgeInt_Key_outerforloop;
										PlanChangeInitArrayIndex_Key_Initialreset = NotPlanChangeIntensiveInitKey;
										PayableAgePendingKey_innerforloop = ConstantCheckBoolKey;
										keyName_SegmentMaturityTriggerArray_Key_innerforloop = "SegmentMaturityTriggerArray_"+CurrentSegmentGUIDKey_outerforloop;
										SegmentMaturityTriggerArray_Key_innerforloop = new List<int?>(AsHelper.ToInt(ConstantZeroIntKey));
										SegmentMaturityTriggerArray_Key_innerforloop.AddRange(Enumerable.Repeat(new Nullable<int>(0),AsHelper.ToInt(ConstantZeroIntKey)));
										// The empty placeholder lists built just above are
										// discarded; only the stored maturity and paid-up trigger
										// lists are read.
										SegmentMaturityTriggerArray_Key_innerforloop = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentMaturityTriggerArray_Key_innerforloop);	
										keyName_SegmentPaidUpTriggerArray_Key_innerforloop = "SegmentPaidUpTriggerArray_"+CurrentSegmentGUIDKey_outerforloop;
										SegmentPaidUpTriggerArray_Key_innerforloop = new List<int?>(AsHelper.ToInt(ConstantZeroIntKey));
										SegmentPaidUpTriggerArray_Key_innerforloop.AddRange(Enumerable.Repeat(new Nullable<int>(0),AsHelper.ToInt(ConstantZeroIntKey)));
										SegmentPaidUpTriggerArray_Key_innerforloop = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentPaidUpTriggerArray_Key_innerforloop);	
										for (var YearIndex_Key_innerforloop = 0; YearIndex_Key_innerforloop < YearsToIllustrateInt_Key_outerforloop; YearIndex_Key_innerforloop++) {
											i_Key_innerforloop = YearIndex_Key_innerforloop;
											DurationInsuranceInForce_Key_innerforloop++;
											AttainedAge_Key_innerforloop = EffIssueAgeInt_Key_outerforloop + i_Key_innerforloop;
											// Once the attained age reaches MaximumPaidUpAge the
											// fill becomes zero, and it is never restored for
											// later years.
											if (AttainedAge_Key_innerforloop>=MaximumPaidUpAgeFromMapInt_Key_outerforloop) {
												COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
												COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
											}
											// The trigger lists are indexed by month while this
											// loop steps by year. Year i checks the entry at month
											// 12*i, so year 0 reads index 0 and year 3 reads index
											// 36. Only the first month of each year is examined.
											MaturityMth_Key_innerforloop = 12 * i_Key_innerforloop;
											SegmentMaturityTriggerArrayItemAtMaturityMth_Key_innerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)SegmentMaturityTriggerArray_Key_innerforloop, MaturityMth_Key_innerforloop));
											SegmentPaidUpTriggerArrayItemAtMaturityMth_Key_innerforloop = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)SegmentPaidUpTriggerArray_Key_innerforloop, MaturityMth_Key_innerforloop));
											// A trigger equal to PlanChangeInitKey (1) in either
											// list ends the loop before the current year is
											// written, since the inner test repeats the outer one
											// and so always breaks. That year and every later one
											// keep their initial zero. For example, with 10 years
											// and a trigger at month 60, indexes 0-4 hold the
											// level rate and indexes 5-9 stay 0.
											if (SegmentMaturityTriggerArrayItemAtMaturityMth_Key_innerforloop==PlanChangeInitKey || SegmentPaidUpTriggerArrayItemAtMaturityMth_Key_innerforloop==PlanChangeInitKey) {
												PlanChangeInitArrayIndex_Key_Initialreset = PlanChangeInitKey;	
												COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
												COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop = ConstantZeroKey;
												if (SegmentMaturityTriggerArrayItemAtMaturityMth_Key_innerforloop==PlanChangeInitKey || SegmentPaidUpTriggerArrayItemAtMaturityMth_Key_innerforloop==PlanChangeInitKey) {
													break;
												}				
											}
											COICalculationTypeFromMapArrayIndex1_COI_ValuesType2Array_Key_outerforloop[i_Key_innerforloop] = COICalculationTypeFromMapArrayIndex1_COI_ValuesType0Fill_Key_outerforloop;
											COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType2Array_Key_outerforloop[i_Key_innerforloop] = COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType0Fill_Key_outerforloop;
										}
									}
									// Level arrays are stored only on this rebuild path. When
									// rates are not rebuilt, the level arrays already in the
									// collection are left as they were.
									keyName_LevelCOIRateArray_Key_outerforloop = "LevelCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
									AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_LevelCOIRateArray_Key_outerforloop, COICalculationTypeFromMapArrayIndex1_COI_ValuesType2Array_Key_outerforloop);
									keyName_JuvenileLevelCOIRateArray_Key_outerforloop = "JuvenileLevelCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
									AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_JuvenileLevelCOIRateArray_Key_outerforloop, COICalculationTypeFromMapArrayIndex1_JuvCOI_ValuesType2Array_Key_outerforloop);
								}
							}
						}
					}
					// Written for every matching segment, whether or not a solve applies, so
					// SegmentAmount_ restarts from either the original amount or the trial amount.
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentAmount_Key_outerforloop, IssueSegmentAmounti_Key_outerforloop);
					keyName_SegmentProductCode_Key_outerforloop = "SegmentProductCode_"+CurrentSegmentGUIDKey_outerforloop;
					SegmentProductCodeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentProductCode_Key_outerforloop));	
					// Segments with product code ProductType_LSVUL or IntensiveInitKey_STAPUL add
					// their amount to the coverage total of each client holding a role on them.
					// For example, segments of 100000 and 50000 with a role for the same client
					// add 150000 to that client's total. A client with two roles on one segment is
					// added twice.
					if (SegmentProductCodeKey_outerforloop==ProductType_LSVUL || SegmentProductCodeKey_outerforloop==IntensiveInitKey_STAPUL) {
						keyName_SegmentRolesGUIDArray_Key_outerforloop = "SegmentRolesGUIDArray_"+CurrentSegmentGUIDKey_outerforloop;
						SegmentRolesGUIDArray_Key_outerforloop = new List<String>(AsHelper.ToInt(ConstantZeroIntKey));
						SegmentRolesGUIDArray_Key_outerforloop.AddRange(Enumerable.Repeat(string.Empty,AsHelper.ToInt(ConstantZeroIntKey)));
						// The stored role GUID list replaces the empty placeholder, and its Count
						// fixes how many roles are visited.
						SegmentRolesGUIDArray_Key_outerforloop = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentRolesGUIDArray_Key_outerforloop);	
						keyName_SegmentRolesDataCollection_Key_outerforloop = "SegmentRolesDataCollection_"+CurrentSegmentGUIDKey_outerforloop;
						SegmentRolesDataCollection_Key_outerforloop = (Dictionary<string,object>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentRolesDataCollection_Key_outerforloop);	
						Resulti_Key_outerforloop = SegmentRolesGUIDArray_Key_outerforloop.Count;
						for (var RoleLoopIndex_Key = 0; RoleLoopIndex_Key < Resulti_Key_outerforloop; RoleLoopIndex_Key++) {
							RoleIndex_Key_innerforloop = RoleLoopIndex_Key;
							SegmentRoleGUIDKey_innerforloop = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)SegmentRolesGUIDArray_Key_outerforloop, RoleIndex_Key_innerforloop));
							keyName_RoleClientGUID_Key_innerforloop = "RoleClientGUID_"+SegmentRoleGUIDKey_innerforloop;
							// Role GUIDs are mapped to client GUIDs through the segment's roles
							// collection, so the totals are kept per client, not per role.
							RoleClientGUIDKey_innerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesDataCollection_Key_outerforloop, keyName_RoleClientGUID_Key_innerforloop));
							keyName_ClientCovAmount_Key_innerforloop = 	"ClientCovAmount_"+RoleClientGUIDKey_innerforloop;
							ClientCovAmount_Key_innerforloop = AsHelper.ToDouble(AsHelper.ItemAtIndex(ClientCovAmountDataCollection_Key, keyName_ClientCovAmount_Key_innerforloop));
							ClientCovAmount_Key_innerforloop+=IssueSegmentAmounti_Key_outerforloop;
							AsHelper.CollectionSetValue(ClientCovAmountDataCollection_Key, keyName_ClientCovAmount_Key_innerforloop, ClientCovAmount_Key_innerforloop);
						}
					}
					// The working rules map is reset to the map stored under
					// OriginalULSegmentCalculationRulesMap_, stored without DeepClone, unlike the
					// rate arrays. The variable now holds that map, and it is the one read for
					// BandStructureAppliesFromMap below.
					keyName_ULSegmentCalculationRulesMap_Key_outerforloop = "OriginalULSegmentCalculationRulesMap_"+CurrentSegmentGUIDKey_outerforloop;
					ULSegmentCalculationRulesMap_Key_outerforloop = (Dictionary<string,object>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_ULSegmentCalculationRulesMap_Key_outerforloop);	
					keyName_ULSegmentCalculationRulesMap_Key_outerforloop = "ULSegmentCalculationRulesMap_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_ULSegmentCalculationRulesMap_Key_outerforloop, ULSegmentCalculationRulesMap_Key_outerforloop);
					// The working COI array is rebuilt from the Original array through DeepClone.
					// This runs after the solve branch, so freshly rebuilt rates are picked up;
					// the empty placeholder is discarded by the read that follows.
					keyName_OriginalCOIRateArray_Key_outerforloop = "OriginalCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
					StoredOriginalCOIRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(ConstantZeroIntKey));
					StoredOriginalCOIRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(ConstantZeroIntKey)));
					StoredOriginalCOIRateArray_Key_outerforloop = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_OriginalCOIRateArray_Key_outerforloop);	
					OriginalCOIRateArray_Key_outerforloop = AsHelper.DeepClone<double?>(StoredOriginalCOIRateArray_Key_outerforloop);
					keyName_COIRateArray_Key_outerforloop = "COIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_COIRateArray_Key_outerforloop, OriginalCOIRateArray_Key_outerforloop);
					// The juvenile working array is reset the same way, from
					// OriginalJuvenileCOIRateArray_.
					keyName_OriginalJuvenileCOIRateArray_Key_outerforloop = "OriginalJuvenileCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
					StoredOriginalJuvenileCOIRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(ConstantZeroIntKey));
					StoredOriginalJuvenileCOIRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(ConstantZeroIntKey)));
					StoredOriginalJuvenileCOIRateArray_Key_outerforloop = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_OriginalJuvenileCOIRateArray_Key_outerforloop);	
					JuvenileCOIRateArray_Key_outerforloop = AsHelper.DeepClone<double?>(StoredOriginalJuvenileCOIRateArray_Key_outerforloop);
					keyName_JuvenileCOIRateArray_Key_outerforloop = "JuvenileCOIRateArray_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_JuvenileCOIRateArray_Key_outerforloop, JuvenileCOIRateArray_Key_outerforloop);
					keyName_SegmentProductCode_Key_outerforloop = "SegmentProductCode_"+CurrentSegmentGUIDKey_outerforloop;
					SegmentProductCodeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentProductCode_Key_outerforloop));	
					// Only ProductType_LSVUL segments carry an NPR rate array, and its working
					// copy is rebuilt from the stored original in the same way.
					if (SegmentProductCodeKey_outerforloop==ProductType_LSVUL) {
						keyName_OriginalIssueNPRRateArray_Key_outerforloop = "OriginalIssueNPRRateArray_"+CurrentSegmentGUIDKey_outerforloop;
						OriginalIssueNPRRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(ConstantZeroIntKey));
						OriginalIssueNPRRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(ConstantZeroIntKey)));
						OriginalIssueNPRRateArray_Key_outerforloop = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_OriginalIssueNPRRateArray_Key_outerforloop);	
						IssueNPRRateArray_Key_outerforloop = AsHelper.DeepClone<double?>(OriginalIssueNPRRateArray_Key_outerforloop);
						keyName_IssueNPRRateArray_Key_outerforloop = "IssueNPRRateArray_"+CurrentSegmentGUIDKey_outerforloop;
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_IssueNPRRateArray_Key_outerforloop, IssueNPRRateArray_Key_outerforloop);
					}
					// The band defaults to IntensiveInitKey_NA ("NA"). It is computed by
					// Function_CalculateBand only when the rules map has
					// BandStructureAppliesFromMap equal to Constant01Key, using the final amount
					// (trial or original) and the segment's band rules map. The result always
					// overwrites SegmentBandCode_.
					TargetSolveBandCodeKey_outerforloop = IntensiveInitKey_NA;
					BandStructureAppliesFromMap_Key_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap_Key_outerforloop, "BandStructureAppliesFromMap"));
					if (BandStructureAppliesFromMap_Key_outerforloop==Constant01Key) {
						keyName_SegmentBandsCalculationRulesMap_Key_innerforloop = "SegmentBandsCalculationRulesMap_"+CurrentSegmentGUIDKey_outerforloop;
						SegmentBandsCalculationRulesMap_Key_innerforloop = (Dictionary<string,object>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentBandsCalculationRulesMap_Key_innerforloop);	
						TargetSolveBandCodeKey_outerforloop = Function_CalculateBand.Execute(illusCtx, IssueSegmentAmounti_Key_outerforloop, SegmentBandsCalculationRulesMap_Key_innerforloop);
					}
					keyName_SegmentBandCode_Key_outerforloop = "SegmentBandCode_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentBandCode_Key_outerforloop, TargetSolveBandCodeKey_outerforloop);
					
					// SegmentYear is copied from the segment object, and both COI accumulators are
					// set to zero for the coming illustration.
					Counti_Key_outerforloop =  AsHelper.ToInt(AsHelper.GetProperty(SegmentDcl_Key_outerforloop,"SegmentYear"));
					keyName_SegmentYear_Key_outerforloop = "SegmentYear_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentYear_Key_outerforloop, Counti_Key_outerforloop);
					keyName_SegmentCOI_Key_outerforloop = "SegmentCOI_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentCOI_Key_outerforloop, ConstantZeroKey);
					keyName_FullYearSegmentCOI_Key_outerforloop = "FullYearSegmentCOI_"+CurrentSegmentGUIDKey_outerforloop;
					AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_FullYearSegmentCOI_Key_outerforloop, ConstantZeroKey);
					keyName_SegmentProductCode_Key_outerforloop = "SegmentProductCode_"+CurrentSegmentGUIDKey_outerforloop;
					SegmentProductCodeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentProductCode_Key_outerforloop));	
					// For ProductType_LSVUL segments the final amount becomes the issue face
					// amount and is added to the policy total. Each layer array is replaced by a
					// new empty list, since Enumerable.Repeat with a count of 0 adds nothing. The
					// issue layer NPR rate and the blended COI rate restart at zero.
					if (SegmentProductCodeKey_outerforloop==ProductType_LSVUL) {
						keyName_IssueFaceAmount_Key_outerforloop = "IssueFaceAmount_"+CurrentSegmentGUIDKey_outerforloop;
						IssueFaceAmountInt_Key_outerforloop = IssueSegmentAmounti_Key_outerforloop;
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_IssueFaceAmount_Key_outerforloop, IssueFaceAmountInt_Key_outerforloop);
						TotalFaceAmountOfAllULSegments_Key = TotalFaceAmountOfAllULSegments_Key+IssueFaceAmountInt_Key_outerforloop;
						var keyName_IssueLayerNPRRate_Key_outerforloop = "IssueLayerNPRRate_"+CurrentSegmentGUIDKey_outerforloop;
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_IssueLayerNPRRate_Key_outerforloop, ConstantZeroKey);
						var keyName_IndexedLayersFaceAmountArray_Key_outerforloop = "IndexedLayersFaceAmountArray_"+CurrentSegmentGUIDKey_outerforloop;
						var IndexedLayersFaceAmountArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(ConstantZeroIntKey));
						IndexedLayersFaceAmountArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_IndexedLayersFaceAmountArray_Key_outerforloop, IndexedLayersFaceAmountArray_Key_outerforloop);
						var keyName_IndexedLayersRunningNPRRateArray_Key_outerforloop = "IndexedLayersRunningNPRRateArray_"+CurrentSegmentGUIDKey_outerforloop;
						var IndexedLayersRunningNPRRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(ConstantZeroIntKey));
						IndexedLayersRunningNPRRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_IndexedLayersRunningNPRRateArray_Key_outerforloop, IndexedLayersRunningNPRRateArray_Key_outerforloop);
						var keyName_IndexedLayersIssueAgeArray_Key_outerforloop = "IndexedLayersIssueAgeArray_"+CurrentSegmentGUIDKey_outerforloop;
						var IndexedLayersIssueAgeArray_Key_outerforloop = new List<int?>(AsHelper.ToInt(ConstantZeroIntKey));
						IndexedLayersIssueAgeArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<int>(ConstantZeroIntKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_IndexedLayersIssueAgeArray_Key_outerforloop, IndexedLayersIssueAgeArray_Key_outerforloop);
						var keyName_IndexedLayersDurationArray_Key_outerforloop = "IndexedLayersDurationArray_"+CurrentSegmentGUIDKey_outerforloop;
						var IndexedLayersDurationArray_Key_outerforloop = new List<int?>(AsHelper.ToInt(ConstantZeroIntKey));
						IndexedLayersDurationArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<int>(ConstantZeroIntKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_IndexedLayersDurationArray_Key_outerforloop, IndexedLayersDurationArray_Key_outerforloop);
						var keyName_ExemptLayersFaceAmountArray_Key_outerforloop = "ExemptLayersFaceAmountArray_"+CurrentSegmentGUIDKey_outerforloop;
						var ExemptLayersFaceAmountArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(ConstantZeroIntKey));
						ExemptLayersFaceAmountArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroIntKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_ExemptLayersFaceAmountArray_Key_outerforloop, ExemptLayersFaceAmountArray_Key_outerforloop);
						var keyName_ExemptLayersRunningNPRRateArray_Key_outerforloop = "ExemptLayersRunningNPRRateArray_"+CurrentSegmentGUIDKey_outerforloop;
						var ExemptLayersRunningNPRRateArray_Key_outerforloop = new List<double?>(AsHelper.ToInt(ConstantZeroIntKey));
						ExemptLayersRunningNPRRateArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<double>(ConstantZeroKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_ExemptLayersRunningNPRRateArray_Key_outerforloop, ExemptLayersRunningNPRRateArray_Key_outerforloop);
						var keyName_ExemptLayersIssueAgeArray_Key_outerforloop = "ExemptLayersIssueAgeArray_"+CurrentSegmentGUIDKey_outerforloop;
						var ExemptLayersIssueAgeArray_Key_outerforloop = new List<int?>(AsHelper.ToInt(ConstantZeroIntKey));
						ExemptLayersIssueAgeArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<int>(ConstantZeroIntKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_ExemptLayersIssueAgeArray_Key_outerforloop, ExemptLayersIssueAgeArray_Key_outerforloop);
						var keyName_ExemptLayersDurationArray_Key_outerforloop = "ExemptLayersDurationArray_"+CurrentSegmentGUIDKey_outerforloop;
						var ExemptLayersDurationArray_Key_outerforloop = new List<int?>(AsHelper.ToInt(ConstantZeroIntKey));
						ExemptLayersDurationArray_Key_outerforloop.AddRange(Enumerable.Repeat(new Nullable<int>(ConstantZeroIntKey),AsHelper.ToInt(ConstantZeroIntKey)));
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_ExemptLayersDurationArray_Key_outerforloop, ExemptLayersDurationArray_Key_outerforloop);
						var keyName_SegmentBlendedCOIRate_Key_outerforloop = "SegmentBlendedCOIRate_"+CurrentSegmentGUIDKey_outerforloop;
						AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentBlendedCOIRate_Key_outerforloop, ConstantZeroKey);
					}
				}
			}
			// The ADB and GIB adjustment flags start false. Any cap in the second pass that
			// changes an amount sets them true, and nothing sets them back to false.
			AdjustADBSegmentAmount_Key_outerforloop = ConstantUnCheckBoolKey;
			AdjustGIBSegmentAmount_Key_outerforloop = ConstantUnCheckBoolKey;
			/* Segments AttachedRider specification */	
			foreach (var SegmentDcl_Key_outerforloop in illusCtx.Policy.Segments) {
				SegmentPolicyGUIDKey_outerforloop = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_Key_outerforloop, "PolicyGUID"));
				if (SegmentPolicyGUIDKey_outerforloop==POLGUID_Key) {
					CurrentSegmentGUIDKey_outerforloop = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_Key_outerforloop, "SegmentGUID"));
					keyName_SegmentProductCode_Key_outerforloop = "SegmentProductCode_"+CurrentSegmentGUIDKey_outerforloop;
					SegmentProductCodeKey_outerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentProductCode_Key_outerforloop));	
					// Only segments with product code RegulationKey or GiExKey are capped, once
					// per role on the segment.
					if (SegmentProductCodeKey_outerforloop==RegulationKey || SegmentProductCodeKey_outerforloop==GiExKey) {
						keyName_SegmentRolesGUIDArray_Key_outerforloop = "SegmentRolesGUIDArray_"+CurrentSegmentGUIDKey_outerforloop;
						SegmentRolesGUIDArray_Key_outerforloop = new List<String>(AsHelper.ToInt(ConstantZeroIntKey));
						SegmentRolesGUIDArray_Key_outerforloop.AddRange(Enumerable.Repeat(string.Empty,AsHelper.ToInt(ConstantZeroIntKey)));
						SegmentRolesGUIDArray_Key_outerforloop = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentRolesGUIDArray_Key_outerforloop);	
						keyName_SegmentRolesDataCollection_Key_outerforloop = "SegmentRolesDataCollection_"+CurrentSegmentGUIDKey_outerforloop;
						SegmentRolesDataCollection_Key_outerforloop = (Dictionary<string,object>)AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentRolesDataCollection_Key_outerforloop);	
						Resulti_Key_outerforloop = SegmentRolesGUIDArray_Key_outerforloop.Count;
						for (var RoleLoopIndex_Key = 0; RoleLoopIndex_Key < Resulti_Key_outerforloop; RoleLoopIndex_Key++) {
							RoleIndex_Key_innerforloop = RoleLoopIndex_Key;
							SegmentRoleGUIDKey_innerforloop = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)SegmentRolesGUIDArray_Key_outerforloop, RoleIndex_Key_innerforloop));
							keyName_RoleClientGUID_Key_innerforloop = "RoleClientGUID_"+SegmentRoleGUIDKey_innerforloop;
							RoleClientGUIDKey_innerforloop = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesDataCollection_Key_outerforloop, keyName_RoleClientGUID_Key_innerforloop));
							keyName_ClientCovAmount_Key_innerforloop = 	"ClientCovAmount_"+RoleClientGUIDKey_innerforloop;
							ClientCovAmount_Key_innerforloop = AsHelper.ToDouble(AsHelper.ItemAtIndex(ClientCovAmountDataCollection_Key, keyName_ClientCovAmount_Key_innerforloop));
							keyName_SegmentAmount_Key_outerforloop = "SegmentAmount_"+CurrentSegmentGUIDKey_outerforloop;
							// The segment amount is reread for each role, so with several roles
							// the caps compound, each role working on what the previous one left.
							// Reading MinOf as the smaller of its arguments, a RegulationKey
							// segment at 300000 with role totals of 150000 and then 80000 stays
							// 300000 after the first cap and becomes 160000 after the second.
							CurrentSegmentAmount_Key_innerforloop = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, keyName_SegmentAmount_Key_outerforloop));
							if (SegmentProductCodeKey_outerforloop==RegulationKey) {
								// RegulationKey segments are limited to
								// ShortAsDollarButDontUpdateBenefitAmountKey_Constatnt2 (2) times
								// the client's total. For example, 300000 against a total of
								// 100000 gives 200000. The ADB flag is set only when the result
								// differs from the current amount.
								IssueSegmentAmounti_Key_outerforloop = AsHelper.MinOf(CurrentSegmentAmount_Key_innerforloop, ClientCovAmount_Key_innerforloop*ShortAsDollarButDontUpdateBenefitAmountKey_Constatnt2);
								if (IssueSegmentAmounti_Key_outerforloop!=CurrentSegmentAmount_Key_innerforloop) {
									AdjustADBSegmentAmount_Key_outerforloop = ConstantCheckBoolKey;
								}
							}else				if (SegmentProductCodeKey_outerforloop==GiExKey) {
								// GiExKey segments are limited to the client's total itself. For
								// example, 300000 against a total of 100000 gives 100000 and sets
								// the GIB flag.
								IssueSegmentAmounti_Key_outerforloop = AsHelper.MinOf(CurrentSegmentAmount_Key_innerforloop, ClientCovAmount_Key_innerforloop);
								if (IssueSegmentAmounti_Key_outerforloop!=CurrentSegmentAmount_Key_innerforloop) {
									AdjustGIBSegmentAmount_Key_outerforloop = ConstantCheckBoolKey;
								}
							}
							// Written back for every role, even when unchanged, so the next role
							// on the same segment reads the capped value.
							AsHelper.CollectionSetValue(SegmentsDataCollection, keyName_SegmentAmount_Key_outerforloop, IssueSegmentAmounti_Key_outerforloop);
						}
					}
				}
			}
			// The flags say whether any cap changed an amount in this call. The three face amount
			// keys below all receive the same ProductType_LSVUL sum.
			AsHelper.CollectionSetValue(SegmentsDataCollection, "ADBSegmentAmountAdjustedKey", AdjustADBSegmentAmount_Key_outerforloop);
			AsHelper.CollectionSetValue(SegmentsDataCollection, "GIBSegmentAmountAdjustedKey", AdjustGIBSegmentAmount_Key_outerforloop);
			AsHelper.CollectionSetValue(SegmentsDataCollection, "IssueTotalFaceAmountULKey", TotalFaceAmountOfAllULSegments_Key);
			AsHelper.CollectionSetValue(SegmentsDataCollection, "FaceAmountULKey", TotalFaceAmountOfAllULSegments_Key);
			AsHelper.CollectionSetValue(SegmentsDataCollection, "UncappedFaceAmountULKey", TotalFaceAmountOfAllULSegments_Key);
			/* return statement */
			return SegmentsDataCollection;
		
    }
}
}
