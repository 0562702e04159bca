/*
 * Solves for the coverage amount of a whole-life illustration by repeated trials. It first gets
 * the segment and solve-for data, and records whether either life carries the 100.0 rating. For
 * uninsurable lives it also stores a joint mortality factor and joint rating rates. Under the PUA
 * dividend option, unless the product rules turn it off, it may lower the maximum coverage by a
 * dividend allowance. It then runs up to 50 passes of trial amount, premium calculation and trial
 * result, and validates the final amount into the premiums collection.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Helpers = FendeVan.Engine.Library.Helpers;

using FendeVan.Engine.Library;

using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Stateless apart from the shared helper below, so concurrent calls only share that one
	/// instance.
	/// </summary>
	public static class Function_WLIllustrationSolveCoverage
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first initialised, and then
		/// reused by every call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Returns a new dictionary holding only SegmentsDataCollectionKey and
		/// PremiumsDataCollectionKey. The caller's segment and premium dictionaries may be mutated
		/// along the way, and may also be replaced by the collections that the called functions
		/// return. IllustrationEffectiveDate must have a value whenever a rate lookup runs, because
		/// .Value throws InvalidOperationException on null.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string PolicyGUID, DateTime? IllustrationEffectiveDate, string DividendOption, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection)
		{
			// Upper bound on trial passes; if no pass sets the exit flag, the amount from the
			// fiftieth pass is used as it stands.
			var MaximumSolveIterations = 50;
			// Sets the length of the zero-filled death benefit array that is rebuilt on every
			// trial pass.
			var YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			var ConstMaxAmt = 999999999999.0;
			var FirstYearNumber = 1;
			// Used as 1.0 in the enhancement divisor and subtracted from the base rating to form
			// the single-life mortality factor.
			var RateOrFactorForArray = 1.0;
			var RateOrFactorForSingle = 0.0;
			var RateForZero = 0;
			var NoProjectionPeriods = -1;
			var FactorForNegativeCashValue = -1.0;
			var ConstValueChecked = "CHECKED";
			var ConstValueUnChecked = "UNCHECKED";
			var conntrueFlag = true;
			var conFalseFlag = false;
			var ProductFormFilingID = "01";
			var Anchor000 = "00";
			var SolveTypePercentOfBenefits = 1;
			var SolveTypeNone = 0;
			var ApeironLifeCode_Original = "NA";
			var PiValue = 3.141592;
			var IntConstTwo = 2;
			var ConstLife1 = "01";
			var ConstLife2 = "02";
			var UnderwritingGenderMale = "01";
			var UnderwritingGenderFemale = "03";
			var UnderwritingTobaccoEver = "01";
			var UnderwritingTobaccoNever = "12";
			var UnderwritingTobaccoOther_NonTobacco = "99";
			var ConstNameT10 = "T10";
			var ConstNameT10RPB = "T10RPB";
			var ConstNameT15 = "T15";
			var ConstNameT20 = "T20";
			var ConstNameT30 = "T30";
			var PremiumPatternInfiniteLEL = "01";
			var PremiumPatternUntil65 = "02";
			var PremiumPatternUntil90 = "03";
			var LivesTypeSingle = "01";
			var IllustrationDefaultPremiumDetail = "03";
			var IllustrationDefaultComboCOI = "02";
			var IllustrationDefaultShowNet = "04";
			var ConstMonthsInAPremiumTerm = "00";
			var ConstMaximumBaseIssueAge = 100;
			var ConstMaximumRiderIssueAge = 85;
			var ConstMaximumWaiverIssueAge = 70;
			var ConstAGEat_65 = 70;
			var ConstMaximunDurationCoveredBaseBenefit = 20;
			var ConstMaximunDurationCoveredRiderBenefit = 55;
			var ConstMaximunDurationCoveredWaiverBenefit = 10;
			var ConstMaximumRiskDurationTerm65WP = 60;
			var ConstMaximumRiskDurationTerm90WP = 60;
			var ConstMaximumShadowERAge = 70;
			var ConstMaximumAPTS = 70;
			var ConstMaximumTermRiskDuration = 25;
			var ConstTwiceROPFactorTerm = 17;
			var ConstBackdatingToleranceTerm = 18;
			var ConstLastEndowmentDuration = 16;
			var ConstnegativeCAMDifferenceLimit = 9;
			var ConstNegativeCAMDifference = 1.035;
			var ConstMaximumLoopBounceInAnyLoop = 8;
			var ConstDifferenceInLoopbox = 0.09;
			var cDebugForceBreak = "37";
			var cDebugInitialOrLoop = "01";
			var cDebugSolveAttempt = "35";
			var cDebugCompletionCode = "20";
			var cDebugMinimumCoverageAmount = "07";
			var cLapseMonthNormal = "00";
			var cLapseMonthLate = "01";
			var cLapseMonthInitial = "02";
			var cExitProcessBreakModal = "00";
			var cExitProcessBreakModalDetail = "01";
			var cExitProcessBreakAnnual = "02";
			var cExitProcessBreakAnnualDetail = "00";
			var cExitProcessBreakSummary = "04";
			var cLogMessageNumber = "71";
			var cLogMessageConstant = "34";
			var cTestLevelNone = "01";
			var cTestLevelModalSummary = "02";
			var cTestLevelModalDetail = "03";
			var cTestLevelAnnualSummary = "04";
			var cTestLevelAnnualDetail = "04";
			var cDebugProfileCode = "22";
			var cDebugSumAmount34 = "34";
			var cDebugSumAmount75 = "75";
			var cDebugSumAmount76 = "76";
			var cDebugSumAmount77 = "77";
			var cDebugSumAmount78 = "78";
			var cParSurIllusRegLatestInvestmentReturn = "08";
			var cInvestmentReturn20123 = "80";
			var cLogMessageNumberJointRating = "71";
			var cScaleDebtValueElement = "SLF_SSPPL_BASE_LIMPAY10";
			var cScaleRoundupOverpaidDividend = "SLF_SSPPL_BASE_LIMPAY15";
			var tDBDefinitionOption_cap = "SLF_SSPPL_BASE_LIMPAY20";
			var cScaleRoundupCoverageAmountForDividendCalc = "SLF_SSPPL_BASE_YRT100";
			var ProductTypeAnchor = "ANCHOR";
			// A rating exactly equal to this value, on either life, marks the case as uninsurable.
			var StandardAgeMinus1 = 100.0;
			var cBaseSPIbit_Yes = "01";
			var cBaseSPIbit_No = "02";
			var SolvedSegmentCode = "03";
			var WL_APTSBit_Yes = "01";
			var WL_APTSBit_No = "02";
			var DividendOption_PUA = "1618";
			var iIncomingDataCollection = new Dictionary<string, object>();
			// Seeds the request that GetSolveForData reads; the dictionary is replaced by that
			// call's result two lines below.
			AsHelper.CollectionSetValue(iIncomingDataCollection, "IllustrationEffectiveDateKey", IllustrationEffectiveDate);
			var SolveType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey"));
			AsHelper.CollectionSetValue(iIncomingDataCollection, "SolveTypeKey", SolveType);
			// Returns both the updated segments and the solve-for data, and both locals are
			// swapped for them before any later use.
			var iSegmentAndSolveDataCollection = Function_WLIllustrationGetSolveForData.Execute(illusCtx, PolicyGUID, iIncomingDataCollection, SegmentsDataCollection);
			SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(iSegmentAndSolveDataCollection, "SegmentsDataCollectionKey");
			iIncomingDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(iSegmentAndSolveDataCollection, "SolveForDataCollectionKey");
			var SolveLivesDataCollection = new Dictionary<string, object>();
			// The empty list built here is discarded at once; the value actually used is whatever
			// PremiumsDataCollection holds under Age_ArrayKey. The direct cast throws if that
			// object is not a List<int?>, and a null entry passes through as null. The same
			// pattern repeats for the gender, tobacco and rating arrays.
			var LifeAge_Array = new List<int?>(AsHelper.ToInt(0));
			LifeAge_Array.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
			LifeAge_Array = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Age_ArrayKey");
			var LifeGender_Array = new List<string>(AsHelper.ToInt(0));
			LifeGender_Array.AddRange(Enumerable.Repeat((String)default(String), AsHelper.ToInt(0)));
			LifeGender_Array = (List<String>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Gender_ArrayKey");
			var LifeTobapremium_Array = new List<string>(AsHelper.ToInt(0));
			LifeTobapremium_Array.AddRange(Enumerable.Repeat((String)default(String), AsHelper.ToInt(0)));
			LifeTobapremium_Array = (List<String>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TobaccoPremium_ArrayKey");
			var LifeMortRating_Array = new List<double?>(AsHelper.ToInt(0));
			LifeMortRating_Array.AddRange(Enumerable.Repeat((Double?)0.0, AsHelper.ToInt(0)));
			LifeMortRating_Array = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
			var BaseLivesType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
			// Index 0 is the base life's rating; the joint rating stays 0 unless the case has more
			// than one life.
			var baseTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(LifeMortRating_Array, 0));
			var jointTableRating = AsHelper.ToDouble(0);
			if (BaseLivesType != LivesTypeSingle)
			{
				jointTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(LifeMortRating_Array, 1));
			}
			var ParBaseShortName = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
			// Product rules for the base short name; COITypeFromMap and
			// ApplyMaximumEnhancementRatioFromMap are read from this result later.
			var iParShortNameData = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, ParBaseShortName);
			var FlagLifeUninsurable = conFalseFlag;
			// Floating-point equality against 100.0, so only an exact stored rating triggers this
			// branch. For example, a base rating of 1.5 with a single life leaves the flag false
			// and skips all the joint-factor work.
			if (baseTableRating == StandardAgeMinus1 || jointTableRating == StandardAgeMinus1)
			{
				FlagLifeUninsurable = conntrueFlag;
				var Life1_Age = 0;
				var Life1_Gender = string.Empty;
				var Life1_TobaccoPremiumBasis = string.Empty;
				var Life2_Age = 0;
				var Life2_Gender = string.Empty;
				var Life2_TobaccoPremiumBasis = string.Empty;
				// The two branches are complementary. A single life fills life 2 with age 0, codes
				// "00" and rating 0, while a joint case reads index 1 of each array, which must
				// then exist.
				if (BaseLivesType == LivesTypeSingle)
				{
					Life1_Age = AsHelper.ToInt(AsHelper.ItemAtIndex(LifeAge_Array, 0));
					Life1_Gender = Convert.ToString(AsHelper.ItemAtIndex(LifeGender_Array, 0));
					Life1_TobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(LifeTobapremium_Array, 0));
					baseTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(LifeMortRating_Array, 0));
					Life2_Age = AsHelper.ToInt(0);
					Life2_Gender = "00";
					Life2_TobaccoPremiumBasis = "00";
					jointTableRating = AsHelper.ToDouble(0);
				}
				if (BaseLivesType != LivesTypeSingle)
				{
					Life1_Age = AsHelper.ToInt(AsHelper.ItemAtIndex(LifeAge_Array, 0));
					Life1_Gender = Convert.ToString(AsHelper.ItemAtIndex(LifeGender_Array, 0));
					Life1_TobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(LifeTobapremium_Array, 0));
					baseTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(LifeMortRating_Array, 0));
					Life2_Age = AsHelper.ToInt(AsHelper.ItemAtIndex(LifeAge_Array, 1));
					Life2_Gender = Convert.ToString(AsHelper.ItemAtIndex(LifeGender_Array, 1));
					Life2_TobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(LifeTobapremium_Array, 1));
					jointTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(LifeMortRating_Array, 1));
				}
				var BaseEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
				// Computes the joint mortality factor from both lives' details, the two ratings
				// and the effective issue age; the result is stored unchanged as
				// JointMortFactorKey.
				var JointRatingFactor = Function_WLIllustrationMinicalcJointMortFactor.Execute(
					illusCtx,
					IllustrationEffectiveDate, 
					Life1_Age, 
					Life2_Age, 
					Life1_Gender, 
					Life2_Gender, 
					Life1_TobaccoPremiumBasis, 
					Life2_TobaccoPremiumBasis, 
					BaseLivesType, 
					ParBaseShortName, 
					baseTableRating, 
					jointTableRating, 
					BaseEffIssueAge);
				var JointMortFactor = JointRatingFactor;
				var Segment = "SLF_PAR_JOINT_RATING";
				// The values of these two local constants are passed as the Gender and Tobacco
				// criteria of the joint rating lookup below.
				var iGender = cLapseMonthLate;
				var iTobacco = cExitProcessBreakAnnual;
				var iCOIType = Convert.ToString(AsHelper.ItemAtIndex(iParShortNameData, "COITypeFromMap"));

				var JointRatingFactorArray = new List<double?>(AsHelper.ToInt(0));
				JointRatingFactorArray.AddRange(Enumerable.Repeat((Double?)0.0, AsHelper.ToInt(0)));

				// The request is disposed when the block ends, after the rate array has been read.
				// Both date arguments are the illustration effective date.
				using (var jointRatingRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(Segment, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
				{
					jointRatingRequest.RateCriteria.SetCriteriaFromMapping("Gender", iGender);
					jointRatingRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", iTobacco);
					jointRatingRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType);
					jointRatingRequest.RateCriteria.SetCriteriaFromMapping("COIType", iCOIType);
					jointRatingRequest.RateCriteria.SetCriteriaFromMapping("Age", BaseEffIssueAge);
					// Reads an array of joint rating rates for the criteria above, passing
					// FirstYearNumber and 16 as the range arguments.
					JointRatingFactorArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(jointRatingRequest, FirstYearNumber, 16);
				}
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life1_AgeKey", Life1_Age);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life1_GenderKey", Life1_Gender);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life1_TobaccoPremiumBasisKey", Life1_TobaccoPremiumBasis);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life1_MortalityRatingKey", baseTableRating);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life2_AgeKey", Life2_Age);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life2_GenderKey", Life2_Gender);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life2_TobaccoPremiumBasisKey", Life2_TobaccoPremiumBasis);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "Life2_MortalityRatingKey", jointTableRating);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "JointRatingFactorArrayKey", JointRatingFactorArray);
				AsHelper.CollectionSetValue(SolveLivesDataCollection, "JointMortFactorKey", JointMortFactor);
			}
			// The uninsurable flag is always written, but the life details, joint factor and rate
			// array are present only when the flag is true. Readers of SolveLivesDataCollection
			// must check the flag before using them.
			AsHelper.CollectionSetValue(SolveLivesDataCollection, "FlagLifeUninsurableKey", FlagLifeUninsurable);
			AsHelper.CollectionSetValue(iIncomingDataCollection, "LivesDataCollectionKey", SolveLivesDataCollection);
			// Written again because the dictionary seeded earlier was replaced by the one
			// GetSolveForData returned.
			AsHelper.CollectionSetValue(iIncomingDataCollection, "IllustrationEffectiveDateKey", IllustrationEffectiveDate);
			// The maximum coverage is adjusted only for this dividend option, and only when the
			// product rules say the maximum enhancement ratio is not applied.
			if (DividendOption == DividendOption_PUA)
			{
				var ApplyMaximumEnhancementRatioFromMap = AsHelper.ToBool(AsHelper.ItemAtIndex(iParShortNameData, "ApplyMaximumEnhancementRatioFromMap"));
				if ((ApplyMaximumEnhancementRatioFromMap == conFalseFlag))
				{
					var Life1_Gender = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
					var Life1_TobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
					var BaseLivesType1 = BaseLivesType;
					var BaseCOIType = Convert.ToString(AsHelper.ItemAtIndex(iParShortNameData, "COITypeFromMap"));
					var BaseEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
					// A single life uses the base rating minus 1.0, so a rating of 1.5 gives 0.5.
					// A joint case uses JointRatingPercentKey instead.
					var fMortalityFactor = baseTableRating - RateOrFactorForArray;
					if ((BaseLivesType1 != LivesTypeSingle))
					{
						fMortalityFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
					}
					// Scales the factor by 100 and passes it to ToInteger and then ToText to build
					// the Mortality criterion; a factor of 0.5 gives 50.0 before conversion.
					var iMortalityisStorageCode = AsHelper.ToText(AsHelper.ToInteger(fMortalityFactor * 100.00));
					var Segment = "SLF_PAR_MEA";
					var EnhancementRatioXThou = 0.0;
					// Looks up the enhancement ratio per thousand for the base life's gender,
					// tobacco, lives type, COI type, mortality code and issue age.
					using (var enhancementRatioRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(Segment, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
					{
						enhancementRatioRequest.RateCriteria.SetCriteriaFromMapping("Gender", Life1_Gender);
						enhancementRatioRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", Life1_TobaccoPremiumBasis);
						enhancementRatioRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType1);
						enhancementRatioRequest.RateCriteria.SetCriteriaFromMapping("COIType", BaseCOIType);
						enhancementRatioRequest.RateCriteria.SetCriteriaFromMapping("Mortality", iMortalityisStorageCode);
						enhancementRatioRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", BaseEffIssueAge);
						EnhancementRatioXThou = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(enhancementRatioRequest);
					}
					var MaxAmountVar = AsHelper.ToDouble(AsHelper.ItemAtIndex(iIncomingDataCollection, "MaxCovAmtKey"));
					// Splits the maximum into base plus enhancement. With a maximum of 1,000,000
					// and a ratio of 250, the divisor is 1 + 0.25 = 1.25, the base is 800,000 and
					// the proposed dividend is 200,000. The MinOf keeps base plus dividend from
					// exceeding the maximum after rounding.
					var sCalculatedTotalBase = AsHelper.ToDouble(AsHelper.Round(MaxAmountVar / (RateOrFactorForArray + 0.001 * EnhancementRatioXThou), 0));
					var sProposedDiv = AsHelper.ToDouble(AsHelper.Round(sCalculatedTotalBase * 0.001 * EnhancementRatioXThou, 0));
					sProposedDiv = AsHelper.MinOf(sProposedDiv, MaxAmountVar - sCalculatedTotalBase);
					// The product short name picks per-product constants. Of these, only
					// MaximumDividendAmountNSPGIB is read below, and for any product other than
					// the two named it stays 0.
					var ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
					var SegmentBaseCashValue = string.Empty;
					var SegmentBaseMortalityRate = string.Empty;
					var CompanyCodeSSPPL = string.Empty;
					var SegmentBaseAccumulatedNCPI = string.Empty;
					var SegmentBlendedAccumulatedNCPI = string.Empty;
					var SegmentBaseNetPremiumReserve = string.Empty;
					var SegmentBaseJointRating = string.Empty;
					var SegmentBaseSingleRating = string.Empty;
					var SegmentBaseRatePowerUnit = string.Empty;
					var GIBBarRateSSPPLPAR = 0.0;
					var CompanyCodeNumberSSPPL = 0;
					var SegmentBaseRatePowerUnitNSP = string.Empty;
					var SegmentBaseRatePowerUnitReductionFactor = string.Empty;
					var ADBBarRateParHigh = 0.0;
					var ADBBarRateParLow = 0.0;
					var MaximumDividendAmountGIB = 0.0;
					var MaximumDividendAmountADB = 0.0;
					var MaximumDividendAmountNSPGIB = 0.0;
					var MaximumDividendAmountNSPADB = 0.0;
					var PARNsInititalPaymentPercent = 0.0;
					if ((ProductShortName == "SLF_SSPPL"))
					{
						SegmentBaseCashValue = "SLF_SSPPL_CV";
						SegmentBaseMortalityRate = "SLF_SSPPL_MORT_RATE";
						CompanyCodeSSPPL = "SSPPL";
						SegmentBaseAccumulatedNCPI = "SLF_SSPPL_NCPI_RATE";
						SegmentBlendedAccumulatedNCPI = "SLF_WL_NCPI_BLENDED";
						SegmentBaseNetPremiumReserve = "SLF_SSPPL_NPR_RATE";
						SegmentBaseJointRating = "SLF_SSPPL_JOINT_RATING";
						SegmentBaseSingleRating = "SLF_SSPPL_SINGLE_RATING";
						SegmentBaseRatePowerUnit = "SLF_SSPPL_RPU";
						GIBBarRateSSPPLPAR = 0.065;
						CompanyCodeNumberSSPPL = 4;
					}
					if ((ProductShortName == "SLF_PAR"))
					{
						SegmentBaseCashValue = "SLF_PAR_GCSV";
						SegmentBaseMortalityRate = "SLF_PAR_MORT";
						CompanyCodeSSPPL = "SPAR";
						SegmentBaseAccumulatedNCPI = "SLF_PAR_NCPI";
						SegmentBlendedAccumulatedNCPI = "SLF_WL_NCPI_BLENDED";
						SegmentBaseNetPremiumReserve = "SLF_SSPPL_NPR_RATE";
						SegmentBaseJointRating = "SLF_PAR_JOINT_RATING";
						SegmentBaseSingleRating = "SLF_PAR_SINGLE_RATING";
						SegmentBaseRatePowerUnitNSP = "SLF_PAR_RPU_NSP";
						SegmentBaseRatePowerUnitReductionFactor = "SLF_PAR_RPU_RF";
						ADBBarRateParHigh = 0.035;
						ADBBarRateParLow = 0.0225;
						GIBBarRateSSPPLPAR = 0.025;
						MaximumDividendAmountGIB = 250.0;
						MaximumDividendAmountADB = 250.0;
						MaximumDividendAmountNSPGIB = 1000.0;
						MaximumDividendAmountNSPADB = 1000.0;
						CompanyCodeNumberSSPPL = 0;
						PARNsInititalPaymentPercent = 0.10;
					}
					// For SLF_PAR, a proposed dividend above 1000 lowers the maximum by 1000, but
					// never below MinCovAmtKey. For other products the threshold and the deduction
					// are both 0, so any positive dividend only raises the maximum to the minimum
					// when it is lower.
					if ((sProposedDiv > MaximumDividendAmountNSPGIB))
					{
						var MinAmountVar = AsHelper.ToDouble(AsHelper.ItemAtIndex(iIncomingDataCollection, "MinCovAmtKey"));
						MaxAmountVar = AsHelper.MaxOf(MinAmountVar, MaxAmountVar - MaximumDividendAmountNSPGIB);
						AsHelper.CollectionSetValue(iIncomingDataCollection, "MaxCovAmtKey", MaxAmountVar);
					}
				}
			}

			int p = default(int);
			// Each pass proposes a trial amount, recalculates premiums with it and evaluates the
			// result. The collections returned by one pass feed the next.
			for (p = 0; (p < MaximumSolveIterations); p++)
			{
				// The pass index is passed to both GetTrialAmount and GetTrialResult.
				var loopCounter = p;
				var eventCounter = loopCounter;
				// The array is rebuilt zero-filled with YearsToIllustrate entries on every pass,
				// so each premium calculation starts from fresh death benefit totals.
				var tABL = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
				tABL.AddRange(Enumerable.Repeat((Double?)0.0, AsHelper.ToInt(YearsToIllustrate)));
				AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalDeathBenefitArrayKey", tABL);
				iSegmentAndSolveDataCollection = Function_WLIllustrationGetTrialAmount.Execute(illusCtx, SegmentsDataCollection, PremiumsDataCollection, loopCounter, iIncomingDataCollection, DividendOption);
				SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(iSegmentAndSolveDataCollection, "SegmentsDataCollectionKey");
				iIncomingDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(iSegmentAndSolveDataCollection, "SolveForDataCollectionKey");
				// The ADB and GIB adjustment flags from the trial amount step are copied into the
				// premiums collection so the premium calculation can read them.
				var ADBSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(iSegmentAndSolveDataCollection, "ADBSegmentAmountAdjustedKey"));
				var GIBSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(iSegmentAndSolveDataCollection, "GIBSegmentAmountAdjustedKey"));
				AsHelper.CollectionSetValue(PremiumsDataCollection, "ADBSegmentAmountAdjustedKey", ADBSegmentAmountAdjusted);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "GIBSegmentAmountAdjustedKey", GIBSegmentAmountAdjusted);
				// The returned collection replaces the current one, so the next trial and the
				// final validation see this pass's premiums.
				PremiumsDataCollection = Function_WLIllustrationCalcPremiums.Execute(illusCtx,
					PolicyGUID,
					IllustrationEffectiveDate,
					SegmentsDataCollection, 
					RolesDataCollection, 
					PremiumsDataCollection);
				// GetTrialResult returns the solve-for data, which holds the trial amount and the
				// exit flag tested just below.
				iIncomingDataCollection = Function_WLIllustrationGetTrialResult.Execute(illusCtx, PremiumsDataCollection, loopCounter, iIncomingDataCollection);
				var ExitSolveForLoopFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(iIncomingDataCollection, "ExitSolveForLoopKey"));
				if ((ExitSolveForLoopFlag == conntrueFlag))
				{
					break;
				}
			}
			// Uses the last TrialAmountKey, whether the loop exited on the flag or ran all fifty
			// passes. It is written as both the solved and the total coverage amount before
			// validation.
			var SolvedAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(iIncomingDataCollection, "TrialAmountKey"));
			AsHelper.CollectionSetValue(PremiumsDataCollection, "SolvedCoverageAmountKey", SolvedAmount);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCoverageAmountKey", SolvedAmount);
			// Validation receives the solve-for data and segments, and returns the premiums
			// collection that is placed in the output.
			PremiumsDataCollection = Function_WLIllustrationValidateSolve.Execute(illusCtx, iIncomingDataCollection, SegmentsDataCollection, PremiumsDataCollection);
			var oDataCollection = new Dictionary<string, object>();
			AsHelper.CollectionSetValue(oDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
			AsHelper.CollectionSetValue(oDataCollection, "PremiumsDataCollectionKey", PremiumsDataCollection);
			return oDataCollection;
		}
	}
}
