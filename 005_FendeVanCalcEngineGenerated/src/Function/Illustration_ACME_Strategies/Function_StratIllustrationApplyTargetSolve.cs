/*
 * Runs an iterative target solve for a strategy illustration. It first computes investment-balance
 * results and keeps their two marginal tax rate arrays, then refreshes the solve-for data nested
 * inside the input collection. It then repeats a trial cycle: pick a trial amount, run the
 * insurance calculation with it, and fold the outcome back into the input collection. The cycle
 * stops when the solve-for exit flag turns true, or after an iteration cap of 50 that a policy
 * debug setting can replace. The input collection is threaded through every step and returned in
 * its final state.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Interface;
    using FendeVan.Engine.Library.Tools;
    using FendeVan.Engine.Library.Tools.Interface;
    using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies;
    
    public static class Function_StratIllustrationApplyTargetSolve 
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialised, then shared
        /// by every call to Execute.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Takes the illustration context and the strategy input collection, and returns that
        /// collection after the last trial pass.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> StratIllustrationInputDataCollection)
        {
var CRVALUE = AsHelper.ToDouble((Int64)999999999999m);
// CHECKED is 1, the value DebugMode must hold before the iteration cap is overridden.
var CHECKED = AsHelper.ToInt(1);
var VALUEONE = AsHelper.ToDouble(1);
var VALUEZERO = AsHelper.ToDouble(0);
var VALUEZEROINT = AsHelper.ToInt(0);
var NEGATIVEONEINT = AsHelper.ToInt(-1);
var NEGONE = AsHelper.ToDouble(-1);
var CHECK = System.Convert.ToString("CHECKED");
var UNCHECK = System.Convert.ToString("UNCHECKED");
// LOOPENTER is true; the loop compares the exit flag against it, so a true flag ends the solve.
var LOOPENTER = AsHelper.ToBool(true);
var LOOPEXIT = AsHelper.ToBool(false);
var ADDCRATE = System.Convert.ToString("01");
var DONOTHING = System.Convert.ToString("00");
var LOOP_START = AsHelper.ToInt(1);
var LOOP_END = AsHelper.ToInt(0);
var INSUFNOTAPP = System.Convert.ToString("NA");
var PIVALUE = AsHelper.ToDouble(3.141592);
var INVLOOPITER = AsHelper.ToInt(2);
var ADD_SOLVE_INS = System.Convert.ToString("01");
var NO_SOLVE_INS = System.Convert.ToString("03");
var ADD_SOLVE_IND = System.Convert.ToString("01");
var ADD_EE_SP = System.Convert.ToString("12");
var ADD_ER_SP = System.Convert.ToString("10");
var INCL_QUAL_PREM = System.Convert.ToString("11");
var NO_QUAL_PREM = System.Convert.ToString("12");
var MONIES_AND_PREMIUM_PATTERN = System.Convert.ToString("20");
var EXCLUDE_INSMPREM = System.Convert.ToString("01");
var EXCLUDE_INSPREM = System.Convert.ToString("02");
var EXCLUDE_INSM = System.Convert.ToString("03");
var EXCLUDE_MODPREM = System.Convert.ToString("01");
var EXCLUDE_ANNPREM = System.Convert.ToString("02");
var EXCLUDE_PERPAYPREM = System.Convert.ToString("03");
var CALC_ATTAINED_AGE_USING_NONLAPSE_POL_YEAR = System.Convert.ToString("35");
var INSURANCE_CALC_CASH_VALUE_PATTERN = System.Convert.ToString("20");
var INSOUT_CALC_CASH_VALUE_PATTERN = System.Convert.ToString("07");
var STRAT_ILLUSTRATION_ADD_PUA_NO_INSOUT_PATTERN = System.Convert.ToString("00");
var STRAT_ILLUSTRATION_ADD_PUA_PATTERN = System.Convert.ToString("01");
var STRAT_ILLUSTRATION_ADD_PUA_Z_RATE_PATTERN = System.Convert.ToString("02");
var STRAT_ILLUSTRATION_PUA_RUN_INS = System.Convert.ToString("01");
var STRAT_ILLUSTRATION_PUA_RUN_INSOUT = System.Convert.ToString("03");
var STRAT_ILLUSTRATION_OPTIMALLL = System.Convert.ToString("00");
var STRAT_ILLUSTRATION_OPTIMAL_NO_TARGET_NO_MONIES = System.Convert.ToString("00");
var ILLUSTRATION_INS_ADD = System.Convert.ToString("01");
var ILLUSTRATION_INS_MIN = System.Convert.ToString("02");
var ILLUSTRATION_INS_OPTIMAL = System.Convert.ToString("03");
var ILLUSTRATION_INS_SOLVE = System.Convert.ToString("04");
var STRAT_ILLUSTRATION_DATA_ACQUIRED = System.Convert.ToString("11");
var STRAT_ILLUSTRATION_DATA_PENDING = System.Convert.ToString("10");
var REGENERATE_ALL_DATA = System.Convert.ToString("79");
var STRAT_ILLUSTRATION_OPTIMAl_NO_TARGET_NO_MONIES = System.Convert.ToString("01");
var INSURANCE_OPTIMAl_NO_TARGET_NO_MONIES = System.Convert.ToString("03");
var INSURANCE_OPTIMAl_READY_TARGET_OUTPUT = System.Convert.ToString("04");
var STRAT_ILLUSTRATION_OPTIMAlMONIES = System.Convert.ToString("01");
var INSURANCE_OPTIMAlMONIES_PENDING = System.Convert.ToString("03");
var INSURANCE_OPTIMAlMONIES = System.Convert.ToString("04");
var STRAT_ILLUSTRATION_OPTIMAL_TARGET = System.Convert.ToString("01");
var INSURANCE_OPTIMAL_TARGET = System.Convert.ToString("02");
var STRAT_ILLUSTRATION_OPTIMAL_TARGET_MONIES = System.Convert.ToString("01");
var INSURANCE_OPTIMAL_TARGET_MONIES = System.Convert.ToString("04");
var STRAT_ILLUSTRATION_OPTIMAL = System.Convert.ToString("01");
var INSOUT_OPTIMAL = System.Convert.ToString("00");
var INSURANCE_OPTIMAL = System.Convert.ToString("01");
var STRAT_ILLUSTRATION_MIN = System.Convert.ToString("00");
var INSURANCE_MIN = System.Convert.ToString("01");
var INSOUT_MIN = System.Convert.ToString("03");
var INSURANCE_NOT_CALC = System.Convert.ToString("07");
var INSOUT_NOT_CALC = System.Convert.ToString("32");
var ILLUSTRATION_COMPLETE = System.Convert.ToString("90");


	int i;
		// Investment balance is computed once, before any trial, so every insurance trial sees the
		// same tax rate arrays.
		Dictionary<string, object> StratIllustrationInvestmentBalance_data = Function_StratIllustrationInvestmentBalance.Execute(illusCtx, StratIllustrationInputDataCollection);
	// i is the number of illustrated years and sizes the tax-rate lists built below.
	i = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
	var INVBALARRAYS = new Dictionary<string, object>();
	i = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
	var TEMPARRAY1 = new List<double?>(AsHelper.ToInt(i));
	TEMPARRAY1.AddRange(Enumerable.Repeat(new double?(VALUEZERO), AsHelper.ToInt(i)));
	// The list stored under the key is the one taken from the investment balance result, not the
	// zero-filled list built above it.
	TEMPARRAY1 = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInvestmentBalance_data, "InvestmentBalance_MarginalTaxRateArrayKey");
	// INVBALARRAYS carries the two tax rate arrays, under shorter key names, into each insurance
	// trial.
	AsHelper.CollectionSetValue(INVBALARRAYS, "MarginalTaxRateArrayKey", TEMPARRAY1);
	var TEMPARRAY2 = new List<double?>(AsHelper.ToInt(i));
	TEMPARRAY2.AddRange(Enumerable.Repeat(new double?(VALUEZERO), AsHelper.ToInt(i)));
	TEMPARRAY2 = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInvestmentBalance_data, "InvestmentBalance_MarginalTaxRateOnDividendIncomeArrayKey");
	AsHelper.CollectionSetValue(INVBALARRAYS, "MarginalTaxRateOnDividendIncomeArrayKey", TEMPARRAY2);
	var MAXTARGETLOOPITER = AsHelper.ToInt(50);
	i = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
	// The solve-for data sits two levels deep: input collection, then InputArraysCollectionKey,
	// then SolveForDataCollectionKey.
	var INPUTARRAYSCOLLECTION = (Dictionary<string,object>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InputArraysCollectionKey");
	var SOLVEFORCOLLECTION = (Dictionary<string,object>)AsHelper.ItemAtIndex(INPUTARRAYSCOLLECTION, "SolveForDataCollectionKey");
	// The refreshed solve-for data is written back at both levels so that later steps reading
	// through the input collection see it.
	SOLVEFORCOLLECTION = Function_StratIllustrationGetSolveForData.Execute(illusCtx, SOLVEFORCOLLECTION);
	AsHelper.CollectionSetValue(INPUTARRAYSCOLLECTION, "SolveForDataCollectionKey", SOLVEFORCOLLECTION);
	AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InputArraysCollectionKey", INPUTARRAYSCOLLECTION);
	var PREVTRIALMONEY = VALUEZERO;
	// DebugMode is read from the policy and converted to an int for comparison with CHECKED.
	var DEBUGMODE = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "DebugMode"));
	var KILLMONTHITER = AsHelper.ToInt(0);
	var DEBUGKILLYEAR = AsHelper.ToInt(0);	
	if ( DEBUGMODE == CHECKED )
	{
		DEBUGKILLYEAR = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillIteration"));	
		KILLMONTHITER = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillMonth"));		
		// In debug mode KillIteration replaces the cap of 50; a value of 0 runs no trials, so the
		// collection comes back after only the solve-for refresh.
		MAXTARGETLOOPITER = DEBUGKILLYEAR;
	}	
	// MAXITER goes from 0 to cap minus 1 and is passed on as the iteration number; with the
	// default cap that is 0 to 49, so at most 50 insurance runs.
	for (var MAXITER = 0; MAXITER < MAXTARGETLOOPITER; MAXITER++)
	{
		var INVLOOPITERATION = AsHelper.ToInt(MAXITER);
		// Order matters: the trial amount must be in the collection before the insurance
		// calculation reads it, and the trial result is merged only after that calculation.
		StratIllustrationInputDataCollection = Function_StratIllustrationGetTrialAmount.Execute(illusCtx, StratIllustrationInputDataCollection, INVLOOPITERATION);
		// The insurance result of this pass is used only by GetTrialResult and is replaced on the
		// next pass.
		var StratIllustrationInsurance_data = Function_StratIllustrationInsurance.Execute(illusCtx, StratIllustrationInputDataCollection, INVBALARRAYS);			
		StratIllustrationInputDataCollection = Function_StratIllustrationGetTrialResult.Execute(illusCtx, StratIllustrationInputDataCollection, StratIllustrationInsurance_data);
		// The flag is read from SOLVEFORCOLLECTION as it stood after the refresh before the loop.
		// It is not fetched again from the input collection on each pass.
		var SolveLoopExitFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(SOLVEFORCOLLECTION, "ExitSolveForLoopKey"));
		if ( SolveLoopExitFlag == LOOPENTER )
		{
			break;
		}
	}
	// If the cap is reached without the exit flag, the collection from the last trial pass is
	// returned as is.
	return StratIllustrationInputDataCollection;




        }
    }
}
