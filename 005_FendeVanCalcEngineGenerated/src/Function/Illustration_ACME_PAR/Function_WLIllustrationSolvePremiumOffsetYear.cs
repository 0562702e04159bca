/*
 * Solves for a premium-offset year by running up to 50 trial passes of the dividend projection. It
 * first builds a solve-for dictionary from GetSolveForData. It then copies the illustrated years,
 * distribution type, offset method, requested offset year and a capped enhancement amount into
 * that dictionary. Each trial resets three dividend values, sets up the trial, recomputes plus
 * premium, and walks every illustrated year computing PUA dividends, total dividends, an optional
 * maximum withdrawal and that year's dividend-option calculation. GetTrialPremiumOffsetResult then
 * updates both dictionaries and can set ExitSolveForLoopKey to stop the trials. The dividends
 * dictionary from the last trial run is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine.Generated;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR {
    /// <summary>
    /// Function_WLIllustrationSolvePremiumOffsetYear
    /// </summary>
    public static class Function_WLIllustrationSolvePremiumOffsetYear {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call. All conversions, minimums and dictionary reads and writes in Execute go through
        /// it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    
        // Execute function
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> DividendsInputDataCollection, Dictionary<String, Object> DividendsDataCollection, Dictionary<String, Object> PremiumsDataCollection, string IllustrationBasisGUID)
        {
            // local declarations
            double ERROR_MAX_VALUE = default(double);
            // Each local below starts at its type default. The fixed ones are assigned at the
            // start of the try block, before the body reads any of them.
            int ZeroIndex = default(int);
            double Minuend = default(double);
            double ValueIsNegativeTest = default(double);
            int ValueIsZeroTest = default(int);
            int OneIndex = default(int);
            double NegativeOne = default(double);
            string RadioButtonCheckedValue = default(string);
            string RadioButtonUncheckedValue = default(string);
            bool TrueValue = default(bool);
            bool FalseValue = default(bool);
            string UpdateRatesYear01Result = default(string);
            string DisplayCurrencyTypeValue = default(string);
            int ZeroYear = default(int);
            int FirstPolicyYear = default(int);
            string BlankStringValue = default(string);
            double LookupIndex = default(double);
            int SecondIndex = default(int);
            string MaleProductCode = default(string);
            string FemaleProductCode = default(string);
            string UnisexProductCode = default(string);
            string SmokerProductCode = default(string);
            string NonSmokerProductCode = default(string);
            string PlanSingleUlim = default(string);
            string PlanSingleImpairUlim = default(string);
            string PlanJuvenileUlim = default(string);
            string PlanSingleVul = default(string);
            string PlanSingleImpairVul = default(string);
            string PlanJointFirstVul = default(string);
            string PlanJointSecondVul = default(string);
            string PlanSingleImpairedVulTable = default(string);
            string PlanJointClassVul = default(string);
            string PlanJuvenileVul = default(string);
            string PlanJuvenileEvul = default(string);
            string RiderAccountValueRiderLTC = default(string);
            string RiderAccidentalDeathBenefit = default(string);
            string RiderEmbeddedTermInsurance = default(string);
            string RiderTermInsurance = default(string);
            int MortalityTableIndex100 = default(int);
            int MortalityTableIndex85 = default(int);
            int MortalityTableIndex70 = default(int);
            int MortalityTableIndex70S = default(int);
            int MortalityTableIndex20 = default(int);
            int MortalityTableIndex0 = default(int);
            int MortalityTableIndex55 = default(int);
            int MortalityTableIndex10 = default(int);
            int MortalityTableIndex60 = default(int);
            int MortalityTableIndex60S = default(int);
            int MortalityTableIndex70JC = default(int);
            int MortalityTableIndex70JCS = default(int);
            int MortalityTableIndex25 = default(int);
            int MortalityTableIndex17 = default(int);
            int MortalityTableIndex18 = default(int);
            int MortalityTableIndex16 = default(int);
            double MortalityTableMaleNonSmokerIndex = default(double);
            int MortalityTableFemaleNonSmokerIndex = default(int);
            double MortalityTableJuvenileNoEulmt = default(double);
            string CurrentValuationYear37 = default(string);
            string CurrentValuationYear01 = default(string);
            string CurrentValuationYear35 = default(string);
            string CurrentValuationYear20 = default(string);
            string CurrentValuationYear07 = default(string);
            string CurrentValuationYear00 = default(string);
            string CurrentValuationMale01 = default(string);
            string CurrentValuationFemale02 = default(string);
            string CurrentValuationUnisex00 = default(string);
            string CurrentValuationSmoker01 = default(string);
            string CurrentValuationNonSmoker02 = default(string);
            string CurrentValuationClassSmokerNone00 = default(string);
            string CurrentValuationClassSmokerDefault04 = default(string);
            string CurrentValuationModel71 = default(string);
            string CurrentValuationModel34 = default(string);
            string InterestTypeUniversal01 = default(string);
            string InterestTypeVariable02 = default(string);
            string InterestTypeCurrent03 = default(string);
            string PlanTypeImpairedVariable04 = default(string);
            string PlanTypeTerm04 = default(string);
            string PlanTypeAdditionalInsurance22 = default(string);
            string PlanTypeImpairedCurrentAssumption34 = default(string);
            string ProductGenderJointFirstLife75 = default(string);
            string ProductGenderJointSecondLife76 = default(string);
            string ProductGenderJointCompositeLife77 = default(string);
            string ProductGenderImpairedClassFemale78 = default(string);
            string ProductGenderJuvenile08 = default(string);
            string ProductGenderImpairedClassMale80 = default(string);
            string ProductParticipationElect71 = default(string);
            double CompanyRatePercentDividend = default(double);
            string StatutoryAnnualValuationLiability01 = default(string);
            string StatutoryAnnualValuationLiability02 = default(string);
            string StatutoryAnnualValuationLiability03 = default(string);
            string SchemaSourceProductAttribute01 = default(string);
            string SchemaSourceProductAttribute02 = default(string);
            string SchemaSourceProductAttribute03 = default(string);
            string SchemaSourceProductAttribute04 = default(string);
            string SchemaSourceProductAttribute05 = default(string);
            string GenderJoint52 = default(string);
            string GenderPrimary53 = default(string);
            string RatingClassWomenTable520 = default(string);
            string RatingClassWomenNonSmoker530 = default(string);
            string DividendOptionPUA161 = default(string);
            string DividendOptionEnhanceDeathBenefit162 = default(string);
            string DividendOptionDeposit163 = default(string);
            string DividendOptionPremiumReduction164 = default(string);
            string DividendOptionCombination1618 = default(string);
            string DistributionTypeCashAccrual06 = default(string);
            string DistributionTypeCashToNewLife07 = default(string);
            string DistributionTypeUPAToIllustrated08 = default(string);
            string DistributionTypeUPAToNewLife09 = default(string);
            // The locals from here on hold the solve state: the trial limit, the number of years,
            // the per-year option codes, the solve-for dictionaries and the loop counters.
            int MAX_NUMBER_TRIAL_ATTEMPTS = default(int);
            int PERIOD_COUNT = default(int);
            List<string> DividendOptionArray = default(List<string>);
            string DistributionType = default(string);
            Dictionary<String, Object> SolveForDataCollection = default(Dictionary<String, Object>);
            string SolveTypeKey = default(string);
            string SolveType = default(string);
            Dictionary<String, Object> SolveTypeCollection = default(Dictionary<String, Object>);
            Dictionary<String, Object> SolveForDataResult = default(Dictionary<String, Object>);
            string PremiumOffsetMethod = default(string);
            int RequestedYearOfOffset = default(int);
            double RequestedEnhancementAmount = default(double);
            double EnhancementAmountInput = default(double);
            int TrialYearIterator = default(int);
            int YearPeriodIndex = default(int);
            int YearPeriodIterator = default(int);
            string DividendOption = default(string);
            bool ExitSolveForLoop = default(bool);
            // try, finally will run in any event.
            try {
                // start of main execution logic
        		// Declarations
        		ERROR_MAX_VALUE = AsHelper.ToDouble(999999999999L);
        		ZeroIndex = AsHelper.ToInt(1);
        		Minuend = AsHelper.ToDouble(1);
        		ValueIsNegativeTest = AsHelper.ToDouble(0);
        		ValueIsZeroTest = AsHelper.ToInt(0);
        		OneIndex = AsHelper.ToInt(-1);
        		NegativeOne = AsHelper.ToDouble(-1);
        		RadioButtonCheckedValue = Convert.ToString("CHECKED");
        		RadioButtonUncheckedValue = Convert.ToString("UNCHECKED");
        		TrueValue = AsHelper.ToBool(true);
        		FalseValue = AsHelper.ToBool(false);
        		UpdateRatesYear01Result = Convert.ToString("01");
        		DisplayCurrencyTypeValue = Convert.ToString("00");
        		ZeroYear = AsHelper.ToInt(1);
        		FirstPolicyYear = AsHelper.ToInt(0);
        		BlankStringValue = Convert.ToString("NA");
        		LookupIndex = AsHelper.ToDouble(3.141592);
        		SecondIndex = AsHelper.ToInt(2);
        		MaleProductCode = Convert.ToString("01");
        		FemaleProductCode = Convert.ToString("02");
        		UnisexProductCode = Convert.ToString("01");
        		SmokerProductCode = Convert.ToString("03");
        		NonSmokerProductCode = Convert.ToString("01");
        		PlanSingleUlim = Convert.ToString("12");
        		PlanSingleImpairUlim = Convert.ToString("99");
        		PlanJuvenileUlim = Convert.ToString("T10");
        		PlanSingleVul = Convert.ToString("T10RPB");
        		PlanSingleImpairVul = Convert.ToString("T15");
        		PlanJointFirstVul = Convert.ToString("T20");
        		PlanJointSecondVul = Convert.ToString("T30");
        		PlanSingleImpairedVulTable = Convert.ToString("01");
        		PlanJointClassVul = Convert.ToString("02");
        		PlanJuvenileVul = Convert.ToString("03");
        		PlanJuvenileEvul = Convert.ToString("01");
        		RiderAccountValueRiderLTC = Convert.ToString("03");
        		RiderAccidentalDeathBenefit = Convert.ToString("02");
        		RiderEmbeddedTermInsurance = Convert.ToString("04");
        		RiderTermInsurance = Convert.ToString("00");
        		MortalityTableIndex100 = AsHelper.ToInt(100);
        		MortalityTableIndex85 = AsHelper.ToInt(85);
        		MortalityTableIndex70 = AsHelper.ToInt(70);
        		MortalityTableIndex70S = AsHelper.ToInt(70);
        		MortalityTableIndex20 = AsHelper.ToInt(20);
        		MortalityTableIndex0 = AsHelper.ToInt(55);
        		MortalityTableIndex55 = AsHelper.ToInt(10);
        		MortalityTableIndex10 = AsHelper.ToInt(60);
        		MortalityTableIndex60 = AsHelper.ToInt(60);
        		MortalityTableIndex60S = AsHelper.ToInt(70);
        		MortalityTableIndex70JC = AsHelper.ToInt(70);
        		MortalityTableIndex70JCS = AsHelper.ToInt(25);
        		MortalityTableIndex25 = AsHelper.ToInt(17);
        		MortalityTableIndex17 = AsHelper.ToInt(18);
        		MortalityTableIndex18 = AsHelper.ToInt(16);
        		MortalityTableIndex16 = AsHelper.ToInt(0);
        		MortalityTableMaleNonSmokerIndex = AsHelper.ToDouble(1.035);
        		MortalityTableFemaleNonSmokerIndex = AsHelper.ToInt(8);
        		MortalityTableJuvenileNoEulmt = AsHelper.ToDouble(0.09);
        		CurrentValuationYear37 = Convert.ToString("37");
        		CurrentValuationYear01 = Convert.ToString("01");
        		CurrentValuationYear35 = Convert.ToString("35");
        		CurrentValuationYear20 = Convert.ToString("20");
        		CurrentValuationYear07 = Convert.ToString("07");
        		CurrentValuationYear00 = Convert.ToString("00");
        		CurrentValuationMale01 = Convert.ToString("01");
        		CurrentValuationFemale02 = Convert.ToString("02");
        		CurrentValuationUnisex00 = Convert.ToString("00");
        		CurrentValuationSmoker01 = Convert.ToString("01");
        		CurrentValuationNonSmoker02 = Convert.ToString("02");
        		CurrentValuationClassSmokerNone00 = Convert.ToString("00");
        		CurrentValuationClassSmokerDefault04 = Convert.ToString("04");
        		CurrentValuationModel71 = Convert.ToString("71");
        		CurrentValuationModel34 = Convert.ToString("34");
        		InterestTypeUniversal01 = Convert.ToString("01");
        		InterestTypeVariable02 = Convert.ToString("02");
        		InterestTypeCurrent03 = Convert.ToString("03");
        		PlanTypeImpairedVariable04 = Convert.ToString("04");
        		PlanTypeTerm04 = Convert.ToString("04");
        		PlanTypeAdditionalInsurance22 = Convert.ToString("22");
        		PlanTypeImpairedCurrentAssumption34 = Convert.ToString("34");
        		ProductGenderJointFirstLife75 = Convert.ToString("75");
        		ProductGenderJointSecondLife76 = Convert.ToString("76");
        		ProductGenderJointCompositeLife77 = Convert.ToString("77");
        		ProductGenderImpairedClassFemale78 = Convert.ToString("78");
        		ProductGenderJuvenile08 = Convert.ToString("08");
        		ProductGenderImpairedClassMale80 = Convert.ToString("80");
        		ProductParticipationElect71 = Convert.ToString("71");
        		CompanyRatePercentDividend = AsHelper.ToDouble(100);
        		StatutoryAnnualValuationLiability01 = Convert.ToString("01");
        		StatutoryAnnualValuationLiability02 = Convert.ToString("02");
        		StatutoryAnnualValuationLiability03 = Convert.ToString("03");
        		SchemaSourceProductAttribute01 = Convert.ToString("01");
        		SchemaSourceProductAttribute02 = Convert.ToString("02");
        		SchemaSourceProductAttribute03 = Convert.ToString("03");
        		SchemaSourceProductAttribute04 = Convert.ToString("04");
        		SchemaSourceProductAttribute05 = Convert.ToString("05");
        		GenderJoint52 = Convert.ToString("52");
        		GenderPrimary53 = Convert.ToString("53");
        		RatingClassWomenTable520 = Convert.ToString("520");
        		RatingClassWomenNonSmoker530 = Convert.ToString("530");
        		DividendOptionPUA161 = Convert.ToString("161");
        		DividendOptionEnhanceDeathBenefit162 = Convert.ToString("162");
        		DividendOptionDeposit163 = Convert.ToString("163");
        		DividendOptionPremiumReduction164 = Convert.ToString("164");
        		DividendOptionCombination1618 = Convert.ToString("1618");
        		DistributionTypeCashAccrual06 = Convert.ToString("06");
        		DistributionTypeCashToNewLife07 = Convert.ToString("07");
        		DistributionTypeUPAToIllustrated08 = Convert.ToString("08");
        		DistributionTypeUPAToNewLife09 = Convert.ToString("09");
        		// Caps the outer loop at 50 trials. If ExitSolveForLoopKey never becomes true, the
        		// function returns the dividends from the fiftieth trial without raising any
        		// error.
        		MAX_NUMBER_TRIAL_ATTEMPTS = AsHelper.ToInt(50);
        		// PERIOD_COUNT is the number of years the inner loop visits, indices 0 to
        		// PERIOD_COUNT - 1. A value of 0 or less skips the yearly dividend work, but the
        		// trials still run and the result function is still called.
        		PERIOD_COUNT = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
        		// Starts as an empty list with zero capacity. It is replaced by the input list two
        		// steps later.
        		DividendOptionArray = new List<string>(AsHelper.ToInt(0));
        		DividendOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
        		// The direct cast needs the stored value to be a List<string> or null; any other
        		// type throws InvalidCastException. Entry i holds the dividend option code for
        		// year i and is read for each year the inner loop visits.
        		DividendOptionArray = (List<string>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey");
        		// The distribution type is copied into the solve data. It is also compared each
        		// year with GenderJoint52 "52" to decide whether the maximum withdrawal is
        		// computed.
        		DistributionType = Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection, "DistributionTypeKey"));
        		// The seed dictionary carries only SolveTypeKey set to "NA". SolveType is also
        		// "NA", and an empty SolveTypeCollection is passed alongside it.
        		SolveForDataCollection = new Dictionary<String, Object>();
        		SolveTypeKey = "SolveTypeKey";
        		AsHelper.CollectionSetValue(SolveForDataCollection, SolveTypeKey, BlankStringValue);
        		SolveType = BlankStringValue;
        		SolveTypeCollection = new Dictionary<String, Object>();
        		SolveForDataResult = Function_WLIllustrationGetSolveForData.Execute(illusCtx, SolveType, SolveForDataCollection, SolveTypeCollection);
        		// The dictionary under SolveForDataCollectionKey replaces the seed. The values set
        		// after this step are therefore written into the returned dictionary, so this step
        		// must come first.
        		SolveForDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(SolveForDataResult, "SolveForDataCollectionKey");
        		PremiumOffsetMethod = Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection, "PremiumOffsetMethodKey"));
        		RequestedYearOfOffset = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedYearOfOffsetKey"));
        		// These four values travel to the trial functions inside SolveForDataCollection,
        		// not as separate arguments.
        		AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToIllustrateKey", PERIOD_COUNT);
        		AsHelper.CollectionSetValue(SolveForDataCollection, "DistributionTypeKey", DistributionType);
        		AsHelper.CollectionSetValue(SolveForDataCollection, "PremiumOffsetMethodKey", PremiumOffsetMethod);
        		AsHelper.CollectionSetValue(SolveForDataCollection, "RequestedYearOfOffsetKey", RequestedYearOfOffset);
        		RequestedEnhancementAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsInputDataCollection, "MaximumEnhancementKey"));
        		EnhancementAmountInput = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "RequestedEnhancementAmountKey"));
        		// The smaller of the two enhancement inputs is used. For example, a maximum of
        		// 20000 and a requested 25000 give 20000, which is stored as CrossoverPUAKey.
        		RequestedEnhancementAmount = AsHelper.MinOf(RequestedEnhancementAmount, EnhancementAmountInput);
        		AsHelper.CollectionSetValue(SolveForDataCollection, "CrossoverPUAKey", RequestedEnhancementAmount);
        		// For Loop: solve loop
        		for (int i1 = 0; i1 < MAX_NUMBER_TRIAL_ATTEMPTS; i1++)
        		{
        			// TrialYearIterator counts trials 0 to 49. It is passed directly to the result
        			// function at the end of each trial.
        			TrialYearIterator = i1;
        			// YearPeriodIndex holds the trial number only for the trial-setup call. The
        			// inner loop then overwrites it with year indices.
        			YearPeriodIndex = AsHelper.ToInt(TrialYearIterator);
        			// Each trial starts with TotalPUAKey and DividendOfDepositKey at 0 and
        			// RejectFutureWithdrawalsKey false, whatever the previous trial left behind.
        			AsHelper.CollectionSetValue(DividendsDataCollection, "TotalPUAKey", ValueIsNegativeTest);
        			AsHelper.CollectionSetValue(DividendsDataCollection, "DividendOfDepositKey", ValueIsNegativeTest);
        			AsHelper.CollectionSetValue(DividendsDataCollection, "RejectFutureWithdrawalsKey", FalseValue);
        			// The trial record wraps both dictionaries, and both are taken from it. Every
        			// later step reads the returned dictionaries, not the ones passed in.
        			Dictionary<String, Object> TrialPremiumOffsetYearRecord = Function_WLIllustrationGetTrialPremiumOffsetYear.Execute(illusCtx, YearPeriodIndex, SolveForDataCollection, DividendsDataCollection, DividendsInputDataCollection);
        			DividendsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(TrialPremiumOffsetYearRecord, "DividendsDataCollectionKey");
        			SolveForDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(TrialPremiumOffsetYearRecord, "SolveForDataCollectionKey");
        			// Plus premium is computed once per trial, before the yearly loop. Each year's
        			// calculations therefore see it.
        			DividendsDataCollection = Function_WLIllustrationCalcPlusPremium.Execute(illusCtx, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
        			// For Loop: dividend option loop
        			for (int i2 = 0; i2 < PERIOD_COUNT; i2++)
        			{
        				// Each year runs PUA dividends, then total dividends, then the optional
        				// withdrawal, then the option calculation. Every step receives the
        				// dictionary returned by the step before it.
        				YearPeriodIterator = i2;
        				YearPeriodIndex = AsHelper.ToInt(YearPeriodIterator);
        				DividendsDataCollection = Function_WLIllustrationCalcPUADividends.Execute(illusCtx, DividendsInputDataCollection, DividendsDataCollection, IllustrationBasisGUID, YearPeriodIndex);
        				DividendsDataCollection = Function_WLIllustrationCalcTotalDividends.Execute(illusCtx, DividendsDataCollection, YearPeriodIndex);
        				// The maximum withdrawal is computed for every year, but only when the
        				// distribution type equals "52".
        				if ((DistributionType == GenderJoint52))
        				{
        					DividendsDataCollection = Function_WLIllustrationCalcMaxWithdrawal.Execute(illusCtx, YearPeriodIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
        				}
        				// Reads this year's option code from position YearPeriodIndex of the
        				// option list.
        				DividendOption = Convert.ToString(AsHelper.ItemAtIndex((IList)DividendOptionArray, YearPeriodIndex));
        				// The five tests compare the code against five distinct codes, so at most
        				// one option function runs per year. A code that matches none, such as
        				// "NA", leaves the dictionary as the dividend totals left it.
        				if ((DividendOption == DividendOptionPUA161))
        				{
        					DividendsDataCollection = Function_WLIllustrationCalcDividendsCashOption.Execute(illusCtx, YearPeriodIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
        				}
        				if ((DividendOption == DividendOptionDeposit163))
        				{
        					DividendsDataCollection = Function_WLIllustrationCalcDividendsPremiumRedOpt.Execute(illusCtx, YearPeriodIndex, DividendsDataCollection, PremiumsDataCollection);
        				}
        				if ((DividendOption == DividendOptionPremiumReduction164))
        				{
        					DividendsDataCollection = Function_WLIllustrationCalcDividendsDepositOption.Execute(illusCtx, YearPeriodIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
        				}
        				if ((DividendOption == DividendOptionEnhanceDeathBenefit162))
        				{
        					DividendsDataCollection = Function_WLIllustrationCalcDividendsPUAOption.Execute(illusCtx, YearPeriodIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
        				}
        				if ((DividendOption == DividendOptionCombination1618))
        				{
        					DividendsDataCollection = Function_WLIllustrationCalcDividendsEnhanceOption.Execute(illusCtx, YearPeriodIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
        				}
        			}
        			// Receives the trial number together with both dictionaries, and returns
        			// updated copies of both under the same keys as the trial setup.
        			Dictionary<String, Object> TrialPremiumOffsetYearResult = Function_WLIllustrationGetTrialPremiumOffsetResult.Execute(illusCtx, TrialYearIterator, SolveForDataCollection, DividendsInputDataCollection, DividendsDataCollection);
        			DividendsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(TrialPremiumOffsetYearResult, "DividendsDataCollectionKey");
        			SolveForDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(TrialPremiumOffsetYearResult, "SolveForDataCollectionKey");
        			// The exit flag is read from the solve data that the result function just
        			// returned.
        			ExitSolveForLoop = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "ExitSolveForLoopKey"));
        			// Breaking here keeps this trial's dividends as the returned result. Otherwise
        			// the next trial resets the three values and starts again.
        			if ((ExitSolveForLoop == TrueValue))
        			{
        				break;
        			}
        		}
            }
            finally
            {
                // finally logic here
            }
            // return value
            return DividendsDataCollection;
    
        }
    
    }
}
