/*
 * Builds a per-year NCPI rate array for an illustration segment from its roles' data. A loop
 * gathers each role's values into lists aligned by role order. The first role, or fixed codes when
 * there are several roles, then selects an SLF_PAR_NCPI mortality table, whose yearly rates are
 * written into NCPIRateArray. For issue ages under 17, some years take rates from a blended table
 * instead. Every rate is then scaled by a table rating per mille, and product "04" also stores a
 * separately scaled copy in PremiumsDataCollection.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
   public static class Function_WLIllustrationCalcNCPIRateArray
   {
      /// <summary>
      /// Resolved once from the Ninject kernel when the class is first used, then shared by every
      /// call to Execute.
      /// </summary>
      private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

      /// <summary>
      /// Results come back through the ref list and PremiumsDataCollection; the return value is
      /// always the constant "NA". NCPIRateArray is reassigned, so the list the caller passed in is
      /// replaced rather than filled.
      /// </summary>
      public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, string SegmentProductCode, string SegmentLivesType, string COIType, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection, ref List<double?> NCPIRateArray)
      {
		double DEATHBENEFIT = AsHelper.ToDouble(999999999999);
		int LOCALYEARS = AsHelper.ToInt(1);
		// Added to the joint rating percent for non-"01" lives on product "04".
		double DEF_SPSNDAALLOWANCE = AsHelper.ToDouble(1);
		double ZERO = AsHelper.ToDouble(0);
		int NUL = AsHelper.ToInt(0);
		int POLICY = AsHelper.ToInt(-1);
		double MINVALUE = AsHelper.ToDouble(-1);
		string CHECKED = Convert.ToString("CHECKED");
		string UNCHECKED = Convert.ToString("UNCHECKED");
		bool TRUEVALUE = AsHelper.ToBool(true);
		bool FALSEVALUE = AsHelper.ToBool(false);
		string EndoImpRec_SSA_DAA = Convert.ToString("01");
		string ADDSpsImp_SSADAAInd = Convert.ToString("00");
		int ONE = AsHelper.ToInt(1);
		int ZEROVALUE = AsHelper.ToInt(0);
		string NA = Convert.ToString("NA");
		double PIRADIANS = AsHelper.ToDouble(3.141592);
		int AsInt_RoleLivesTypeNum_COREINSURED = AsHelper.ToInt(2);
		string AsCode_COVProd_TERM10GTE = Convert.ToString("01");
		string AsCode_COVProd_TERM10LTE = Convert.ToString("02");
		string AsCode_COVProd_TERM15GTE = Convert.ToString("01");
		string AsCode_COVProd_TERM20GTE = Convert.ToString("03");
		string AsCode_COVProd_TERM20LTE = Convert.ToString("01");
		string AsCode_COVProd_TERM30 = Convert.ToString("12");
		string AsCode_COVProd_LIFECOV = Convert.ToString("99");
		string AsCode_COVType_TERM10GTE = Convert.ToString("T10");
		string AsCode_COVType_TERM10CPE = Convert.ToString("T10RPB");
		string AsCode_COVType_TERM15GTE = Convert.ToString("T15");
		string AsCode_COVType_TERM20GTE = Convert.ToString("T20");
		string AsCode_COVType_TERM30 = Convert.ToString("T30");
		string AsCode_COVRate_Life_Preferred = Convert.ToString("01");
		string AsCode_COVRate_Life_Standard = Convert.ToString("02");
		string AsCode_COVRate_Life_RegularLife = Convert.ToString("03");
		string AsCode_COVRate_Individual_Preferred = Convert.ToString("01");
		string AsCode_COVRate_Individual_Standard = Convert.ToString("03");
		string AsCode_COVRate_Individual_Joint = Convert.ToString("02");
		string AsCode_COVRate_Individual_PrivateIssue = Convert.ToString("04");
		string AsCode_COVRate_Individual_Universal = Convert.ToString("00");
		int MAXAGEMIN0 = AsHelper.ToInt(100);
		int MAXAGECLU0 = AsHelper.ToInt(85);
		int MAXAGEMIN1 = AsHelper.ToInt(70);
		int MAXAGECLU1 = AsHelper.ToInt(70);
		int MAXAGEMIN2 = AsHelper.ToInt(20);
		int MAXAGECLU2 = AsHelper.ToInt(55);
		int MAXAGEMIN3 = AsHelper.ToInt(10);
		int MAXAGECLU3 = AsHelper.ToInt(60);
		int MAXAGEMIN4 = AsHelper.ToInt(60);
		int MAXAGECLU4 = AsHelper.ToInt(70);
		int MAXAGEMIN5 = AsHelper.ToInt(70);
		int MAXAGECLU5 = AsHelper.ToInt(25);
		// MAXAGEMIN6 (17) gates the blended-table pass on issue age, and MAXAGECLU6 (18) is the
		// age below which the blended rate is used.
		int MAXAGEMIN6 = AsHelper.ToInt(17);
		int MAXAGECLU6 = AsHelper.ToInt(18);
		int MAXAGECI = AsHelper.ToInt(16);
		int CIBASIS = AsHelper.ToInt(0);
		double CLUASSUM = AsHelper.ToDouble(1.035);
		int CNFLEVEC = AsHelper.ToInt(8);
		double CNFLEIC = AsHelper.ToDouble(0.09);
		string BENEAgentReviewStatus_SelectPaymentOption = Convert.ToString("37");
		string ACMEPaymentOption_LifeIncomeOption = Convert.ToString("01");
		string BENEAgentReviewStatus_ElectGuaranteedIncome = Convert.ToString("35");
		string ACMEInstallmentCellValue_NoACMEInstallmentSubProducts = Convert.ToString("20");
		string ACMEInstallmentCellValue_NoACMEInstallmentPeriod = Convert.ToString("07");
		string AsCode_COVInd_NotRated = Convert.ToString("00");
		string AsCode_COVInd_Rated = Convert.ToString("01");
		string AsCode_COVInd_Junior = Convert.ToString("02");
		string AsCode_COVRT_Standard = Convert.ToString("00");
		string AsCode_COVRT_Preferred = Convert.ToString("01");
		string AsCode_COVRT_Ultra = Convert.ToString("02");
		string AsCode_Smoking_Unknown = Convert.ToString("00");
		string AsCode_Smoking_Smoker = Convert.ToString("04");
		string ACMEAnnualizePremiumsMethodCode_NoPremiumSubProducts = Convert.ToString("71");
		string ACMEPREMIUMInd_QualifiesForWealthAccumulationPlan = Convert.ToString("34");
		string AsCode_BenefitType_Face = Convert.ToString("01");
		string AsCode_BenefitType_HSP = Convert.ToString("02");
		string AsCode_BenefitType_DEATH = Convert.ToString("03");
		string AsCode_BenefitType_POUP = Convert.ToString("04");
		string AsCode_BenefitType_PUA = Convert.ToString("04");
		string AsCode_NCost_Premium = Convert.ToString("22");
		string ACMEPREMIUMInd_QualifiesForAVA = Convert.ToString("34");
		string ACMEPREMIUMInd_NoPremiumRefundInEvidence = Convert.ToString("75");
		string ACMEPREMIUMInd_NotApplicable = Convert.ToString("76");
		string ACMEPREMIUMInd_SeeSuppDoc = Convert.ToString("77");
		string ACMEPREMIUMInd_No = Convert.ToString("78");
		string AcmeProdData_EndowmentAge_Term20 = Convert.ToString("08");
		string ACMEInvestmentStrategy_MasterPolicyInvestmentSubAccountBasedOnAssetAllocationIndex = Convert.ToString("80");
		string ACMEAnnualizePremiumsMethodCode_IGOPUA_Premiums = Convert.ToString("71");
		double Ten0PERCENT = AsHelper.ToDouble(100);
		string EventsOnInvRetSchedReq_Events = Convert.ToString("01");
		string EventsOnInvRetSchedReq_NoEvents = Convert.ToString("02");
		string EventsOnInvRetSchedReq_NotReq = Convert.ToString("03");
		string AsCode_BILL_ANNUAL = Convert.ToString("01");
		string AsCode_BILL_SEMIANNUAL = Convert.ToString("02");
		string AsCode_BILL_QUARTERLY = Convert.ToString("03");
		string AsCode_BILL_BiMONTHLY = Convert.ToString("04");
		string AsCode_BILL_MONTHLY = Convert.ToString("05");
		string AsCode_Gender_Unisex = Convert.ToString("52");
		string AsCode_Gender_Unisex_Val = Convert.ToString("53");
		string AsCode_Gender_Unisex_CalcEngine_Val = Convert.ToString("520");
		string AsCode_Gender_Unisex_CalcEngine_Val2 = Convert.ToString("530");
		string AsCode_Gender_Male = Convert.ToString("161");
		string AsCode_Gender_Female = Convert.ToString("162");
		string AsCode_Gender_Male_Val = Convert.ToString("163");
		string AsCode_Gender_Female_Val = Convert.ToString("164");
		string AsCode_Gender_Male_CalcEngine_Val = Convert.ToString("1618");
		string ACMETobaccoRateClass2_NT = Convert.ToString("06");
		string ACMETobaccoRateClass2_TU = Convert.ToString("07");
		string ACMETobaccoRateClass2_NU = Convert.ToString("08");
		string ACMETobaccoRateClass2_T = Convert.ToString("09");
		// Every year-indexed array below has this length, one slot per illustrated year.
		int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
		NCPIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
		// Pre-filled with zeros so the mortality calculation and the indexed writes below have a
		// slot for every year.
		NCPIRateArray.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(YearsToIllustrate)));
		List<double?> EXPNCPIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
		EXPNCPIRateArray.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(YearsToIllustrate)));
		int RolesArrayCount = SegmentRolesGUIDArray.Count;
		// These role lists start empty; capacity and repeat count are both zero, so they grow only
		// through the role loop.
		List<int?> IssueAgeArray = new List<int?>(AsHelper.ToInt(NUL));
		IssueAgeArray.AddRange(Enumerable.Repeat(new int?(NUL), AsHelper.ToInt(NUL)));
		List<string> RoleTableRatingArray = new List<string>(AsHelper.ToInt(NUL));
		RoleTableRatingArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(NUL)));
		List<string> RoleTobaccoPremiumBasisArray = new List<string>(AsHelper.ToInt(NUL));
		RoleTobaccoPremiumBasisArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(NUL)));
		List<double?> RolePermTableRatingArray = new List<double?>(AsHelper.ToInt(NUL));
		RolePermTableRatingArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(NUL)));
		int BaseEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
		// Each role contributes one entry to each of the four lists, so index i in every list
		// refers to the i-th GUID in SegmentRolesGUIDArray.
		for (int RoleCounter = 0; RoleCounter < RolesArrayCount; RoleCounter++)
		{
			int RoleArrayIndex = RoleCounter;
			// Role values are looked up in RolesDataCollection under keys formed as a prefix plus
			// this GUID.
			string RoleGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentRolesGUIDArray, RoleArrayIndex));
			string SegmentRoleGender = "RoleGender_" + RoleGUID;
			string RoleGender = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, SegmentRoleGender));
			string SegmentRoleTableRating = "RolePermTableRating_" + RoleGUID;
			double RoleTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, SegmentRoleTableRating));
			string SegmentRoleTobaccoPremiumBasis = "RoleTobaccoPremiumBasis_" + RoleGUID;
			string RoleTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, SegmentRoleTobaccoPremiumBasis));
			string SegmentRoleIssueAge = "RoleIssueAge_" + RoleGUID;
			int RoleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, SegmentRoleIssueAge));
			IssueAgeArray.Add(new int?(RoleIssueAge));
			// The gender value goes into RoleTableRatingArray, which later serves as the coverage
			// indicator for the table lookup.
			AsHelper.AppendTo(ref RoleTableRatingArray, RoleGender);
			RolePermTableRatingArray.Add(new double?(RoleTableRating));
			AsHelper.AppendTo(ref RoleTobaccoPremiumBasisArray, RoleTobaccoPremiumBasis);
		}
		// For product codes "08" and "80", the first role's issue age replaces the base effective
		// issue age read from the premiums data.
		if (SegmentProductCode == AcmeProdData_EndowmentAge_Term20 || SegmentProductCode == ACMEInvestmentStrategy_MasterPolicyInvestmentSubAccountBasedOnAssetAllocationIndex)
		{
			BaseEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IssueAgeArray, 0));
		}
		// With a single role, the table is selected by the first role's gender and tobacco basis
		// values.
		string BaseCOVInd = Convert.ToString(AsHelper.ItemAtIndex(RoleTableRatingArray, 0));
		string BaseCOVRt = Convert.ToString(AsHelper.ItemAtIndex(RoleTobaccoPremiumBasisArray, 0));
		// With two or more roles, the table is selected by the fixed codes "01" and "02" instead
		// of any role's values.
		if ((RolesArrayCount > ONE))
		{
			BaseCOVInd = AsCode_COVInd_Rated;
			BaseCOVRt = AsCode_COVRT_Ultra;
		}
		string IllusMortalityTableCode_SLF_PAR_NCPI = Convert.ToString("SLF_PAR_NCPI");
		Dictionary<string, object> BaseMortalityTableData = Function_WLIllustrationGetMortalityTable.Execute(illusCtx, IllusMortalityTableCode_SLF_PAR_NCPI, BaseCOVInd, BaseCOVRt);
		// Fills NCPIRateArray through the ref parameter with the selected table's rates from
		// BaseEffIssueAge for YearsToIllustrate years.
		string MortalityRatesRef = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, IllusMortalityTableCode_SLF_PAR_NCPI, YearsToIllustrate, BaseEffIssueAge, BaseMortalityTableData, ref NCPIRateArray);
		// Only for issue ages below 17: a second, blended table is read with the "00" rate type,
		// and year by year either its rate or the rate already computed is kept.
		if ((BaseEffIssueAge < MAXAGEMIN6))
		{
			IllusMortalityTableCode_SLF_PAR_NCPI = Convert.ToString("SLF_WL_NCPI_BLENDED");
			BaseMortalityTableData = Function_WLIllustrationGetMortalityTable.Execute(illusCtx, IllusMortalityTableCode_SLF_PAR_NCPI, BaseCOVInd, AsCode_COVRT_Standard);
			// Writes into EXPNCPIRateArray so the first set of rates in NCPIRateArray stays
			// available for the per-year choice.
			MortalityRatesRef = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, IllusMortalityTableCode_SLF_PAR_NCPI, YearsToIllustrate, BaseEffIssueAge, BaseMortalityTableData, ref EXPNCPIRateArray);
			double TempRate = ZERO;
			for (int YearCounter = 0; YearCounter < YearsToIllustrate; YearCounter++)
			{
				int YearArrayIndex = YearCounter;
				// Issue age plus year index gives the attained age for that year; for example,
				// issue age 5 at index 12 gives 17.
				int PolicyYear = BaseEffIssueAge + YearArrayIndex;
				TempRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(NCPIRateArray, YearArrayIndex));
				// Continuing the example, ages 5 to 17 take the blended rate, and from age 18 the
				// SLF_PAR_NCPI rate is kept. The exception is product "04" with a COIType other
				// than AccuLife and ProtLife, where every year takes the blended rate.
				if ((PolicyYear < MAXAGECLU6 || (COIType != "AccuLife" && COIType != "ProtLife" && SegmentProductCode == AsCode_BenefitType_PUA)))
				{
					TempRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(EXPNCPIRateArray, YearArrayIndex));
				}
				NCPIRateArray[YearArrayIndex] = new double?(TempRate);
			}
		}
		double BaseRolePermTableRating = ZERO;
		// This reduces to: lives type "01", or product code "08" or "80". In those cases the first
		// role's permanent table rating is used. Otherwise the rating stays zero, and the final
		// loop sets every rate to zero unless the next branch applies.
		if (!(!(SegmentLivesType == AsCode_COVRate_Individual_Preferred) && !(SegmentProductCode == AcmeProdData_EndowmentAge_Term20)) || SegmentProductCode == ACMEInvestmentStrategy_MasterPolicyInvestmentSubAccountBasedOnAssetAllocationIndex)
		{
			BaseRolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolePermTableRatingArray, 0));
		}
		// For product "04" with lives type other than "01", this overrides the value above with
		// the joint rating percent plus 1; a joint percent of 100 gives 101.
		if ((!(SegmentLivesType == AsCode_COVRate_Individual_Preferred) && SegmentProductCode == AsCode_BenefitType_PUA))
		{
			BaseRolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
			BaseRolePermTableRating += DEF_SPSNDAALLOWANCE;
		}
		// The copy stored here is scaled by the first role's own rating rather than by
		// BaseRolePermTableRating. It is built before the final loop, so it starts from the
		// unscaled rates.
		if ((SegmentProductCode == AsCode_BenefitType_PUA))
		{
			double TempBaseRolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolePermTableRatingArray, 0));
			List<double?> TempNCPIRateArray = new List<double?>();
			// Sized with AsHelper.GetMinLength of the rate array, then every element is written by
			// the loop below.
			AsHelper.Resize(ref TempNCPIRateArray, AsHelper.GetMinLength(NCPIRateArray));
			for (int LoopIndex = 0; LoopIndex < TempNCPIRateArray.Count; LoopIndex++)
			{
				// The 0.001 factor applies the rating per mille: a rate of 2.5 with rating 100
				// becomes 2.5 × 100 × 0.001 = 0.25.
				TempNCPIRateArray[LoopIndex] = new double?(NCPIRateArray[LoopIndex].Value * TempBaseRolePermTableRating * 0.001);
			}
			// Stored under "ROPDNCPIRateArrayKey" so it travels back to the caller in the premiums
			// data rather than through the return value.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDNCPIRateArrayKey", TempNCPIRateArray);
		}
		// NCPIRateArray is resized by the same helper as the copy above before its elements are
		// scaled in place.
		AsHelper.Resize(ref NCPIRateArray, AsHelper.GetMinLength(NCPIRateArray));
		for (int LoopIndex = 0; LoopIndex < NCPIRateArray.Count; LoopIndex++)
		{
			// Same per-mille scaling, using BaseRolePermTableRating; with the joint override of
			// 101, a rate of 2.5 becomes 0.2525.
			NCPIRateArray[LoopIndex] = new double?(NCPIRateArray[LoopIndex].Value * BaseRolePermTableRating * 0.001);
		}
		return NA;
      }
   }
}
