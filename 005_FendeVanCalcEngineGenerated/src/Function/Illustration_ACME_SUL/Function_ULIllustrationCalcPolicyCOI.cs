/*
 * Computes one illustration month's cost-of-insurance totals for a policy by passing over its
 * segments in a fixed order and writing the results into the scenario collection. The passes go
 * through coverage-option segments, then base segments, then the segments with product code "76",
 * and last the segments with product code "77". The last two groups take their amounts from totals
 * built by the earlier passes, so the order of the loops matters. Each active segment is sent to
 * Function_ULIllustrationCalcSegmentCOI.Execute, and this method reads back the keyed values that
 * call leaves in SegmentsDataCollection. PreTestTrigger 1 computes the coverage-option totals and
 * the face amount and stores them. PreTestTrigger 0 reloads those stored values, so it depends on
 * an earlier call with 1 on the same SegmentsDataCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
  ////-----------------------------------------//
  /// Function: Function_ULIllustrationCalcPolicyCOI
  ////-----------------------------------------//
  public static class Function_ULIllustrationCalcPolicyCOI
  {
    /// <summary>
    /// A single helper is resolved from the Ninject kernel when the class is first used. Every
    /// conversion, keyed lookup, rounding, append and collection write below goes through it.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// ScenarioDataCollection is both input and output. The same instance is returned after new
    /// keys are written into it. PreTestTrigger and DeductCOITrigger are compared with 1 and 0. For
    /// any other PreTestTrigger value, no accumulation branch and no reload branch runs, so the
    /// coverage-option totals stay zero and FaceAmountUL stays 0.
    /// </summary>
    public static Dictionary<string, object> Execute ( IllustrationContext illusCtx , Dictionary<string,object> ScenarioDataCollection , string DeathBenefitOption , int PreTestTrigger , int DeductCOITrigger  )
    {
      // Every local is declared with a zero or empty default here and gets its working value
      // further down. Accumulators that start at zero again are reset explicitly before use.
      double T_infinity = 0 ;
      int INT_one = 0 ;
      double DBL_one = 0 ;
      double DBL_zero = 0 ;
      int INT_zero = 0 ;
      int INT_negOne = 0 ;
      double DBL_negOne = 0 ;
      string STR_CategoryChecked = string.Empty ;
      string STR_CategoryUnchecked = string.Empty ;
      bool BOOL_True = false ;
      bool BOOL_False = false ;
      string PolicyStatusCode_Active = string.Empty ;
      string PolicyStatusCode_Inactive = string.Empty ;
      int INT_True = 0 ;
      int INT_False = 0 ;
      string STR_NA = string.Empty ;
      double F_Pi = 0 ;
      int INT_two = 0 ;
      string BenefitCategory_LifeInsurance = string.Empty ;
      string BenefitCategory_OWB = string.Empty ;
      string ProductTypeCode_BL = string.Empty ;
      string ProductTypeCode_UL = string.Empty ;
      string ProductSubTypeCode_Level = string.Empty ;
      string ProductSubTypeCode_Decreasing = string.Empty ;
      string PremiumModeCode_Annual = string.Empty ;
      string PremiumModeCode_Monthly = string.Empty ;
      string ProductSubTypeCode_T10 = string.Empty ;
      string ProductSubTypeCode_T10RPB = string.Empty ;
      string ProductSubTypeCode_T15 = string.Empty ;
      string ProductSubTypeCode_T20 = string.Empty ;
      string ProductSubTypeCode_T30 = string.Empty ;
      string SourceSystemId_Deferred = string.Empty ;
      string SourceSystemId_Death = string.Empty ;
      string SourceSystemId_Surrender = string.Empty ;
      string SourceSystemId_DeferredPayoutAnnuity = string.Empty ;
      string SourceSystemId_ImmediatePayoutAnnuity = string.Empty ;
      string SourceSystemId_IncomePayoutAnnuity = string.Empty ;
      string SourceSystemId_Transfer = string.Empty ;
      string PayeeCategory_ContractHolder = string.Empty ;
      string PayeeCategory_Insured = string.Empty ;
      string UWClassPremiumAmountTypeCode = string.Empty ;
      string InterestAreaCode = string.Empty ;
      string GPPProductCode_UniversalLife = string.Empty ;
      string PlacedTransactionCategoryCode_DirectMail = string.Empty ;
      string PlacedTransactionCategoryCode_BusinessInactive = string.Empty ;
      string PlacedTransactionCategoryCode_UnField = string.Empty ;
      string PlacedTransactionCategoryCode_ValidEventBlock = string.Empty ;
      string PlacedTransactionCategoryCode_NoResponseBlock = string.Empty ;
      string PlacedTransactionCategoryCode_ApplicationDecline = string.Empty ;
      string CoverageOptionProductCode_FA = string.Empty ;
      string CoverageOptionProductCode_BR = string.Empty ;
      string CoverageOptionProductCode_WOP = string.Empty ;
      string CoverageOptionProductCode_PUA = string.Empty ;
      string CoverageOptionTypeCode_BC = string.Empty ;
      string CoverageOptionTypeCode_BG = string.Empty ;
      string CoverageOptionTypeCode_A = string.Empty ;
      string SegmentStatus_Active = string.Empty ;
      string SegmentStatus_Surrender = string.Empty ;
      string SegmentStatus_Lapsed = string.Empty ;
      string SegmentStatus_Pending = string.Empty ;
      string RelationshipSpouse = string.Empty ;
      string RelationshipChild = string.Empty ;
      string RelationshipSelf = string.Empty ;
      string InvestmentCategory_SubAccount = string.Empty ;
      string InvestmentCategory_SA = string.Empty ;
      string ProductCode_ULSL = string.Empty ;
      string ProductCode_TD = string.Empty ;
      string TransactionCode_Withdrawal = string.Empty ;
      string TransactionCode_Deposit = string.Empty ;
      string TransactionCode_LoanTaken = string.Empty ;
      string TransactionCode_LoanRepaid = string.Empty ;
      string TransactionCode_LoanInterest = string.Empty ;
      string TransactionCode_PolicyFee = string.Empty ;
      string TransactionCode_COI = string.Empty ;
      string TransactionCode_Premium = string.Empty ;
      string TransactionCode_Surrender = string.Empty ;
      string TransactionCode_FundIn = string.Empty ;
      string TransactionCode_FundOut = string.Empty ;
      string Gender_Male = string.Empty ;
      string Gender_Female = string.Empty ;
      string SmokerStatus_NonSmoker = string.Empty ;
      string SmokerStatus_Smoker = string.Empty ;
      string SmokerStatus_Aggregate = string.Empty ;
      string WithdrawalType_Partial = string.Empty ;
      string WithdrawalType_Full = string.Empty ;
      string PaymentMode_Annual = string.Empty ;
      string PaymentMode_SemiAnnual = string.Empty ;
      string PaymentMode_Quarterly = string.Empty ;
      string PaymentMode_Monthly = string.Empty ;
      string DeathBenefitOption_B = string.Empty ;
      string UnderwritingClass_Preferred = string.Empty ;
      string UnderwritingClass_Standard = string.Empty ;
      string UnderwritingClass_Rated = string.Empty ;
      string UnderwritingClass_Declined = string.Empty ;
      string CoverageOptionProductCode_ADB = string.Empty ;
      string CoverageOptionProductCode_CIR = string.Empty ;
      string CoverageOptionProductCode_ChildRider = string.Empty ;
      string CoverageOptionProductCode_TDWB = string.Empty ;
      string CoverageOptionProductCode_OWB = string.Empty ;
      string CoverageOptionProductCode_FamilyRider = string.Empty ;
      string CoverageOptionProductCode_AccidentalDeath = string.Empty ;
      string CoverageOptionProductCode_Guarantee = string.Empty ;
      string ClientRole_Primary = string.Empty ;
      string ClientRole_Secondary = string.Empty ;
      int INT_maxSegmentOwners = 0 ;
      int INT_primaryOwner = 0 ;
      int INT_secondaryOwner = 0 ;
      int INT_IllustrationYear = 0 ;
      int Int_IllustrationMonth = 0 ;
      Dictionary<string,object> SegmentsDataCollection = new Dictionary<string, dynamic>();
      Dictionary<string,object> ULProductCalculationRulesMap = new Dictionary<string, dynamic>();
      double AnnualizeFactor = 0 ;
      double ModalFactor = 0 ;
      double ModalTouchFactorMiddayMonthly = 0 ;
      double TotalPolicyFee = 0 ;
      double TotalPolicyFeeRounded = 0 ;
      double TotalNonNAARBenefitCOIforPrimaryTDWB = 0 ;
      double TotalNonNAARBenefitCOIforSecondaryTDWB = 0 ;
      double TotalNonNAARBenefitCOIforOWB = 0 ;
      double UnroundedTotalCOIforOWB = 0 ;
      double ModalPolicyCOI = 0 ;
      double UnroundedTotalPolicyCOI = 0 ;
      double UnroundedTotalBenCost = 0 ;
      double TrueUnroundedTotalPolicyCOI = 0 ;
      Dictionary<string,object> BenefitCostDetailCollection = new Dictionary<string, dynamic>();
      List<string> ProductSegmentsGUIDArray = new List<string>(0); ProductSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), 0)); 
      List<string> ProductSegmentsGUIDArrayLife = new List<string>(0); ProductSegmentsGUIDArrayLife.AddRange(Enumerable.Repeat(Convert.ToString(""), 0));
      Dictionary<string,object> DEBUG_COICollection = new Dictionary<string, dynamic>();
      Dictionary<string,object> DEBUG_COIComponentsCollection = new Dictionary<string, dynamic>();
      List<string> SegmentGUIDArray = new List<string>(0); SegmentGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), 0));
      int SegmentsGUIDCount = 0 ;
      int SegmentIndex = 0 ;
      string SegmentGUID = string.Empty ;
      string SegmentProductCode_GUID = string.Empty ;
      string SegmentProductCode = string.Empty ;
      double UnroundedSegmentCOI = 0 ;
      string SegmentStatusCode_GUID = string.Empty ;
      string SegmentStatusCode = string.Empty ;
      string SegmentAmount_GUID = string.Empty ;
      double SegmentAmount = 0 ;
      string SegmentBlendedCOIRate_GUID = string.Empty ;
      double SegmentBlendedCOIRate = 0 ;
      double TempUnroundedCOI = 0 ;
      string UnroundedSegmentCOI_GUID = string.Empty ;
      double TempRoundedCOI = 0 ;
      string SegmentOwnersGUIDArray_GUID = string.Empty ;
      List<string> SegmentOwnersGUIDArray = new List<string>(0); SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), 0));
      List<string> ClientsGUIDArray = new List<string>(0); ClientsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), 0));
      string SegmentOwnerGUID = string.Empty ;
      int ClientGUIDIndex = 0 ;
      List<string> SegmentGUIDArrayWL = new List<string>(0); SegmentGUIDArrayWL.AddRange(Enumerable.Repeat(Convert.ToString(""), 0));
      double FaceAmountUL = 0 ;
      Dictionary<string,object> ETPsDataCollection = new Dictionary<string, dynamic>();
      double FaceAmountTotal = 0 ;
      double NARINCPolicyFee = 0 ;
      double UnroundedTotalBaseCOI = 0 ;
      double TrueUnroundedTotalBaseCOI = 0 ;
      string TrueSegmentBlendedCOIRate_GUID = string.Empty ;
      double TrueSegmentBlendedCOIRate = 0 ;
      double TempTrueUnroundedCOI = 0 ;
      string TrueUnroundedSegmentCOI_GUID = string.Empty ;
      double TrueUnroundedSegmentCOI = 0 ;
      double TotalBaseBlendedCOIRate = 0 ;
      double TrueTotalBaseBlendedCOIRate = 0 ;
      double OWBCOIBasis = 0 ;
      double NumYrsFullYearPolicyCost = 0 ;
      int SegmentLoopIndex = 0 ;

      // Numeric constants pass through the helper so that they carry the same types as the values
      // they are compared with. INT_True and INT_False (1 and 0) are the values the trigger
      // parameters are checked against.
      T_infinity = AsHelper.ToDouble ( 999999999999L ) ;
      INT_one = AsHelper.ToInt ( 1 ) ;
      DBL_one = AsHelper.ToDouble ( 1 ) ;
      DBL_zero = AsHelper.ToDouble ( 0 ) ;
      INT_zero = AsHelper.ToInt ( 0 ) ;
      INT_negOne = AsHelper.ToInt ( -1 ) ;
      DBL_negOne = AsHelper.ToDouble ( -1d ) ;
      // Fixed code strings. The segment product and status codes read from SegmentsDataCollection
      // are compared against these with ordinal string equality, so "76" matches and "076" does
      // not.
      STR_CategoryChecked = System.Convert.ToString ( "CHECKED" ) ;
      STR_CategoryUnchecked = System.Convert.ToString ( "UNCHECKED" ) ;
      BOOL_True = AsHelper.ToBool ( true ) ;
      BOOL_False = AsHelper.ToBool ( false ) ;
      PolicyStatusCode_Active = System.Convert.ToString ( "01" ) ;
      PolicyStatusCode_Inactive = System.Convert.ToString ( "00" ) ;
      INT_True = AsHelper.ToInt ( 1 ) ;
      INT_False = AsHelper.ToInt ( 0 ) ;
      STR_NA = System.Convert.ToString ( "NA" ) ;
      F_Pi = AsHelper.ToDouble ( 3.141592 ) ;
      INT_two = AsHelper.ToInt ( 2 ) ;
      BenefitCategory_LifeInsurance = System.Convert.ToString ( "01" ) ;
      BenefitCategory_OWB = System.Convert.ToString ( "02" ) ;
      ProductTypeCode_BL = System.Convert.ToString ( "01" ) ;
      ProductTypeCode_UL = System.Convert.ToString ( "02" ) ;
      ProductSubTypeCode_Level = System.Convert.ToString ( "01" ) ;
      ProductSubTypeCode_Decreasing = System.Convert.ToString ( "03" ) ;
      PremiumModeCode_Annual = System.Convert.ToString ( "01" ) ;
      PremiumModeCode_Monthly = System.Convert.ToString ( "12" ) ;
      ProductSubTypeCode_T10 = System.Convert.ToString ( "T10" ) ;
      ProductSubTypeCode_T10RPB = System.Convert.ToString ( "T10RPB" ) ;
      ProductSubTypeCode_T15 = System.Convert.ToString ( "T15" ) ;
      ProductSubTypeCode_T20 = System.Convert.ToString ( "T20" ) ;
      ProductSubTypeCode_T30 = System.Convert.ToString ( "T30" ) ;
      SourceSystemId_Deferred = System.Convert.ToString ( "01" ) ;
      SourceSystemId_Death = System.Convert.ToString ( "02" ) ;
      SourceSystemId_Surrender = System.Convert.ToString ( "03" ) ;
      SourceSystemId_DeferredPayoutAnnuity = System.Convert.ToString ( "01" ) ;
      SourceSystemId_ImmediatePayoutAnnuity = System.Convert.ToString ( "03" ) ;
      SourceSystemId_IncomePayoutAnnuity = System.Convert.ToString ( "02" ) ;
      SourceSystemId_Transfer = System.Convert.ToString ( "04" ) ;
      PayeeCategory_ContractHolder = System.Convert.ToString ( "37" ) ;
      PayeeCategory_Insured = System.Convert.ToString ( "01" ) ;
      UWClassPremiumAmountTypeCode = System.Convert.ToString ( "35" ) ;
      InterestAreaCode = System.Convert.ToString ( "20" ) ;
      GPPProductCode_UniversalLife = System.Convert.ToString ( "07" ) ;
      PlacedTransactionCategoryCode_DirectMail = System.Convert.ToString ( "00" ) ;
      PlacedTransactionCategoryCode_BusinessInactive = System.Convert.ToString ( "01" ) ;
      PlacedTransactionCategoryCode_UnField = System.Convert.ToString ( "02" ) ;
      PlacedTransactionCategoryCode_ValidEventBlock = System.Convert.ToString ( "01" ) ;
      PlacedTransactionCategoryCode_NoResponseBlock = System.Convert.ToString ( "02" ) ;
      PlacedTransactionCategoryCode_ApplicationDecline = System.Convert.ToString ( "00" ) ;
      CoverageOptionProductCode_FA = System.Convert.ToString ( "11" ) ;
      CoverageOptionProductCode_BR = System.Convert.ToString ( "10" ) ;
      CoverageOptionProductCode_WOP = System.Convert.ToString ( "79" ) ;
      CoverageOptionProductCode_PUA = System.Convert.ToString ( "01" ) ;
      CoverageOptionTypeCode_BC = System.Convert.ToString ( "04" ) ;
      CoverageOptionTypeCode_BG = System.Convert.ToString ( "71" ) ;
      CoverageOptionTypeCode_A = System.Convert.ToString ( "34" ) ;
      SegmentStatus_Active = System.Convert.ToString ( "01" ) ;
      SegmentStatus_Surrender = System.Convert.ToString ( "02" ) ;
      SegmentStatus_Lapsed = System.Convert.ToString ( "03" ) ;
      SegmentStatus_Pending = System.Convert.ToString ( "04" ) ;
      RelationshipSpouse = System.Convert.ToString ( "01" ) ;
      RelationshipChild = System.Convert.ToString ( "02" ) ;
      RelationshipSelf = System.Convert.ToString ( "34" ) ;
      InvestmentCategory_SubAccount = System.Convert.ToString ( "300" ) ;
      InvestmentCategory_SA = System.Convert.ToString ( "341" ) ;
      ProductCode_ULSL = System.Convert.ToString ( "301" ) ;
      ProductCode_TD = System.Convert.ToString ( "340" ) ;
      TransactionCode_Withdrawal = System.Convert.ToString ( "701" ) ;
      TransactionCode_Deposit = System.Convert.ToString ( "700" ) ;
      TransactionCode_LoanTaken = System.Convert.ToString ( "3401" ) ;
      TransactionCode_LoanRepaid = System.Convert.ToString ( "3402" ) ;
      TransactionCode_LoanInterest = System.Convert.ToString ( "3403" ) ;
      TransactionCode_PolicyFee = System.Convert.ToString ( "131" ) ;
      TransactionCode_COI = System.Convert.ToString ( "137" ) ;
      TransactionCode_Premium = System.Convert.ToString ( "520" ) ;
      TransactionCode_Surrender = System.Convert.ToString ( "530" ) ;
      TransactionCode_FundIn = System.Convert.ToString ( "700" ) ;
      TransactionCode_FundOut = System.Convert.ToString ( "701" ) ;
      Gender_Male = System.Convert.ToString ( "01" ) ;
      Gender_Female = System.Convert.ToString ( "02" ) ;
      SmokerStatus_NonSmoker = System.Convert.ToString ( "01" ) ;
      SmokerStatus_Smoker = System.Convert.ToString ( "02" ) ;
      SmokerStatus_Aggregate = System.Convert.ToString ( "03" ) ;
      WithdrawalType_Partial = System.Convert.ToString ( "01" ) ;
      WithdrawalType_Full = System.Convert.ToString ( "02" ) ;
      PaymentMode_Annual = System.Convert.ToString ( "01" ) ;
      PaymentMode_SemiAnnual = System.Convert.ToString ( "02" ) ;
      PaymentMode_Quarterly = System.Convert.ToString ( "03" ) ;
      PaymentMode_Monthly = System.Convert.ToString ( "04" ) ;
      DeathBenefitOption_B = System.Convert.ToString ( "05" ) ;
      UnderwritingClass_Preferred = System.Convert.ToString ( "01" ) ;
      UnderwritingClass_Standard = System.Convert.ToString ( "02" ) ;
      UnderwritingClass_Rated = System.Convert.ToString ( "03" ) ;
      UnderwritingClass_Declined = System.Convert.ToString ( "04" ) ;
      CoverageOptionProductCode_ADB = System.Convert.ToString ( "22" ) ;
      CoverageOptionProductCode_CIR = System.Convert.ToString ( "34" ) ;
      CoverageOptionProductCode_ChildRider = System.Convert.ToString ( "75" ) ;
      CoverageOptionProductCode_TDWB = System.Convert.ToString ( "76" ) ;
      CoverageOptionProductCode_OWB = System.Convert.ToString ( "77" ) ;
      CoverageOptionProductCode_FamilyRider = System.Convert.ToString ( "78" ) ;
      CoverageOptionProductCode_AccidentalDeath = System.Convert.ToString ( "08" ) ;
      CoverageOptionProductCode_Guarantee = System.Convert.ToString ( "80" ) ;
      ClientRole_Primary = System.Convert.ToString ( "01" ) ;
      ClientRole_Secondary = System.Convert.ToString ( "02" ) ;
      INT_maxSegmentOwners = AsHelper.ToInt ( 3 ) ;
      INT_primaryOwner = AsHelper.ToInt ( 1 ) ;
      INT_secondaryOwner = AsHelper.ToInt ( 2 ) ;
      // Month and year come from the scenario. The month is passed to every segment calculation.
      INT_IllustrationYear = AsHelper.ToInt ( AsHelper.ItemAtIndex ( ScenarioDataCollection , "PolicyYearKey" ) ) ;
      Int_IllustrationMonth = AsHelper.ToInt ( AsHelper.ItemAtIndex ( ScenarioDataCollection , "IllustrationMonthKey" ) ) ;
      // SegmentsDataCollection and the rules map are held by reference. The direct casts throw
      // InvalidCastException if the stored object is not a Dictionary<string,object>.
      SegmentsDataCollection = ( Dictionary<string,object> ) AsHelper.ItemAtIndex ( ScenarioDataCollection , "SegmentsDataCollectionKey" ) ;
      ULProductCalculationRulesMap = ( Dictionary<string,object> ) AsHelper.ItemAtIndex ( ScenarioDataCollection , "ULProductCalculationRulesMapKey" ) ;
      // AnnualizeFactor is used only in the final option "05" cost. ModalFactor scales each
      // rounded modal charge and the policy fee.
      AnnualizeFactor = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( ULProductCalculationRulesMap , "AnnualizeFactorFromMap" ) ) ;
      ModalFactor = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( ULProductCalculationRulesMap , "ModalFactorFromMap" ) ) ;
      // This fixed 0.02 is passed unchanged to every Function_ULIllustrationCalcSegmentCOI call in
      // this method.
      ModalTouchFactorMiddayMonthly = 0.02 ;
      TotalPolicyFee = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( ScenarioDataCollection , "TotalPolicyFeeKey" ) ) ;
      // The fee is scaled by ModalFactor before it is rounded to cents. For example, a fee of 10
      // with ModalFactor 0.0833 gives 0.833, which rounds to 0.83. The unrounded TotalPolicyFee is
      // still what gets added to the "76" and "77" amounts further down.
      TotalPolicyFeeRounded = AsHelper.ToDouble ( AsHelper.Round ( (TotalPolicyFee * ModalFactor) ,2) ) ;
      // Accumulators start at zero. In the PreTestTrigger 1 path, the first loop builds them up.
      // In the PreTestTrigger 0 path, they are overwritten from stored keys.
      TotalNonNAARBenefitCOIforPrimaryTDWB = DBL_zero ;
      TotalNonNAARBenefitCOIforSecondaryTDWB = DBL_zero ;
      TotalNonNAARBenefitCOIforOWB = DBL_zero ;
      UnroundedTotalCOIforOWB = DBL_zero ;
      ModalPolicyCOI = DBL_zero ;
      UnroundedTotalPolicyCOI = DBL_zero ;
      UnroundedTotalBenCost = DBL_zero ;
      TrueUnroundedTotalPolicyCOI = DBL_zero ;
      BenefitCostDetailCollection = new Dictionary<string, dynamic>() ;
      // These two lists collect the GUIDs of "76" and "77" segments during the first loop. Those
      // segments are priced only after every other segment.
      ProductSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0)); ProductSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
      ProductSegmentsGUIDArrayLife = new List<string>(AsHelper.ToInt(0)); ProductSegmentsGUIDArrayLife.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
      DEBUG_COICollection = new Dictionary<string, dynamic>() ;
      DEBUG_COIComponentsCollection = new Dictionary<string, dynamic>() ;
      SegmentGUIDArray = new List<string>(AsHelper.ToInt(0)); SegmentGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
      // The working list is replaced by the stored coverage-option GUID list itself. Its count is
      // taken once, before the loop starts.
      SegmentGUIDArray = ( List<string> ) AsHelper.ItemAtIndex ( SegmentsDataCollection , "CovOptionsSegmentsGUIDArrayKey" ) ;
      SegmentsGUIDCount = SegmentGUIDArray.Count;
      // Sorting segments into the "76" and "77" lists happens on every call. Only the charge
      // calculation inside this loop depends on PreTestTrigger, so the later "76" and "77" loops
      // still get their lists when PreTestTrigger is 0.
      for ( SegmentLoopIndex = 0 ; SegmentLoopIndex < SegmentsGUIDCount ; SegmentLoopIndex ++ ) 
      {
        SegmentIndex = SegmentLoopIndex ;
        SegmentGUID = System.Convert.ToString ( AsHelper.ItemAtIndex ( ( IList ) SegmentGUIDArray , SegmentIndex ) ) ;
        SegmentProductCode_GUID = System.Convert.ToString ( "SegmentProductCode_" + SegmentGUID ) ;
        SegmentProductCode = System.Convert.ToString ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentProductCode_GUID ) ) ;
        if ( SegmentProductCode == CoverageOptionProductCode_TDWB ) 
        {
          // AppendTo takes the list by ref, so the helper may replace the list instance. Later
          // code reads only the variable.
          AsHelper.AppendTo(ref ProductSegmentsGUIDArray, SegmentGUID) ;
        }
        if ( SegmentProductCode == CoverageOptionProductCode_OWB ) 
        {
          AsHelper.AppendTo(ref ProductSegmentsGUIDArrayLife, SegmentGUID) ;
        }
        // Coverage-option charges are computed only in the pretest pass. The results are stored
        // under keys at the end of this loop so that a non-pretest call can reload them instead of
        // recomputing.
        if ( PreTestTrigger == INT_True ) 
        {
          if ( (SegmentProductCode != CoverageOptionProductCode_TDWB) && (SegmentProductCode != CoverageOptionProductCode_OWB) ) 
          {
            // The segment's charge is reset so that an inactive segment records 0 in
            // DEBUG_COICollection. TempUnroundedCOI, SegmentAmount and SegmentBlendedCOIRate are
            // not reset, so an inactive segment's component entries hold whatever the previously
            // processed segment left in them.
            UnroundedSegmentCOI = AsHelper.ToDouble ( DBL_zero ) ;
            SegmentStatusCode_GUID = System.Convert.ToString ( "SegmentStatusCode_" + SegmentGUID ) ;
            SegmentStatusCode = System.Convert.ToString ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentStatusCode_GUID ) ) ;
            if ( SegmentStatusCode == SegmentStatus_Active ) 
            {
              // The segment calculation must run before the SegmentBlendedCOIRate_ and SegmentCOI_
              // keys are read. Its returned collection replaces the local reference, and later
              // reads and writes use that collection.
              SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, Int_IllustrationMonth , SegmentGUID , SegmentsDataCollection , ULProductCalculationRulesMap , ModalTouchFactorMiddayMonthly);
              SegmentAmount_GUID = System.Convert.ToString ( "SegmentAmount_" + SegmentGUID ) ;
              SegmentAmount = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentAmount_GUID ) ) ;
              SegmentBlendedCOIRate_GUID = System.Convert.ToString ( "SegmentBlendedCOIRate_" + SegmentGUID ) ;
              SegmentBlendedCOIRate = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentBlendedCOIRate_GUID ) ) ;
              // The raw charge is amount times blended rate. For example, 50,000 × 0.0002 = 10.
              // This figure feeds the policy totals, while the separately stored SegmentCOI_ value
              // feeds the modal and owner totals.
              TempUnroundedCOI = AsHelper.ToDouble ( (SegmentAmount * SegmentBlendedCOIRate) ) ;
              UnroundedTotalPolicyCOI += TempUnroundedCOI ;
              TrueUnroundedTotalPolicyCOI += TempUnroundedCOI ;
              // Segments with codes "08" and "80" still count toward both policy COI totals but
              // are left out of UnroundedTotalBenCost.
              if ((SegmentProductCode != CoverageOptionProductCode_AccidentalDeath) && (SegmentProductCode != CoverageOptionProductCode_Guarantee)) {
                UnroundedTotalBenCost += TempUnroundedCOI ;
              }
              UnroundedSegmentCOI_GUID = System.Convert.ToString ( "SegmentCOI_" + SegmentGUID ) ;
              UnroundedSegmentCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , UnroundedSegmentCOI_GUID ) ) ;
              // Each segment's charge is scaled and rounded to cents before it is added, so
              // ModalPolicyCOI is a sum of rounded figures. For example, 1.234 and 2.346 with
              // ModalFactor 1 add as 1.23 + 2.35 = 3.58.
              TempRoundedCOI = AsHelper.ToDouble ( AsHelper.Round ( (UnroundedSegmentCOI * ModalFactor) ,2) ) ;
              ModalPolicyCOI += TempRoundedCOI;
              // Charges for "75" and "78" segments go into both the primary and the secondary
              // totals, whichever client owns them.
              if ( (SegmentProductCode == CoverageOptionProductCode_ChildRider) || (SegmentProductCode == CoverageOptionProductCode_FamilyRider) ) 
              {
                TotalNonNAARBenefitCOIforPrimaryTDWB += UnroundedSegmentCOI ;
                TotalNonNAARBenefitCOIforSecondaryTDWB += UnroundedSegmentCOI ;
              }
              // Other segments are credited by where their first owner sits in ClientsGUIDArray.
              // Index 0 adds to the primary total and index 1 adds to the secondary total. Any
              // other index adds to neither.
              if ( (SegmentProductCode != CoverageOptionProductCode_ChildRider) && (SegmentProductCode != CoverageOptionProductCode_FamilyRider) ) 
              {
                SegmentOwnersGUIDArray_GUID = System.Convert.ToString ( "SegmentOwnersGUIDArray_" + SegmentGUID ) ;
                SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0)); SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                SegmentOwnersGUIDArray = ( List<string> ) AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentOwnersGUIDArray_GUID ) ;
                ClientsGUIDArray = new List<string>(AsHelper.ToInt(0)); ClientsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                ClientsGUIDArray = ( List<string> ) AsHelper.ItemAtIndex ( SegmentsDataCollection , "ClientsGUIDArrayKey" ) ;
                // Only the first entry of the segment's owner list is used for this lookup. Any
                // further owners are ignored.
                SegmentOwnerGUID = System.Convert.ToString ( AsHelper.ItemAtIndex ( ( IList ) SegmentOwnersGUIDArray , INT_zero ) ) ;
                ClientGUIDIndex = AsHelper.ToInt(AsHelper.IndexOf ( ( IList ) ClientsGUIDArray , (object)SegmentOwnerGUID ));
                if ( ClientGUIDIndex == INT_zero ) 
                {
                  TotalNonNAARBenefitCOIforPrimaryTDWB += UnroundedSegmentCOI;
                }
                if ( ClientGUIDIndex == INT_one ) 
                {
                  TotalNonNAARBenefitCOIforSecondaryTDWB += UnroundedSegmentCOI;
                }
              }
              // Every active non-"76"/"77" segment adds to both "77" bases. The total that
              // receives the stored SegmentCOI_ value sets the "77" amount, and the total that
              // receives the raw amount × rate figure sets its alternate charge.
              TotalNonNAARBenefitCOIforOWB += UnroundedSegmentCOI;
              UnroundedTotalCOIforOWB += TempUnroundedCOI;
            }
            // Debug entries are written for every non-"76"/"77" segment in the pretest pass,
            // whether it is active or not, keyed by GUID and by "FA_"/"BR_" + GUID.
            AsHelper.CollectionSetValue ( DEBUG_COICollection, SegmentGUID, UnroundedSegmentCOI ) ;
            AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, SegmentGUID, TempUnroundedCOI ) ;
            AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, "FA_" + SegmentGUID, SegmentAmount ) ;
            AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, "BR_" + SegmentGUID, SegmentBlendedCOIRate ) ;
          }
        }
      }
      // The pretest results are saved into SegmentsDataCollection under fixed keys. The reload
      // branch below reads exactly these keys back.
      if ( PreTestTrigger == INT_True ) 
      {
        AsHelper.CollectionSetValue ( SegmentsDataCollection, "UnroundedTotalNonNAARBenefitCOIKey", UnroundedTotalPolicyCOI ) ;
        AsHelper.CollectionSetValue ( SegmentsDataCollection, "UnroundedNonNAARBenCostKey", UnroundedTotalBenCost ) ;
        AsHelper.CollectionSetValue ( SegmentsDataCollection, "TotalModalNonNAARBenefitCOIKey", ModalPolicyCOI ) ;
        AsHelper.CollectionSetValue ( SegmentsDataCollection, "TotalNonNAARBenefitCOIforOWBKey", TotalNonNAARBenefitCOIforOWB ) ;
        AsHelper.CollectionSetValue ( SegmentsDataCollection, "TotalNonNAARBenefitCOIforPrimaryTDWBKey", TotalNonNAARBenefitCOIforPrimaryTDWB ) ;
        AsHelper.CollectionSetValue ( SegmentsDataCollection, "TotalNonNAARBenefitCOIforSecondaryTDWBKey", TotalNonNAARBenefitCOIforSecondaryTDWB ) ;
      }
      if ( PreTestTrigger == INT_False ) 
      {
        // Three totals reload from one key. This reproduces the pretest state, because the first
        // loop adds the same TempUnroundedCOI to UnroundedTotalPolicyCOI,
        // TrueUnroundedTotalPolicyCOI and UnroundedTotalCOIforOWB, so all three are equal at that
        // point.
        TrueUnroundedTotalPolicyCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "UnroundedTotalNonNAARBenefitCOIKey" ) ) ;
        UnroundedTotalPolicyCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "UnroundedTotalNonNAARBenefitCOIKey" ) ) ;
        UnroundedTotalBenCost = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "UnroundedNonNAARBenCostKey" ) ) ;
        UnroundedTotalCOIforOWB = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "UnroundedTotalNonNAARBenefitCOIKey" ) ) ;
        ModalPolicyCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "TotalModalNonNAARBenefitCOIKey" ) ) ;
        TotalNonNAARBenefitCOIforOWB = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "TotalNonNAARBenefitCOIforOWBKey" ) ) ;
        TotalNonNAARBenefitCOIforPrimaryTDWB = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "TotalNonNAARBenefitCOIforPrimaryTDWBKey" ) ) ;
        TotalNonNAARBenefitCOIforSecondaryTDWB = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "TotalNonNAARBenefitCOIforSecondaryTDWBKey" ) ) ;
      }
      SegmentGUIDArrayWL = new List<string>(AsHelper.ToInt(0)); SegmentGUIDArrayWL.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
      // Base segment GUIDs. Their count drives both the face-amount loop and the base charge loop.
      SegmentGUIDArrayWL = ( List<string> ) AsHelper.ItemAtIndex ( SegmentsDataCollection , "BaseSegmentsGUIDArrayKey" ) ;
      SegmentsGUIDCount = SegmentGUIDArrayWL.Count;
      FaceAmountUL = AsHelper.ToDouble ( DBL_zero ) ;
      // In the pretest pass, the face amount is the sum of all active or pending base segment
      // amounts. For example, active 50,000 plus pending 25,000 gives 75,000. It is stored in the
      // segments collection, in the scenario collection, and in the ETP collection as
      // BOY_FaceAmountULKey.
      if ( PreTestTrigger == INT_True ) 
      {
        for ( SegmentLoopIndex = 0 ; SegmentLoopIndex < SegmentsGUIDCount;SegmentLoopIndex ++ ) 
        {
          SegmentIndex = SegmentLoopIndex;
          SegmentGUID = System.Convert.ToString ( AsHelper.ItemAtIndex ( ( IList ) SegmentGUIDArrayWL , SegmentIndex ) ) ;
          SegmentStatusCode_GUID = System.Convert.ToString ( "SegmentStatusCode_" + SegmentGUID ) ;
          SegmentStatusCode = System.Convert.ToString ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentStatusCode_GUID ) ) ;
          if ( (SegmentStatusCode == SegmentStatus_Active) || (SegmentStatusCode == SegmentStatus_Pending) ) 
          {
            SegmentAmount_GUID = System.Convert.ToString ( "SegmentAmount_" + SegmentGUID ) ;
            SegmentAmount = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentAmount_GUID ) ) ;
            FaceAmountUL += SegmentAmount;
          }
        }
        AsHelper.CollectionSetValue ( SegmentsDataCollection, "FaceAmountULKey", FaceAmountUL ) ;
        AsHelper.CollectionSetValue ( ScenarioDataCollection, "FaceAmountULKey", FaceAmountUL ) ;
        ETPsDataCollection = ( Dictionary<string,object> ) AsHelper.ItemAtIndex ( ScenarioDataCollection , "ETPsDataCollectionKey" ) ;
        AsHelper.CollectionSetValue ( ETPsDataCollection, "BOY_FaceAmountULKey", FaceAmountUL ) ;
        // The ETP collection is written back under its own key after it has been updated.
        AsHelper.CollectionSetValue ( ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollection ) ;
      }
      if ( PreTestTrigger == INT_False ) 
      {
        // The non-pretest pass reuses the face amount that the pretest pass stored in
        // SegmentsDataCollection.
        FaceAmountUL = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , "FaceAmountULKey" ) ) ;
      }
      FaceAmountTotal = AsHelper.ToDouble ( FaceAmountUL ) ;
      // For every option except "05", the amount is reduced by the fund value and floored at zero.
      // For example, face 100,000 and fund 20,000, with DeductCOITrigger 1, ModalPolicyCOI 30 and
      // rounded fee 7.5, give 20,000 − 37.5 = 19,962.5 and a result of 80,037.5. At this point
      // ModalPolicyCOI holds only the coverage-option charges. Under option "05", FaceAmountTotal
      // stays equal to FaceAmountUL.
      if ( DeathBenefitOption != DeathBenefitOption_B ) 
      {
        NARINCPolicyFee = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( ScenarioDataCollection , "FundValueKey" ) ) ;
        if ( DeductCOITrigger == INT_True ) 
        {
          NARINCPolicyFee = AsHelper.ToDouble ( NARINCPolicyFee - ModalPolicyCOI - TotalPolicyFeeRounded ) ;
        }
        FaceAmountTotal = AsHelper.MaxOf(DBL_zero, (FaceAmountUL - NARINCPolicyFee));
      }
      // The net amount is stored before the base loop. Each Function_ULIllustrationCalcSegmentCOI
      // call below then receives a collection that already contains it.
      AsHelper.CollectionSetValue ( SegmentsDataCollection, "TotalBaseNAARKey", FaceAmountTotal ) ;
      UnroundedTotalBaseCOI = DBL_zero ;
      TrueUnroundedTotalBaseCOI = DBL_zero ;
      // Base charges are computed on every call, whatever PreTestTrigger is. Inactive base
      // segments add nothing but still get debug entries.
      for ( SegmentLoopIndex = 0 ; SegmentLoopIndex < SegmentsGUIDCount ; SegmentLoopIndex ++ ) 
      {
        SegmentIndex = SegmentLoopIndex ;
        SegmentGUID = System.Convert.ToString ( AsHelper.ItemAtIndex ( ( IList ) SegmentGUIDArrayWL , SegmentIndex ) ) ;
        UnroundedSegmentCOI = AsHelper.ToDouble ( DBL_zero ) ;
        SegmentStatusCode_GUID = System.Convert.ToString ( "SegmentStatusCode_" + SegmentGUID ) ;
        SegmentStatusCode = System.Convert.ToString ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentStatusCode_GUID ) ) ;
        if ( SegmentStatusCode == SegmentStatus_Active ) 
        {
          SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, Int_IllustrationMonth , SegmentGUID , SegmentsDataCollection , ULProductCalculationRulesMap , ModalTouchFactorMiddayMonthly);
          SegmentAmount_GUID = System.Convert.ToString ( "SegmentAmount_" + SegmentGUID ) ;
          SegmentAmount = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentAmount_GUID ) ) ;
          SegmentBlendedCOIRate_GUID = System.Convert.ToString ( "SegmentBlendedCOIRate_" + SegmentGUID ) ;
          SegmentBlendedCOIRate = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentBlendedCOIRate_GUID ) ) ;
          // Two charges are built side by side from the same amount. The blended rate feeds the
          // ordinary policy and base totals, and TrueSegmentBlendedCOIRate_ feeds the "True"
          // totals.
          TempUnroundedCOI = AsHelper.ToDouble ( (SegmentAmount * SegmentBlendedCOIRate) ) ;
          UnroundedTotalPolicyCOI += TempUnroundedCOI;
          UnroundedTotalBaseCOI += TempUnroundedCOI;
          TrueSegmentBlendedCOIRate_GUID = System.Convert.ToString ( "TrueSegmentBlendedCOIRate_" + SegmentGUID ) ;
          TrueSegmentBlendedCOIRate = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , TrueSegmentBlendedCOIRate_GUID ) ) ;
          TempTrueUnroundedCOI = AsHelper.ToDouble ( (SegmentAmount * TrueSegmentBlendedCOIRate) ) ;
          TrueUnroundedTotalPolicyCOI += TempTrueUnroundedCOI;
          TrueUnroundedTotalBaseCOI += TempTrueUnroundedCOI;
          // The stored "UnroundedSegmentCOI_" value feeds only the raw "77" base. The
          // "SegmentCOI_" value feeds the modal charge and the other bases.
          TrueUnroundedSegmentCOI_GUID = System.Convert.ToString ( "UnroundedSegmentCOI_" + SegmentGUID ) ;
          TrueUnroundedSegmentCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , TrueUnroundedSegmentCOI_GUID ) ) ;
          UnroundedSegmentCOI_GUID = System.Convert.ToString ( "SegmentCOI_" + SegmentGUID ) ;
          UnroundedSegmentCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , UnroundedSegmentCOI_GUID ) ) ;
          TempRoundedCOI = AsHelper.ToDouble ( AsHelper.Round ( (UnroundedSegmentCOI * ModalFactor) ,2) ) ;
          ModalPolicyCOI += TempRoundedCOI;
          // A base segment's charge is added to both the primary and the secondary totals, with no
          // owner lookup.
          TotalNonNAARBenefitCOIforPrimaryTDWB += UnroundedSegmentCOI;
          TotalNonNAARBenefitCOIforSecondaryTDWB += UnroundedSegmentCOI;
          TotalNonNAARBenefitCOIforOWB += UnroundedSegmentCOI;
          UnroundedTotalCOIforOWB += TrueUnroundedSegmentCOI;
        }
        AsHelper.CollectionSetValue ( DEBUG_COICollection, SegmentGUID, UnroundedSegmentCOI ) ;
        AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, SegmentGUID, TempUnroundedCOI ) ;
        AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, "FA_" + SegmentGUID, SegmentAmount ) ;
        AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, "BR_" + SegmentGUID, SegmentBlendedCOIRate ) ;
      }
      // The blended rates divide total base charges by the gross face amount, not by the net
      // amount. For example, 12 / 60,000 = 0.0002. The division is in double arithmetic, so a
      // FaceAmountUL of zero gives infinity or NaN instead of throwing.
      TotalBaseBlendedCOIRate = UnroundedTotalBaseCOI / FaceAmountUL ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "TotalBaseBlendedCOIRateKey", TotalBaseBlendedCOIRate ) ;
      TrueTotalBaseBlendedCOIRate = TrueUnroundedTotalBaseCOI / FaceAmountUL ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "TrueTotalBaseBlendedCOIRateKey", TrueTotalBaseBlendedCOIRate ) ;
      // "76" segments are priced after the base loop so that their owner's total already includes
      // every base charge and every coverage-option charge.
      SegmentsGUIDCount = AsHelper.ToInt(ProductSegmentsGUIDArray.Count);
      for ( SegmentLoopIndex = 0 ; SegmentLoopIndex < SegmentsGUIDCount;SegmentLoopIndex ++ ) 
      {
        SegmentIndex = SegmentLoopIndex ;
        SegmentGUID = System.Convert.ToString ( AsHelper.ItemAtIndex ( ( IList ) ProductSegmentsGUIDArray , SegmentIndex ) ) ;
        UnroundedSegmentCOI = AsHelper.ToDouble ( DBL_zero ) ;
        SegmentStatusCode_GUID = System.Convert.ToString ( "SegmentStatusCode_" + SegmentGUID ) ;
        SegmentStatusCode = System.Convert.ToString ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentStatusCode_GUID ) ) ;
        if ( SegmentStatusCode == SegmentStatus_Active ) 
        {
          SegmentOwnersGUIDArray_GUID = System.Convert.ToString ( "SegmentOwnersGUIDArray_" + SegmentGUID ) ;
          SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0)); SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
          SegmentOwnersGUIDArray = ( List<string> ) AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentOwnersGUIDArray_GUID ) ;
          ClientsGUIDArray = new List<string>(AsHelper.ToInt(0)); ClientsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
          ClientsGUIDArray = ( List<string> ) AsHelper.ItemAtIndex ( SegmentsDataCollection , "ClientsGUIDArrayKey" ) ;
          SegmentOwnerGUID = System.Convert.ToString ( AsHelper.ItemAtIndex ( ( IList ) SegmentOwnersGUIDArray , INT_zero ) ) ;
          ClientGUIDIndex = AsHelper.ToInt(AsHelper.IndexOf ( ( IList ) ClientsGUIDArray , (object)SegmentOwnerGUID ));
          // The amount is the owner's total plus the unrounded policy fee, rounded to cents. For
          // example, 12.345 + 7.5 = 19.845 rounds to about 19.84 or 19.85, depending on the
          // helper's rounding mode. If the owner index is neither 0 nor 1, SegmentAmount keeps
          // whatever value it last held.
          if ( ClientGUIDIndex == INT_zero ) 
          {
            SegmentAmount = AsHelper.ToDouble ( AsHelper.Round ((TotalNonNAARBenefitCOIforPrimaryTDWB + TotalPolicyFee),2) ) ;
          }
          if ( ClientGUIDIndex == INT_one ) 
          {
            SegmentAmount = AsHelper.ToDouble ( AsHelper.Round ((TotalNonNAARBenefitCOIforSecondaryTDWB + TotalPolicyFee),2) ) ;
          }
          SegmentAmount_GUID = System.Convert.ToString ( "SegmentAmount_" + SegmentGUID ) ;
          // The derived amount is written to SegmentAmount_ before the segment calculation runs,
          // so that calculation works from this amount.
          AsHelper.CollectionSetValue ( SegmentsDataCollection, SegmentAmount_GUID, SegmentAmount ) ;
          SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, Int_IllustrationMonth , SegmentGUID , SegmentsDataCollection , ULProductCalculationRulesMap , ModalTouchFactorMiddayMonthly);
          SegmentBlendedCOIRate_GUID = System.Convert.ToString ( "SegmentBlendedCOIRate_" + SegmentGUID ) ;
          SegmentBlendedCOIRate = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentBlendedCOIRate_GUID ) ) ;
          TempUnroundedCOI = AsHelper.ToDouble ( (SegmentAmount * SegmentBlendedCOIRate) ) ;
          // A "76" segment's raw charge is rounded to cents before it is added to the policy, True
          // and benefit-cost totals. The variable is then overwritten with the stored SegmentCOI_
          // value, which feeds the modal total, the "77" base and the debug entries.
          UnroundedSegmentCOI = AsHelper.ToDouble ( AsHelper.Round ( TempUnroundedCOI ,2) ) ;
          UnroundedTotalPolicyCOI += UnroundedSegmentCOI;
          TrueUnroundedTotalPolicyCOI += UnroundedSegmentCOI;
          UnroundedTotalBenCost += UnroundedSegmentCOI;
          UnroundedSegmentCOI_GUID = System.Convert.ToString ( "SegmentCOI_" + SegmentGUID ) ;
          UnroundedSegmentCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , UnroundedSegmentCOI_GUID ) ) ;
          TempRoundedCOI = AsHelper.ToDouble ( AsHelper.Round ( (UnroundedSegmentCOI * ModalFactor) ,2) ) ;
          ModalPolicyCOI += TempRoundedCOI;
          TotalNonNAARBenefitCOIforOWB += UnroundedSegmentCOI;
          // Each "76" charge raises both "77" bases. This is why "77" segments are priced in the
          // loop that follows.
          UnroundedTotalCOIforOWB += TempUnroundedCOI;
        }
        AsHelper.CollectionSetValue ( DEBUG_COICollection, SegmentGUID, UnroundedSegmentCOI ) ;
        AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, SegmentGUID, UnroundedSegmentCOI ) ;
        AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, "FA_" + SegmentGUID, SegmentAmount ) ;
        AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, "BR_" + SegmentGUID, SegmentBlendedCOIRate ) ;
      }
      // "77" segments come last. Their amounts depend on all the totals built so far, and nothing
      // in this loop adds to those totals, so several "77" segments all use the same bases.
      SegmentsGUIDCount = AsHelper.ToInt(ProductSegmentsGUIDArrayLife.Count);
      for ( SegmentLoopIndex = 0 ; SegmentLoopIndex < SegmentsGUIDCount;SegmentLoopIndex ++ ) 
      {
        SegmentIndex = SegmentLoopIndex ;
        SegmentGUID = System.Convert.ToString ( AsHelper.ItemAtIndex ( ( IList ) ProductSegmentsGUIDArrayLife , SegmentIndex ) ) ;
        UnroundedSegmentCOI = AsHelper.ToDouble ( DBL_zero ) ;
        SegmentStatusCode_GUID = System.Convert.ToString ( "SegmentStatusCode_" + SegmentGUID ) ;
        SegmentStatusCode = System.Convert.ToString ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentStatusCode_GUID ) ) ;
        if ( SegmentStatusCode == SegmentStatus_Active ) 
        {
          // Two bases are used. The unrounded OWBCOIBasis produces the True charge, and the
          // cent-rounded SegmentAmount is stored for the segment calculation. For example, a total
          // of 40.004 plus a fee of 7.5 gives 47.504, which rounds to 47.50.
          OWBCOIBasis = UnroundedTotalCOIforOWB + TotalPolicyFee ;
          SegmentAmount = AsHelper.ToDouble ( AsHelper.Round ( (TotalNonNAARBenefitCOIforOWB + TotalPolicyFee) ,2) ) ;
          SegmentAmount_GUID = System.Convert.ToString ( "SegmentAmount_" + SegmentGUID ) ;
          AsHelper.CollectionSetValue ( SegmentsDataCollection, SegmentAmount_GUID, SegmentAmount ) ;
          SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, Int_IllustrationMonth , SegmentGUID , SegmentsDataCollection , ULProductCalculationRulesMap , ModalTouchFactorMiddayMonthly);
          UnroundedSegmentCOI_GUID = System.Convert.ToString ( "SegmentCOI_" + SegmentGUID ) ;
          UnroundedSegmentCOI = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , UnroundedSegmentCOI_GUID ) ) ;
          SegmentBlendedCOIRate_GUID = System.Convert.ToString ( "SegmentBlendedCOIRate_" + SegmentGUID ) ;
          SegmentBlendedCOIRate = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( SegmentsDataCollection , SegmentBlendedCOIRate_GUID ) ) ;
          TempUnroundedCOI = OWBCOIBasis * SegmentBlendedCOIRate ;
          // The stored segment charge feeds the ordinary and benefit-cost totals, while basis ×
          // rate feeds only the True total.
          UnroundedTotalPolicyCOI += UnroundedSegmentCOI;
          TrueUnroundedTotalPolicyCOI += TempUnroundedCOI;
          UnroundedTotalBenCost += UnroundedSegmentCOI;
          TempRoundedCOI = AsHelper.ToDouble ( AsHelper.Round ( (UnroundedSegmentCOI * ModalFactor) ,2) ) ;
          ModalPolicyCOI += TempRoundedCOI;
        }
        AsHelper.CollectionSetValue ( DEBUG_COICollection, SegmentGUID, UnroundedSegmentCOI ) ;
        AsHelper.CollectionSetValue ( DEBUG_COIComponentsCollection, SegmentGUID, TempUnroundedCOI ) ;
      }
      // The possibly replaced segments collection is written back to the scenario, followed by
      // every final total.
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection ) ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "ModalPolicyCOIKey", ModalPolicyCOI ) ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "UnroundedTotalPolicyCOIKey", UnroundedTotalPolicyCOI ) ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "UnroundedTotalBaseCOIKey", UnroundedTotalBaseCOI ) ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "TrueUnroundedTotalPolicyCOIKey", TrueUnroundedTotalPolicyCOI ) ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "TrueUnroundedTotalBaseCOIKey", TrueUnroundedTotalBaseCOI ) ;
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "UnroundedTotalBenCostKey", UnroundedTotalBenCost ) ;
      // Only under option "05" is the annual cost computed. It is the modal COI plus the rounded
      // fee, multiplied by AnnualizeFactor. For example, (30 + 7.5) × 12 = 450. Under any other
      // option this key is not written on this call.
      if ( DeathBenefitOption == DeathBenefitOption_B ) 
      {
        NumYrsFullYearPolicyCost = (ModalPolicyCOI + TotalPolicyFeeRounded) * AnnualizeFactor ;
        AsHelper.CollectionSetValue ( ScenarioDataCollection, "NumYrsFullYearPolicyCostKey", NumYrsFullYearPolicyCost ) ;
      }
      // Only DEBUG_COICollection is written to the scenario. The components collection is filled
      // above but not stored anywhere.
      AsHelper.CollectionSetValue ( ScenarioDataCollection, "DEBUG_COICollectionKey", DEBUG_COICollection ) ;
      // The same dictionary that came in is returned, now carrying the keys written above.
      return ScenarioDataCollection ;
    }
  }
}
