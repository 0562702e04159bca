/*
 * Evaluates one trial amount of an iterative solve and records what it found in
 * SolveForDataCollection, which is changed in place and returned. It reads the trial amount and
 * coverage limits from SolveForDataCollection and the specified premium, frequency and
 * plus-payment inputs from PremiumsDataCollection. It may cap the plus payment with a maximum
 * plus-premium rate, which is looked up only while BandCodeFoundKey is false and otherwise read
 * back from the collection. The trial result is deposit plus plus payment minus specified premium.
 * It is appended to the history, filed as a low or high bound, and may set the exit flag or move
 * the solve to the next band.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using System;
using System.Linq;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Holds no state of its own apart from AsHelper; all state carried between calls lives in the
	/// dictionaries passed to Execute.
	/// </summary>
	public static class Function_WLIllustrationGetTrialResult
	{
		/// <summary>
		/// Resolved once from the Ninject kernel on first use of the class and shared by every
		/// call, so the kernel must be configured before Execute first runs.
		/// </summary>
		private static readonly IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<IAsHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());

		/// <summary>
		/// PremiumsDataCollection is only read, while SolveForDataCollection is both read and
		/// written and is the object returned, so the caller sees every update through its own
		/// reference.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection, int IterationIndex, Dictionary<string, object> SolveForDataCollection)
		{
			// Codes below are compared as strings, so "01" and "1" never match each other.
			double BigMaxCov = 999999999999;
			int CtrlPlusLimit = 1;
			double OneAsReal = 1;
			double ZeroAsReal = 0;
			int ZeroAsInt = 0;
			int NegOne = -1;
			double NegOneAsReal = -1;
			string FameTrueStr = "CHECKED";
			string FameFalseStr = "UNCHECKED";
			bool TrueAsBool = true;
			bool FalseAsBool = false;
			string CSVEOLStr = "01";
			string CSVNullStr = "00";
			int OneAsInt = 1;
			int ZeroAsIntAgain = 0;
			string lcRPUFormatOut = "NA";
			double pi = 3.141592;
			int iCntDec = 2;
			string Male = "01";
			string Female = "02";
			string leStatusString = "01";
			string NTobValue = "03";
			// These two codes are matched against PremiumFrequencyKey to choose which premium
			// array supplies the deposit; any other frequency code leaves the deposit at 0.
			string FrequencyAnnual = "01";
			string FrequencyMonthly = "12";
			string UnisexString = "99";
			string Term10Value = "T10";
			string Term10RpbValue = "T10RPB";
			string Term15Value = "T15";
			string Term20Value = "T20";
			string Term30Value = "T30";
			string SingleValue = "01";
			string JointValue = "02";
			string AliveValue = "03";
			// Compared with BaseLivesTypeKey to pick how the table rating percent is derived for
			// the plus-rate lookup.
			string SingleLivesType = "01";
			string DeadValue = "03";
			string Composite = "02";
			string TobValue = "04";
			string NotApplicableStr = "00";
			//'Begin Constants
			int LOWER_LIMIT = 100;
			int DEFAULT_MAX = 85;
			int TEST_MAX = 70;
			int TEST_MAX2 = 70;
			int SPREAD_MAX = 20;
			int SIP_MAX = 55;
			int CROSS_TEST_MAX = 10;
			int SAME_SEX_MAX = 60;
			int SAME_SEX_MAX_2 = 60;
			int MIXED_SEX_MAX = 70;
			int MIXED_SEX_MAX_2 = 70;
			int EOA_MAX = 25;

			int PAR_TEST_MAX = 17;
			int PAR_TEST_MAX2 = 18;

			int SPREAD_MAX_B_DENOM = 16;

			int SPREAD_MAX_A_NUMER = 0;
			double SPREAD_MAX_A_FACTOR = 1.035;

			int PAR_SIP_MAX = 8;
			// Scales the plus cap in monthly mode: a cap of 1300 becomes 117.00 after multiplying
			// by this value and rounding to two places.
			double PAR_TEST_RATE = 0.09;
			// Statuses
			string LE_STATUS_ENG_1_1 = "37";
			string LE_STATUS_ENG_2_1 = "01";
			string LE_STATUS_ENG_4_1 = "35";
			string LE_STATUS_ENG_5_1 = "20";
			string LE_STATUS_ENG_3_1 = "07";
			string LE_STATUS_ENG_5 = "00";
			string LE_STATUS_ENG_3_2 = "01";
			string LE_STATUS_ENG_4_2 = "02";
			string NTOB_ENG_1 = "00";
			string NTOB_ENG_2_1 = "01";
			string NTOB_ENG_2_2 = "02";
			string TOB_ENG_1 = "00";
			string TOB_ENG_2 = "04";
			string LE_STATUS_72 = "71";
			string LE_STATUS_36 = "34";
			string GENDER_1 = "01";
			string GENDER_2 = "02";
			string GENDER_3 = "03";
			string GENDER_4 = "04";
			// Passed to Function_WLIllustrationGetBand when the solve moves to a new band.
			string GENDER_4_VALUE = "04";
			string GENDER_8 = "22";
			string GENDER_36 = "34";
			string GENDER_77 = "75";
			string GENDER_78 = "76";
			string GENDER_79 = "77";
			string GENDER_80 = "78";
			string GENDER_62 = "08";
			string GENDER_64 = "80";
			string GENDER_72 = "71";
			// Turns the rating fraction into whole-number text for the rate criteria, e.g. 0.5
			// gives "50".
			double E100 = 100;
			// Illustration type
			string ILLUS_TYPE_GROSS_PREMIUM = "01";
			string ILLUS_TYPE_FACE_AMOUNT = "02";
			string ILLUS_TYPE_LEVEL_ENDOWMENT = "03";
			// Payment mode
			string PMT_MODE_ANNUAL = "01";
			string PMT_MODE_SEMI_ANNUAL = "02";
			string PMT_MODE_QUARTERLY = "03";
			string PMT_MODE_MONTHLY = "04";
			string PMT_MODE_MONTHLY_BANK = "05";
			string PMT_MODE_INDIVIDUAL_RIDER = "52";
			string PMT_MODE_SINGLE_RIDER = "53";
			// Illustration perspective
			string PERS_INDIVIDUAL = "520";
			string PERS_SINGLE = "530";
			string PERS_IMPACT_POLICY = "161";
			string PERS_IMPACT_RIDER = "162";
			string PERS_IMPACT_POLICY_RIDER = "163";
			string PERS_SINGLE_POL_RIDER = "164";
			string PERS_ANNUAL_DEPOSIT_FOR_MVAEA = "1618";
			string PERS_TEST = "06";
			string PERS_DEATH = "07";
			string PERS_SURRENDER = "08";
			string PERS_SURVIVORSHIP = "09";
			// The policy's product short name selects one of the two product blocks below; any
			// other name leaves all the references empty and the numeric settings at 0.
			string productShortName = (Convert.ToString(Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).GetPolicyField(illusCtx.Policy, "ProductShortName")));
			string CVRef = "";
			string MORTRate = "";
			string lstrProductShortName = "";
			string NCPIRateRef = "";
			string NCPIRef = "";
			string NPRRateRef = "";
			string JntRateRef = "";
			string SingleRateRef = "";
			string RPURef = "";
			double TestRate = 0;
			int intAgeOneSegLevel = 0;
			string RPURefNSP = "";
			string RPURefRF = "";
			double TestRate_nsp = 0;
			double TestRate_rf = 0;
			double v_SpecifiedTotalFaceAmount = 0;
			double lcTotalSpecifiedFaceAmount = 0;
			double minSpecifiedFaceAmount = 0;
			double TotalAddlBenMinFaceTrigger = 0;
			double MaxRatio_nsp = 0;
			if (productShortName == "SELDEVEX_SSPPL")
			{
				CVRef = (Convert.ToString("SELDEVEX_SSPPL_CV"));
				MORTRate = (Convert.ToString("SELDEVEX_SSPPL_MORT_RATE"));
				lstrProductShortName = (Convert.ToString("SSPPL"));
				NCPIRateRef = (Convert.ToString("SELDEVEX_SSPPL_NCPI_RATE"));
				NCPIRef = (Convert.ToString("SELDEVEX_WL_NCPI_BLENDED"));
				NPRRateRef = (Convert.ToString("SELDEVEX_SSPPL_NPR_RATE"));
				JntRateRef = (Convert.ToString("SELDEVEX_SSPPL_JOINT_RATING"));
				SingleRateRef = (Convert.ToString("SELDEVEX_SSPPL_SINGLE_RATING"));
				RPURef = (Convert.ToString("SELDEVEX_SSPPL_RPU"));
				TestRate = 0.065;
				intAgeOneSegLevel = 4;
			}
			// This block is the one place TotalAddlBenMinFaceTrigger gets a non-zero value (1000),
			// which decides how high lcUpperBoundOnMaxRatio can go later.
			if (productShortName == "SELDEVEX_PAR")
			{
				CVRef = (Convert.ToString("SELDEVEX_PAR_GCSV"));
				MORTRate = (Convert.ToString("SELDEVEX_PAR_MORT"));
				lstrProductShortName = (Convert.ToString("SPAR"));
				NCPIRateRef = (Convert.ToString("SELDEVEX_PAR_NCPI"));
				NCPIRef = (Convert.ToString("SELDEVEX_WL_NCPI_BLENDED"));
				NPRRateRef = (Convert.ToString("SELDEVEX_SSPPL_NPR_RATE"));
				JntRateRef = (Convert.ToString("SELDEVEX_PAR_JOINT_RATING"));
				SingleRateRef = (Convert.ToString("SELDEVEX_PAR_SINGLE_RATING"));
				RPURefNSP = (Convert.ToString("SELDEVEX_PAR_RPU_NSP"));
				RPURefRF = (Convert.ToString("SELDEVEX_PAR_RPU_RF"));
				TestRate_nsp = 0.035;
				TestRate_rf = 0.0225;
				TestRate = 0.025;
				v_SpecifiedTotalFaceAmount = 250;
				lcTotalSpecifiedFaceAmount = 250;
				minSpecifiedFaceAmount = 1000;
				TotalAddlBenMinFaceTrigger = 1000;
				intAgeOneSegLevel = 0;
				MaxRatio_nsp = 0.10;
			}
			// These two flags decide whether this trial is filed as a low or high bound; they are
			// set in branches on opposite signs of the trial result, so at most one becomes true.
			bool FlagMakeMaterialChange = FalseAsBool;
			bool FlagPaymentModeChanged = FalseAsBool;

			// The trial amount under test in this call; it drives the plus cap and the exit checks
			// against MinCovAmt and MaxCovAmt.
			double SPA_Trial_Amount = (Convert.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey")));
			double MinCovAmt = (Convert.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey")));
			double parPremium = (Convert.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SpecifiedPremiumKey")));
			string lstrActiveMode = (Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey")));
			List<double?> lcTotalPremiumArray = new List<double?>();
			// Stays 0 unless the frequency is annual or monthly; only the first element of the
			// chosen array is used, and a monthly value is taken as stored, without annualising.
			double v_ParDepositSpecifiedAnnually = (0);
			List<double?> lcMonthlyTotalPremiumArray = new List<double?>();
			if (lstrActiveMode == FrequencyAnnual)
			{
				// The empty list is replaced at once by the list stored under
				// TotalPremiumArrayKey.
				lcTotalPremiumArray = ((List<double?>)(object)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcTotalPremiumArray = ((List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey"));
				v_ParDepositSpecifiedAnnually = (Convert.ToDouble(AsHelper.ItemAtIndex(lcTotalPremiumArray, AsHelper.ToInt(0))));
			}
			if (lstrActiveMode == FrequencyMonthly)
			{
				lcMonthlyTotalPremiumArray = ((List<double?>)(object)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcMonthlyTotalPremiumArray = ((List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey"));
				v_ParDepositSpecifiedAnnually = (Convert.ToDouble(AsHelper.ItemAtIndex(lcMonthlyTotalPremiumArray, AsHelper.ToInt(0))));
			}

			// Both default to 0, so when plus payments are rejected or absent, the trial result
			// reduces to deposit minus premium and the upper bound to min(trigger, 0).
			double lcPlusPaymentArrayValue = (ZeroAsReal);
			double lcTransRPU80BeforeAlloc = (ZeroAsReal);
			// Set true at the end of a call that switches band, so later calls skip this whole
			// plus-payment branch.
			bool lcRejectPlusPayment = (Convert.ToBoolean(AsHelper.ItemAtIndex(SolveForDataCollection, "RejectPlusPaymentFlagKey")));

			if (lcRejectPlusPayment == FalseAsBool)
			{
				List<double?> lcPlusPaymentArray = ((List<double?>)(object)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcPlusPaymentArray = ((List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "PlusPaymentArrayKey"));

				List<int?> lcMaxPlusPaymentTriggerArray = ((List<int?>)(object)(from x in Enumerable.Repeat(default(int?), AsHelper.ToInt(0)) select x).ToList());
				lcMaxPlusPaymentTriggerArray = ((List<int?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "MaxPlusPaymentTriggerArrayKey"));

				// Only the first element of each plus-payment array is used.
				lcPlusPaymentArrayValue = (Convert.ToDouble(AsHelper.ItemAtIndex(lcPlusPaymentArray, AsHelper.ToInt(0))));
				int lcMaxPlusPaymentTrigger = (Convert.ToInt32(AsHelper.ItemAtIndex(lcMaxPlusPaymentTriggerArray, AsHelper.ToInt(0))));

				// Entered when a positive plus payment is requested, or when the trigger is 1,
				// which makes the plus payment equal the cap whatever was requested.
				if (lcPlusPaymentArrayValue > ZeroAsReal || lcMaxPlusPaymentTrigger == OneAsInt)
				{
					double lcMaximumPlusPremiumRate = (ZeroAsReal);
					// The rate lookup runs only while no band code has been found; its result is
					// cached under MaximumPlusPremiumRateKey and read back at a later call once
					// the flag is true.
					bool lcFlagBandCodeFound = (Convert.ToBoolean(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey")));
					if (lcFlagBandCodeFound == FalseAsBool)
					{
						string lcBaseGender = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
						string lcBaseTobacco = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
						string lcBaseLivesType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
						int lcBaseIssAge = Convert.ToInt32(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
						string lcBaseShortName = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));

						Dictionary<string, object> lcSegMappingCollection = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, lcBaseShortName);

						string lcCOIType = Convert.ToString(AsHelper.ItemAtIndex(lcSegMappingCollection, "COITypeFromMap"));

						Dictionary<string, object> lcLivesDataCollection = (Dictionary<string, object>)(object)AsHelper.ItemAtIndex(SolveForDataCollection, "LivesDataCollectionKey");
						bool lcFlagSinglePremiumRate = (Convert.ToBoolean(AsHelper.ItemAtIndex(lcLivesDataCollection, "FlagLifeUninsurableKey")));
						double lcTblRatingPercent = (ZeroAsReal);

						// Three mutually exclusive cases set the rating: single lives uses the
						// first permanent table rating minus 1 (1.5 gives 0.5); joint lives use
						// JointRatingPercentKey, or the effective mortality calculation when
						// FlagLifeUninsurableKey is true.
						if (lcBaseLivesType == SingleLivesType)
						{
							//Begin Calculation of table rating percent
							List<double?> lcRolePermTableRatingArray = ((List<double?>)(object)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
							lcRolePermTableRatingArray = ((List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey"));
							lcTblRatingPercent = (Convert.ToDouble(AsHelper.ItemAtIndex(lcRolePermTableRatingArray, AsHelper.ToInt(0))));
							lcTblRatingPercent -= OneAsReal;
						}
						if (lcBaseLivesType != SingleLivesType && lcFlagSinglePremiumRate == FalseAsBool)
						{
							//Begin Calculation of joint rating percent
							lcTblRatingPercent = (Convert.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey")));

						}
						if (lcBaseLivesType != SingleLivesType && lcFlagSinglePremiumRate == TrueAsBool)
						{
							//' Begin Calculation of effective mortality rating
							DateTime? lcRateAsOfDate = (DateTime?)AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey"));
							int lcLife1Age = (Convert.ToInt32(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life1_AgeKey")));
							// Reads the same key again, so the value does not change.
							lcLife1Age = (Convert.ToInt32(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life1_AgeKey")));
							int lcLife2Age = (Convert.ToInt32(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life2_AgeKey")));
							string lcLife1Gender = (Convert.ToString(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life1_GenderKey")));
							string lcLife2Gender = (Convert.ToString(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life2_GenderKey")));
							string lcLife1Tobacco = (Convert.ToString(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life1_TobaccoPremiumBasisKey")));
							string lcLife2Tobacco = (Convert.ToString(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life2_TobaccoPremiumBasisKey")));
							double lcLife1MortRating = (Convert.ToDouble(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life1_MortalityRatingKey")));
							double lcLife2MortRating = (Convert.ToDouble(AsHelper.ItemAtIndex(lcLivesDataCollection, "Life2_MortalityRatingKey")));
							string lcBand = (Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BandKey")));
							double lcJointMortFactor = (Convert.ToDouble(AsHelper.ItemAtIndex(lcLivesDataCollection, "JointMortFactorKey")));
							List<double?> lcJointRatingFactorArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
							lcJointRatingFactorArray = ((List<double?>)(object)AsHelper.ItemAtIndex(lcLivesDataCollection, "JointRatingFactorArrayKey"));

							// Every life, band and joint-factor input read above is passed through
							// to the effective mortality calculation, whose result becomes the
							// rating percent.
							lcTblRatingPercent = (Convert.ToDouble(Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, lcRateAsOfDate, lcLife1Age, lcLife2Age, lcLife1Gender, lcLife2Gender, lcLife1Tobacco, lcLife2Tobacco, lcBaseLivesType, lcBaseShortName, lcLife1MortRating, lcLife2MortRating, lcBand, lcBaseIssAge, lcJointMortFactor, lcJointRatingFactorArray)));

						}
						// E.g. a rating of 0.5 gives "50"; a single-life table rating of 1.0 gives
						// "0".
						string lcMortality = (AsHelper.ToText((AsHelper.ToInteger(lcTblRatingPercent * E100))));

						// Must convert to a date; a null here makes the .Value calls in the rate
						// request throw InvalidOperationException.
						DateTime? lcEffectiveDate = (DateTime?)AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey"));
						string lcPlusRateGroupName = (Convert.ToString("SELDEVEX_PAR_PLUS"));

						//Get MaxPlusPrem rate and save it in SolveForDataCollection.
						using (FendeVan.Engine.Library.Rate.RateRequest lcRateRequest = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).CreateRequest(lcPlusRateGroupName, lcEffectiveDate.Value, lcEffectiveDate.Value))
						{
							lcRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", lcBaseGender);
							lcRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", lcBaseTobacco);
							lcRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", lcBaseLivesType);
							lcRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", lcCOIType);
							lcRateRequest.RateCriteria.SetCriteriaFromMapping("Mortality", lcMortality);
							lcRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", lcBaseIssAge);
							lcMaximumPlusPremiumRate = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).GetRate(lcRateRequest);
						}
						// Caches the rate so calls made after BandCodeFoundKey becomes true can
						// reuse it without a new lookup.
						AsHelper.CollectionSetValue(SolveForDataCollection, "MaximumPlusPremiumRateKey", lcMaximumPlusPremiumRate);
					}
					if (lcFlagBandCodeFound == TrueAsBool)
					{
						// Get MaximumPlusPremiumRate from collection.
						lcMaximumPlusPremiumRate = (Convert.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaximumPlusPremiumRateKey")));
					}

					// The cap is trial amount × 0.001 × rate, rounded with zero decimals: 200000 ×
					// 0.001 × 6.5 gives 1300.
					double lcRPU80 = SPA_Trial_Amount;
					lcTransRPU80BeforeAlloc = (Convert.ToDouble(AsHelper.Round(lcRPU80 * 0.001 * lcMaximumPlusPremiumRate, ZeroAsInt)));

					if (lstrActiveMode == FrequencyMonthly)
					{
						lcTransRPU80BeforeAlloc = (Convert.ToDouble(AsHelper.Round(lcTransRPU80BeforeAlloc * PAR_TEST_RATE, 2)));
					}
					// With trigger 1 the plus payment becomes the cap itself.
					if (lcMaxPlusPaymentTrigger == OneAsInt)
					{
						lcPlusPaymentArrayValue = (lcTransRPU80BeforeAlloc);

					}
					// With trigger 0 the requested amount is cut to the cap, e.g. 2000 requested
					// against a cap of 1300 gives 1300; any other trigger value keeps the
					// requested amount as it is.
					if (lcMaxPlusPaymentTrigger == ZeroAsInt)
					{
						lcPlusPaymentArrayValue = (AsHelper.MinOf(lcPlusPaymentArrayValue, lcTransRPU80BeforeAlloc));

					}
				}
			}

			// Caps the band-change threshold at the smaller of the additional-benefit trigger and
			// the computed maximum plus deposit. For products other than SELDEVEX_PAR the trigger
			// stays 0, so the cap is never above 0.
			double lcUpperBoundOnMaxRatio = AsHelper.MinOf(TotalAddlBenMinFaceTrigger, lcTransRPU80BeforeAlloc);
			// Premium left over after the deposit: premium 5000 and deposit 4200 give 800, which
			// is compared with lcUpperBoundOnMaxRatio below.
			double lcRemainder = parPremium - v_ParDepositSpecifiedAnnually;
			// The trial result: 4200 + 1300 − 5000 = 500 is positive; zero or below means deposit
			// plus plus payment does not exceed the specified premium.
			double lcMinFaceAmountCheckPPFail = v_ParDepositSpecifiedAnnually + lcPlusPaymentArrayValue - parPremium;

			// Every call appends its result to the TrialResultArrayKey history, whatever the
			// outcome; the stored list is extended and written back.
			List<double?> lcTrialResultArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
			lcTrialResultArray = ((List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey"));
			lcTrialResultArray.Add(lcMinFaceAmountCheckPPFail);
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", lcTrialResultArray);

			double lcLastTrialAmountToSaveIfHighBound = (ZeroAsReal);
			double lcLastTrialResultToSaveIfHighBound = (ZeroAsReal);

			// A non-positive result makes this trial a low bound.
			if (lcMinFaceAmountCheckPPFail <= ZeroAsReal)
			{
				double lcLastTrialAmountToSaveIfLowBound = SPA_Trial_Amount;
				double lcLastTrialResultToSaveIfLowBound = lcMinFaceAmountCheckPPFail;
				FlagMakeMaterialChange = TrueAsBool;
				bool lcFlagBandCodeFound = (Convert.ToBoolean(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey")));
				if (lcFlagBandCodeFound == FalseAsBool)
				{
					// Once set, later calls read the cached plus rate instead of looking it up.
					AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", TrueAsBool);
				}
				double lcMaxCovAmt = (Convert.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey")));

				// Reaching the maximum coverage with a non-positive result ends the solve.
				if (SPA_Trial_Amount >= lcMaxCovAmt)
				{
					AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TrueAsBool);
				}
			}

			// A positive result is filed as a high bound only once a band code has been found, so
			// positive results before the first low bound add nothing to the bound arrays.
			if (lcMinFaceAmountCheckPPFail > ZeroAsReal)
			{

				bool lcFlagBandCodeFound = (Convert.ToBoolean(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey")));
				if (lcFlagBandCodeFound == TrueAsBool)
				{
					lcLastTrialAmountToSaveIfHighBound = SPA_Trial_Amount;
					lcLastTrialResultToSaveIfHighBound = lcMinFaceAmountCheckPPFail;
					FlagPaymentModeChanged = TrueAsBool;
				}

				// E.g. trial 1000 with MinCovAmt 1000 and no plus payment sets the exit flag; with
				// a plus payment the remainder must be at least the upper bound, as 1200 against
				// 1000.
				if (SPA_Trial_Amount <= MinCovAmt && (lcPlusPaymentArrayValue == ZeroAsReal || (lcRemainder >= lcUpperBoundOnMaxRatio)))
				{
					AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TrueAsBool);
				}
			}

			// Appends this trial's amount and result to the low-bound arrays and marks it as the
			// latest bound, so the caller can narrow the next trial amount.
			if (FlagMakeMaterialChange == TrueAsBool)
			{
				List<double?> lcLowerBoundTrialAmountArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcLowerBoundTrialAmountArray = ((List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey"));
				lcLowerBoundTrialAmountArray.Add(SPA_Trial_Amount);
				AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", lcLowerBoundTrialAmountArray);

				List<double?> lcLowerBoundTrialResultArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcLowerBoundTrialResultArray = ((List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey"));
				lcLowerBoundTrialResultArray.Add(lcMinFaceAmountCheckPPFail);
				AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", lcLowerBoundTrialResultArray);
				AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", TrueAsBool);
				AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", FalseAsBool);

			}
			// Mirrors the low-bound recording for a positive result, using the values saved in the
			// branch above.
			if (FlagPaymentModeChanged == TrueAsBool)
			{
				List<double?> lcHigherBoundTrialAmountArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcHigherBoundTrialAmountArray = ((List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey"));
				lcHigherBoundTrialAmountArray.Add(lcLastTrialAmountToSaveIfHighBound);
				AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", lcHigherBoundTrialAmountArray);

				List<double?> lcHigherBoundTrialResultArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcHigherBoundTrialResultArray = ((List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey"));
				lcHigherBoundTrialResultArray.Add(lcLastTrialResultToSaveIfHighBound);
				AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", lcHigherBoundTrialResultArray);
				AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", FalseAsBool);
				AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", TrueAsBool);

			}

			// Checked whatever the result's sign, so a trial just filed as a bound can still
			// trigger a band change that then clears the arrays; e.g. remainder 800 under a bound
			// of min(1000, 1300) = 1000 switches band.
			if (SPA_Trial_Amount <= MinCovAmt && (lcPlusPaymentArrayValue > ZeroAsReal && lcRemainder < lcUpperBoundOnMaxRatio))
			{
				double lcSolveBandMaxCovAmt = (Convert.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey")));
				// The band is taken from MaxCovAmtKey, not from the trial amount.
				string lcCurrentBand = Function_WLIllustrationGetBand.Execute(illusCtx, GENDER_4_VALUE, lcSolveBandMaxCovAmt);
				// The band number is raised by one and a "0" is put in front: "03" gives "04",
				// while a band of 9 or more gives three characters such as "010".
				string lcNewSolveBandCode = ("0" + (AsHelper.ToText((AsHelper.ToInteger(lcCurrentBand) + OneAsInt))));
				AsHelper.CollectionSetValue(SolveForDataCollection, "SolveBandCodeKey", lcNewSolveBandCode);

				// Four separate empty lists, so later appends to one bound array never show up in
				// another; the bound history restarts for the new band.
				List<double?> lcEmptyRealArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcEmptyRealArray = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				List<double?> lcEmptyRealArray2 = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcEmptyRealArray2 = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				List<double?> lcEmptyRealArray3 = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcEmptyRealArray3 = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				List<double?> lcEmptyRealArray4 = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				lcEmptyRealArray4 = ((List<double?>)(from x in Enumerable.Repeat(default(double?), AsHelper.ToInt(0)) select x).ToList());
				AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", lcEmptyRealArray);
				AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", lcEmptyRealArray2);
				AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", lcEmptyRealArray3);
				AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", lcEmptyRealArray4);
				// Rejects plus payments for the following calls, which then use a plus payment and
				// cap of 0.
				AsHelper.CollectionSetValue(SolveForDataCollection, "RejectPlusPaymentFlagKey", TrueAsBool);
			}
			// The same dictionary instance passed in, now holding this call's updates.
			return SolveForDataCollection;
		}
	}
}
