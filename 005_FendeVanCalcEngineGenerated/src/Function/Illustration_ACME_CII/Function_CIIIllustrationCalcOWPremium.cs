/*
 * Computes yearly and monthly OWB rider premium series from premium series already stored in the
 * premiums dictionary, writes them back into that same dictionary, and separately reads one role's
 * rating factor. Execute first gets the OWB COI rate array. When ExecutingTrialSolveKey is 0 it
 * calls Function_CIIIllustrationCalcOWCOIRateArray, when it is 1 it reads the stored array, and
 * otherwise it keeps a zero-filled array. It then adds six stored premium series per year into a
 * base COI rate, multiplies that by the D and DI rate arrays, adds the two totals, and gets
 * monthly figures by multiplying each total by 0.09. Every input series must already be stored
 * under its key, since each one is read and cast with no fallback.
 * Function_CIIIllustrationCalcRatingFactor looks up "RolePermTableRating_" plus the first role
 * GUID in the roles dictionary.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Ninject;
	using FendeVan.Engine.Library;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	using FendeVan.Engine.Library.Helpers.Interface;

	/// <summary>
	/// Holds no state of its own besides the shared helper; all inputs and outputs pass through the
	/// dictionaries given to Execute, so calling it again on the same dictionaries overwrites the
	/// same three output keys.
	/// </summary>
	public static class Function_CIIIllustrationCalcOWPremium
	{
		/// <summary>
		/// Resolved from the Ninject kernel once, when the class is first initialized; if the
		/// kernel cannot supply an IAsHelper, the failure shows up as a TypeInitializationException
		/// on first use, and every later use of the class fails the same way.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
		/// CII - Calculate One - Owner Illustration Premium
		/// </summary>
		/// <param name="illusCtx">Illustration Context Object</param>
		/// <param name="IllustrationInputDataCollection">Illustration Input Data Collection Object </param>
		/// <param name="SegmentsDataCollection">policy Data Collection Object</param>
		/// <param name="RolesDataCollection">Roles Data Collection Object</param>
		/// <param name="PremiumsDataCollection">Premiums Data Collection Object</param>
		/// <returns>PremiumsDataCollection</returns>
		public static Dictionary<string, object> Execute(
			IllustrationContext illusCtx, 
			Dictionary<string, object> IllustrationInputDataCollection,
			Dictionary<string, object> SegmentsDataCollection,
			Dictionary<string, object> RolesDataCollection, 
			Dictionary<string, object> PremiumsDataCollection
		)
		{
			//////////////// Start SECTION ILLUSTRATION CONSTANTS //////////////////

			double kSys_Const_MaxValue = AsHelper.ToDouble(999999999999);
			int kSys_Const_One = AsHelper.ToInt(1);
			double kSys_Const_OneRealNumber = AsHelper.ToDouble(1);
			double kSys_Const_ZeroRealNumber = AsHelper.ToDouble(0);
			int kSys_Const_Zero = AsHelper.ToInt(0);
			int kSys_Const_MinusOne = AsHelper.ToInt(-1);
			double kSys_Const_MinusOneRealNumber = AsHelper.ToDouble(-1);
			string kACME_Const_CheckBoxON = Convert.ToString("CHECKED");
			string kACME_Const_CheckBoxOFF = Convert.ToString("UNCHECKED");

			bool kSys_Const_True = AsHelper.ToBool(true);
			bool kSys_Const_False = AsHelper.ToBool(false);

			string kACME_Const_IPADVICodeReject = Convert.ToString("01");
			string kACME_Const_IPADVICodeNormal = Convert.ToString("00");

			// These two values are the flags tested against ExecutingTrialSolveKey further down: 0
			// selects computing the OWB COI rate array, 1 selects reusing the array already stored
			// in the premiums dictionary.
			int kACME_Const_AMMaxAgeConst = AsHelper.ToInt(1);
			int kACME_Const_AMMinAgeConst = AsHelper.ToInt(0);

			string kACME_Const_NAConst = Convert.ToString("NA");


			///////////////////////////////////////////////////////////////////
			/// // // // // // // // // // // // // // // // // // // // // //
			// IMPORTANT -- BEGIN SECTION - INPUT RATING AND CUSTOM CONFIGURATION //
			///////////////////////////////////////////////////////////////////

			const double kACME_Rider_IPADBCOIGuarateedRate = 3.141592d;

			const int kSELDEVEX_CII_IllusType_ = 2;

			string kACME_Rlprt_Table_RatingClass_Rated = Convert.ToString("01"); // Special Ratings Case
			string kACME_Rlprt_Table_RatingClass_Std = Convert.ToString("03");   // STD Ratings Case

			string kACME_Gender_Male = Convert.ToString("01");
			string kACME_Gender_Female = Convert.ToString("12");
			string kACME_Gender_Unspec = Convert.ToString("99");

			string kACME_GTP_TestResult_FAU = Convert.ToString("01");
			string kACME_GTP_TestResult_Initial = Convert.ToString("02");
			string kACME_GTP_TestResult_Subsequent = Convert.ToString("03");

			string kACME_NonSmoker_Status = Convert.ToString("01");
			string kACME_Smoker_Status = Convert.ToString("03");

			string kACME_Smoking_Cigarette = Convert.ToString("02");
			string kACME_Smoking_CigaretteAndCigar = Convert.ToString("04");

			string kACME_Substandard_TablesA_I = Convert.ToString("00");

			int kSELDEVEX_CONST_MinAgeDefault = AsHelper.ToInt(100);
			int kSELDEVEX_CII_MinAgeMaleNonSmoker = AsHelper.ToInt(65);
			int kSELDEVEX_CII_MinAgeFemaleNonSmoker = AsHelper.ToInt(60);
			int kSELDEVEX_CII_MinAgeUnspecNonSmoker = AsHelper.ToInt(60);
			int kSELDEVEX_CII_MinAgeMaleSmoker = AsHelper.ToInt(70);
			int kSELDEVEX_CII_MinAgeFemaleSmoker = AsHelper.ToInt(70);
			int kSELDEVEX_CII_MinAgeUnspecSmoker = AsHelper.ToInt(25);
			int kSELDEVEX_CII_MinIssueAgeWP = AsHelper.ToInt(17);
			int kSELDEVEX_CII_MinIssueAgeUL = AsHelper.ToInt(18);
			int kSELDEVEX_CII_MinIssueAgeVUL = AsHelper.ToInt(16);

			// The one value in this configuration block that the calculation below reads: each
			// monthly OWB figure is the matching yearly total multiplied by 0.09.
			double kSELDEVEX_CII_IllusInterestSpec = AsHelper.ToDouble(.09);
			double kSELDEVEX_CII_IllusGuaranteedCredRateDuration = AsHelper.ToDouble(12);

			string kSELDEVEX_CII_DataSet_NormalRetro = Convert.ToString("37");
			string kSELDEVEX_CII_DataSet_NormalRetroNonSmoker = Convert.ToString("01");
			string kSELDEVEX_CII_DataSet_NormalRetroSmoker = Convert.ToString("35");
			string kSELDEVEX_CII_DataSet_NormalTreatment = Convert.ToString("20");
			string kSELDEVEX_CII_DataSet_MIB_Resident = Convert.ToString("07");


			/////////////////////////////////////////////////////////////////
			//  IMPORTANT -- END SECTION - INPUT RATING AND CUSTOM CONFIGURATION  //
			/////////////////////////////////////////////////////////////////
			// // // // // // // // // // // // // // // // // // // // // //

			//////////////// END SECTION ILLUSTRATION CONSTANTS ///////////////



			///////// Coverage Trigger Processing Constants //////////////

			string kACME_CII_Enum_TaxDefPremiumTest = Convert.ToString("00");
			string kACME_CII_Enum_TaxLifePremiumTest = Convert.ToString("01");
			string kACME_CII_Enum_TestCorridor = Convert.ToString("02");

			string kSELDEVEX_CII_TrgrPer_Attained = Convert.ToString("00");
			string kSELDEVEX_CII_TrgrPer_Issue = Convert.ToString("01");
			string kSELDEVEX_CII_TrgrPer_Duration = Convert.ToString("02");

			string kSELDEVEX_CII_TrgrRel_EQ = Convert.ToString("00");
			string kSELDEVEX_CII_TrgrRel_GE = Convert.ToString("01");
			string kSELDEVEX_CII_TrgrRel_LE = Convert.ToString("02");
			string kSELDEVEX_CII_TrgrRel_GT = Convert.ToString("03");
			string kSELDEVEX_CII_TrgrRel_LT = Convert.ToString("04");

			string kACME_CII_Enum_COIGuar = Convert.ToString("04");

			string kSELDEVEX_CII_MiscBenefit_ROPD = Convert.ToString("76");
			string kSELDEVEX_CII_MiscBenefit_ROPC = Convert.ToString("77");
			string kSELDEVEX_CII_MiscBenefit_WOP100 = Convert.ToString("71");
			string kSELDEVEX_CII_MiscBenefit_BARID = Convert.ToString("69");
			string kSELDEVEX_CII_MiscBenefit_WOPD = Convert.ToString("72");

			// Adding Rider Maturity Extenstion Control Flags

			string kSELDEVEX_CII_Life1WOLPMRider_LifeOne = Convert.ToString("01");
			string kSELDEVEX_CII_Life1WOLPMRider_LifeTwo = Convert.ToString("02");
			string kSELDEVEX_CII_Life1WOLPMRider_LifeThree = Convert.ToString("03");

			string kSELDEVEX_CII_Life2WOLPMRider_LifeOne = Convert.ToString("01");
			string kSELDEVEX_CII_Life2WOLPMRider_LifeTwo = Convert.ToString("02");

			// Adding Lookup Constant for TDB Test issue processing
			double kSELDEVEX_CII_TestFactorOfEightPayYears = AsHelper.ToDouble(50000);
			double kSELDEVEX_CII_TestFactorOfThirtyPayYears = AsHelper.ToDouble(50000);
			double kSELDEVEX_CII_TestFactorOfTwentyPayYears = AsHelper.ToDouble(50000);
			double kSELDEVEX_CII_TestFactorOfTenPayYears = AsHelper.ToDouble(100000);
			double kSELDEVEX_CII_TestFactorOfFiveePayYears = AsHelper.ToDouble(250000);
			double kSELDEVEX_CII_TestFactorOfTwoPayYears = AsHelper.ToDouble(500000);
			double kSELDEVEX_CII_TDBFreepaidUpPremium = AsHelper.ToDouble(50000);
			double kSELDEVEX_CII_TDBFeepaidUpPremium = AsHelper.ToDouble(100000);
			int kSELDEVEX_CII_AttainedAgeAt75PayYears = AsHelper.ToInt(6);
			int kSELDEVEX_CII_AttainedAgeAt75Max = AsHelper.ToInt(4);

			string kSELDEVEX_CII_FactorTableId__T10_LIFEPAY = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
			string kSELDEVEX_CII_FactorTableId__T75_LIFEPAY = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
			string kSELDEVEX_CII_FactorTableId__T100_LIFEPAY = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
			string kSELDEVEX_CII_FactorTableId__T75_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
			string kSELDEVEX_CII_FactorTableId__T100_LIMPAY10 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
			string kSELDEVEX_CII_FactorTableId__T100_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");

			///////// End Coverage Trigger Processing Constants //////////////

			int kACME_Const_NegativeRate = AsHelper.ToInt(-3);

			int kACME_Const_ErrorValue = AsHelper.ToInt(-2);

			////////////////// START SERIES COLLECTION DECLARATIONS /////////////////////////////////

			//// Implied Parallel Case ////

			int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));

			// The zero-filled list built here is replaced two steps later by the list stored under
			// BaseCOITriggerArrayKey, so after that step its contents come from the segments
			// dictionary, not from YearsToIllustrate.
			List<int?> BaseCOITriggerArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate)) { };

			BaseCOITriggerArray.AddRange(Enumerable.Repeat<int?>(AsHelper.ToInt(0), YearsToIllustrate));

			// The cast throws InvalidCastException if the value stored under this key is not a
			// List<int?>.
			BaseCOITriggerArray =
				(List<int?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOITriggerArrayKey"));

			DateTime? IllustrationEffectiveDate;

			IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection,
				"IllustrationEffectiveDateKey"));

			List<double?> OWBCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate)) { };

			// Zero-filled with YearsToIllustrate entries so that, when the trial-solve flag is
			// neither 0 nor 1, the array written back under OWBCOIRateArrayKey is all zeros of
			// that length.
			OWBCOIRateArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(YearsToIllustrate)));

			int MinMonthlyDeductionImpliedParCase;

			// The flag is read from the premiums dictionary and converted to int; only the values
			// 0 and 1 change what happens next.
			MinMonthlyDeductionImpliedParCase =
				AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "ExecutingTrialSolveKey")));

			// Both tests compare the same int, so at most one of the two branches runs.
			if (MinMonthlyDeductionImpliedParCase == kACME_Const_AMMinAgeConst)
			{
				// The zero-filled list is passed by ref, so the callee may fill it or replace it
				// with another list; whichever list it leaves in OWBCOIRateArray is the one stored
				// at the end. The returned string is kept in a local and not examined here.
				string retValCOIRate = Function_CIIIllustrationCalcOWCOIRateArray.Execute(illusCtx,
					IllustrationInputDataCollection,
					SegmentsDataCollection, RolesDataCollection, PremiumsDataCollection, ref OWBCOIRateArray);
			}

			if (MinMonthlyDeductionImpliedParCase == kACME_Const_AMMaxAgeConst)
			{
				// On this branch the rate array is taken from the dictionary instead of being
				// recomputed, and the same key is written again at the end with the list read
				// here.
				OWBCOIRateArray =
					(List<double?>)
						(AsHelper.ItemAtIndex(PremiumsDataCollection, "OWBCOIRateArrayKey"));
			}

			////////////////////// END SERIES COLLECTION DECLARATIONS ////////////////////



			////////////////// START TEMPORARY SERIES COLLECTION DECLARATIONS /////////////////////////////////

			//BASE COI Series

			List<double?> PolicyFeeArray = new List<double?>(AsHelper.ToInt(0)) { };

			// Each premium series starts as an empty list and is then replaced by the list stored
			// under its key, so the stored list alone decides its values and length; a stored
			// value of another type makes the cast throw InvalidCastException.
			PolicyFeeArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			PolicyFeeArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeArrayKey"));

			List<double?> BasePremiumArray = new List<double?>(AsHelper.ToInt(0)) { };

			BasePremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			BasePremiumArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "BasePremiumArrayKey"));

			List<double?> ROPDPremiumArray = new List<double?>(AsHelper.ToInt(0)) { };

			ROPDPremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			ROPDPremiumArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDPremiumArrayKey"));

			List<double?> ROPCPremiumArray = new List<double?>(AsHelper.ToInt(0)) { };

			ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			ROPCPremiumArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCPremiumArrayKey"));

			List<double?> LTCCOPremiumArray = new List<double?>(AsHelper.ToInt(0)) { };

			LTCCOPremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			LTCCOPremiumArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "LTCCOPremiumArrayKey"));

			// LTCCOPremiumArray is read from the same key a second time; this later read is the
			// list the yearly sums below use.
			LTCCOPremiumArray = new List<double?>(AsHelper.ToInt(0)) { };

			LTCCOPremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			LTCCOPremiumArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "LTCCOPremiumArrayKey"));

			List<double?> TDBPremiumArray = new List<double?>(AsHelper.ToInt(0)) { };

			TDBPremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			TDBPremiumArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "TDBPremiumArrayKey"));


			//BaseCostOfInsuranceRate 

			List<double?> BaseCOIRateArray = new List<double?>(AsHelper.GetMinLength(PolicyFeeArray,
				BasePremiumArray, ROPDPremiumArray, ROPCPremiumArray, LTCCOPremiumArray, TDBPremiumArray));

			// The List constructor argument only sets capacity, so Count is still 0 here; the loop
			// below runs once for each entry Resize leaves, and Resize is given GetMinLength over
			// the same six series the loop indexes.
			AsHelper.Resize(ref BaseCOIRateArray,
				AsHelper.GetMinLength(PolicyFeeArray, BasePremiumArray, ROPDPremiumArray,
					ROPCPremiumArray,
					LTCCOPremiumArray, TDBPremiumArray));

			for (int BaseCOIRateElementIdx = 0; BaseCOIRateElementIdx < BaseCOIRateArray.Count; BaseCOIRateElementIdx++)
			{
				// Per year the six premiums are added, divided by 100 and passed to TruncateNumber
				// with 3; for example 60 + 1200 + 40 + 0 + 0 + 34.567 = 1334.567, giving 13.34567
				// before truncation. A null entry in any of the six series makes .Value throw
				// InvalidOperationException.
				BaseCOIRateArray[BaseCOIRateElementIdx] = (AsHelper.TruncateNumber(
					(((double) PolicyFeeArray[BaseCOIRateElementIdx].Value) +
					 ((double) BasePremiumArray[BaseCOIRateElementIdx].Value) +
					 ((double) ROPDPremiumArray[BaseCOIRateElementIdx].Value) +
					 ((double) ROPCPremiumArray[BaseCOIRateElementIdx].Value) +
					 ((double) LTCCOPremiumArray[BaseCOIRateElementIdx].Value) +
					 ((double) TDBPremiumArray[BaseCOIRateElementIdx].Value))*1.0/100.0, 3));
			}

			////OWB Rider Premium Series for COI Process////

			////OWB Rider COI Rate Reference to Base Instance////

			List<double?> OWB_D_COIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate)) { };

			// The D and DI rate arrays start zero-filled but are replaced by the lists stored
			// under OWB_D_COIRateArrayKey and OWB_DI_COIRateArrayKey, so those stored lists decide
			// their values and lengths.
			OWB_D_COIRateArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(YearsToIllustrate)));

			List<double?> OWB_DI_COIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate)) { };

			OWB_DI_COIRateArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(YearsToIllustrate)));

			OWB_D_COIRateArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "OWB_D_COIRateArrayKey"));

			OWB_DI_COIRateArray =
				(List<double?>)
					(AsHelper.ItemAtIndex(PremiumsDataCollection, "OWB_DI_COIRateArrayKey"));

			//TotalOWBCOI

			List<double?> TotalOWBCOIArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate)) { };

			TotalOWBCOIArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(YearsToIllustrate)));

			// Resized to GetMinLength of the D rate array and the base COI rate array, the two
			// lists the loop below indexes up to this count.
			AsHelper.Resize(ref TotalOWBCOIArray, AsHelper.GetMinLength(OWB_D_COIRateArray, BaseCOIRateArray));

			for (int TotalOWBCOIElementIdx = 0;
				TotalOWBCOIElementIdx < TotalOWBCOIArray.Count;
				TotalOWBCOIElementIdx++)
			{
				// Each year's D total is the D rate times that year's base COI rate, rounded to 2
				// places by AsHelper.Round; for example 0.05 × 13.345 = 0.66725 before rounding.
				TotalOWBCOIArray[TotalOWBCOIElementIdx] = (AsHelper.Round(((double) OWB_D_COIRateArray[TotalOWBCOIElementIdx].Value)*
				                                                          ((double)
					                                                          BaseCOIRateArray[
						                                                          TotalOWBCOIElementIdx].Value), 2));
			}

			List<double?> TotalOWBDICOIArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate)) { };

			TotalOWBDICOIArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(YearsToIllustrate)));

			// Sized from the DI rate array and the base COI rate array, matching the D total
			// above.
			AsHelper.Resize(ref TotalOWBDICOIArray, AsHelper.GetMinLength(OWB_DI_COIRateArray, BaseCOIRateArray));

			for (int TotalOWBDICOIElementIdx = 0;
				TotalOWBDICOIElementIdx < TotalOWBDICOIArray.Count;
				TotalOWBDICOIElementIdx++)
			{
				// Each year's DI total is the DI rate times the base COI rate, rounded to 2
				// places; for example 0.02 × 13.345 = 0.2669 before rounding.
				TotalOWBDICOIArray[TotalOWBDICOIElementIdx] = (AsHelper.Round(((double) OWB_DI_COIRateArray[TotalOWBDICOIElementIdx].Value)*
				                                                              ((double)
					                                                              BaseCOIRateArray[
						                                                              TotalOWBDICOIElementIdx].Value),
					2));
			}

			List<double?> OWBPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate)) { };

			OWBPremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(YearsToIllustrate)));

			// This block must follow both total loops, because it reads their finished results; if
			// it ran earlier it would read arrays still zero-filled.
			AsHelper.Resize(ref OWBPremiumArray,
				AsHelper.GetMinLength(TotalOWBDICOIArray, TotalOWBCOIArray));

			for (int OWBPremiumElementIdx = 0; OWBPremiumElementIdx < OWBPremiumArray.Count; OWBPremiumElementIdx++)
			{
				// The yearly OWB premium is the DI total plus the D total, rounded to 2 places;
				// totals of 0.27 and 0.67 give 0.94.
				OWBPremiumArray[OWBPremiumElementIdx] = (AsHelper.Round(((double) TotalOWBDICOIArray[OWBPremiumElementIdx].Value) +
				                                                        ((double) TotalOWBCOIArray[OWBPremiumElementIdx].Value), 2));
			}


			////OWB Monthly Premium Series for COI Process////

			List<double?> MonthlyOWBPremiumArray = new List<double?>(AsHelper.ToInt(0)) { };

			// The monthly lists start empty; unlike the yearly ones they get their length only
			// from the Resize calls below.
			MonthlyOWBPremiumArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			List<double?> MonthlyOWBCOIArray = new List<double?>(AsHelper.ToInt(0)) { };

			MonthlyOWBCOIArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			List<double?> MonthlyOWBDICOIArray = new List<double?>(AsHelper.ToInt(0)) { };

			MonthlyOWBDICOIArray.AddRange(Enumerable.Repeat<double?>(kSys_Const_ZeroRealNumber, AsHelper.ToInt(0)));

			// Sized from the yearly D total alone, since this loop reads no other array.
			AsHelper.Resize(ref MonthlyOWBCOIArray, AsHelper.GetMinLength(TotalOWBCOIArray));

			for (int MonthlyOWBCOIElementIdx = 0;
				MonthlyOWBCOIElementIdx < MonthlyOWBCOIArray.Count;
				MonthlyOWBCOIElementIdx++)
			{
				// Each monthly D figure is the yearly D total times 0.09, rounded to 2 places;
				// 0.67 × 0.09 = 0.0603 before rounding.
				MonthlyOWBCOIArray[MonthlyOWBCOIElementIdx] = (AsHelper.Round(((double) TotalOWBCOIArray[MonthlyOWBCOIElementIdx].Value)*
				                                                              ((double)
					                                                              kSELDEVEX_CII_IllusInterestSpec), 2));
			}

			AsHelper.Resize(ref MonthlyOWBDICOIArray, AsHelper.GetMinLength(TotalOWBDICOIArray));

			for (int MonthlyOWBDICOIElementIdx = 0;
				MonthlyOWBDICOIElementIdx < MonthlyOWBDICOIArray.Count;
				MonthlyOWBDICOIElementIdx++)
			{
				// Same step for DI: 0.27 × 0.09 = 0.0243 before rounding.
				MonthlyOWBDICOIArray[MonthlyOWBDICOIElementIdx] = (AsHelper.Round(((double) TotalOWBDICOIArray[MonthlyOWBDICOIElementIdx].Value)*
				                                                                  ((double)
					                                                                  kSELDEVEX_CII_IllusInterestSpec),
					2));
			}

			// Sized from both monthly arrays, so it has to run after both loops above have filled
			// them.
			AsHelper.Resize(ref MonthlyOWBPremiumArray,
				AsHelper.GetMinLength(MonthlyOWBCOIArray, MonthlyOWBDICOIArray));

			for (int MonthlyOWBPremiumElementIdx = 0;
				MonthlyOWBPremiumElementIdx < MonthlyOWBPremiumArray.Count;
				MonthlyOWBPremiumElementIdx++)
			{
				// Unlike the yearly sum, this monthly sum is not passed through Round; with
				// rounded monthly figures of 0.06 and 0.02 it gives 0.08.
				MonthlyOWBPremiumArray[MonthlyOWBPremiumElementIdx] = ((double) MonthlyOWBCOIArray[MonthlyOWBPremiumElementIdx].Value +
				                                                       (double) MonthlyOWBDICOIArray[MonthlyOWBPremiumElementIdx].Value);
			}

			//////////////////////// END TEMPORARY SERIES COLLECTION DECLARATIONS ////////////////////

			// Store Collections

			AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBCOIRateArrayKey",
				(object) OWBCOIRateArray);
			// Together with the write of OWBCOIRateArray just before, only three arrays are
			// stored; the base COI rates and the D and DI totals stay local, so any later step
			// that needs them has to compute them again.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBPremiumArrayKey",
				(object) OWBPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyOWBPremiumArrayKey",
				(object) MonthlyOWBPremiumArray);

			// The dictionary passed in is returned after being updated in place, so the caller's
			// reference and the returned one hold the same results.
			return (PremiumsDataCollection);
		}
	}
	/// <summary>
	/// CII - Calculate Premium Monthly Mode Rating Factor by Roles
	/// </summary>
	public static class Function_CIIIllustrationCalcRatingFactor
	{
		/// <summary>
		/// Resolved from the Ninject kernel once, when this class is first initialized, in the same
		/// way as the field of the premium class above.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <param name="illusCtx">Illustration Context Object</param>
		/// <param name="SegmentRolesGUIDArray">Segment Roles GUID Array</param>
		/// <param name="RolesDataCollection">Roles Data Collection Object</param>
		/// <returns>Rating factor of the primary role</returns>
		public static double Execute(
			IllustrationContext illusCtx,
			List<string> SegmentRolesGUIDArray,
			Dictionary<string, object> RolesDataCollection
		)
		{
			//////////////// Start SECTION ILLUSTRATION CONSTANTS //////////////////

			double kSys_Const_MaxValue = AsHelper.ToDouble(999999999999);
			int kSys_Const_One = AsHelper.ToInt(1);
			double kSys_Const_OneRealNumber = AsHelper.ToDouble(1);
			double kSys_Const_ZeroRealNumber = AsHelper.ToDouble(0);
			int kSys_Const_Zero = AsHelper.ToInt(0);
			int kSys_Const_MinusOne = AsHelper.ToInt(-1);
			double kSys_Const_MinusOneRealNumber = AsHelper.ToDouble(-1);
			string kACME_Const_CheckBoxON = Convert.ToString("CHECKED");
			string kACME_Const_CheckBoxOFF = Convert.ToString("UNCHECKED");

			bool kSys_Const_True = AsHelper.ToBool(true);
			bool kSys_Const_False = AsHelper.ToBool(false);

			string kACME_Const_IPADVICodeReject = Convert.ToString("01");
			string kACME_Const_IPADVICodeNormal = Convert.ToString("00");

			int kACME_Const_AMMaxAgeConst = AsHelper.ToInt(1);
			int kACME_Const_AMMinAgeConst = AsHelper.ToInt(0);

			string kACME_Const_NAConst = Convert.ToString("NA");


			///////////////////////////////////////////////////////////////////
			/// // // // // // // // // // // // // // // // // // // // // //
			// IMPORTANT -- BEGIN SECTION - INPUT RATING AND CUSTOM CONFIGURATION //
			///////////////////////////////////////////////////////////////////

			double kACME_Rider_IPADBCOIGuarateedRate = AsHelper.ToDouble(3.141592d);

			int kSELDEVEX_CII_IllusType_ = AsHelper.ToInt(2);


			/////////////////////////////////////////////////////////////////
			//  IMPORTANT -- END SECTION - INPUT RATING AND CUSTOM CONFIGURATION  //
			/////////////////////////////////////////////////////////////////
			// // // // // // // // // // // // // // // // // // // // // //

			//////////////// END SECTION ILLUSTRATION CONSTANTS ///////////////

			double RatingFactorResult;

            // Use primary role only 
            RatingFactorResult = AsHelper.ToDouble(0d);
            // Only the GUID at position 0 of SegmentRolesGUIDArray is used; other roles on the
            // segment do not affect the result.
            string PrimaryRoleInstanceGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, 0));
            // The lookup key is this prefix followed by the GUID; for a GUID "R1" it is
            // "RolePermTableRating_R1".
            string RoleRatingFactorKey = "RolePermTableRating_" + PrimaryRoleInstanceGUID;

            // The value found under that key is converted to double and replaces the 0 assigned
            // above, so the method returns the looked-up rating, not the default.
            RatingFactorResult = AsHelper.ToDouble(
                AsHelper.ItemAtIndex(RolesDataCollection, RoleRatingFactorKey)
            );

            // Returned as converted, with no rounding or scaling applied in this method.
            return (RatingFactorResult);
		}
	}
}
