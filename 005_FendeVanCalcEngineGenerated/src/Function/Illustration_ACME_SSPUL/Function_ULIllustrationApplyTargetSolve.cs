using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	///  Illustration function that applies the target solves of a single scenario.
	///  Every target solve listed in the input data is run through an iteration loop. Each pass
	///  builds a trial amount, projects the scenario and evaluates the trial result. The loop ends
	///  when the solve signals an exit or when the iteration limit is reached.
	/// 
	///  The solved inputs are written back to the illustration input data. If no solve failed, the
	///  scenario is projected once more without a target. The solved amounts and the failed solve
	///  flag are stored in the output collection, and each solve is then validated.
	/// </summary>

	public static class Function_ULIllustrationApplyTargetSolve
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Runs all target solves of the illustration and returns the resulting scenario output data.
		/// </summary>
		/// <param name="illusCtx">Illustration context</param>
		/// <param name="IllustrationBasisObject">The basis framework data collection</param>
		/// <param name="IllustrationInputDataCollection">The collection of illustration Input data</param>
		/// <returns>The scenario output data collection, including the solved amounts and the failed solve flag.</returns>
		public static Dictionary<string, object> Execute(
			FendeVan.Engine.Library.IllustrationContext illusCtx,
			object IllustrationBasisObject,
			ref Dictionary<string, object> IllustrationInputDataCollection)
		{
			#region "Declare Variables - Numbers"
			// At most 50 passes per solve. If no pass sets the exit flag, the solve keeps whatever
			// amounts the 50th pass left behind.
			int itrMax = AsHelper.ToInt(50);
			double bigNum = AsHelper.ToDouble(999999999999L);
			int iMaxIter = AsHelper.ToInt(1);
			double one = AsHelper.ToDouble(1);
			double zero = AsHelper.ToDouble(0);
			int indexMin = AsHelper.ToInt(0);
			int indexKill = AsHelper.ToInt(-1);
			double recipNeg = AsHelper.ToDouble(-1d);
			string solvesNoValid = Convert.ToString("CHECKED");
			string solvesValidate = Convert.ToString("UNCHECKED");
			bool boolTrue = AsHelper.ToBool(true);
			bool boolFalse = AsHelper.ToBool(false);
			string withdrawalProviso = Convert.ToString("01"); // withdrawal
			string solvesText = Convert.ToString("00"); // coverage
			int trigSolveDefault = AsHelper.ToInt(1);
			int trigSolveNone = AsHelper.ToInt(0);
			string natureNotApplicable = Convert.ToString("NA");
			double iter = AsHelper.ToDouble(3.141592);
			int zeroIndex = AsHelper.ToInt(2);

			string execSubTypeAmount = Convert.ToString("01");
			string execSubTypeDuration = Convert.ToString("02");

			string execTypePayment = Convert.ToString("01");
			string execTypeWD = Convert.ToString("02");
			string execTypeLoan = Convert.ToString("01");
			string execSubTypeDeath = Convert.ToString("03"); //Death

			string execSubTypeDefault = Convert.ToString("01"); //Default
			string execSubTypeLapse = Convert.ToString("12"); //Monthly & Annual Processing - lapse

			string termProviso = Convert.ToString("T10");
			string termProvisoRPB = Convert.ToString("T10RPB");
			string termProviso15 = Convert.ToString("T15");
			string termProviso20 = Convert.ToString("T20");
			string termProviso30 = Convert.ToString("T30");

			string illusExecTimingMonthlyAct = Convert.ToString("01");
			string illusExecTimingDueDate = Convert.ToString("02");
			string illusExecTimingMonthlyDed = Convert.ToString("03");

			string execDurAmtWithIncrease = Convert.ToString("01");
			string execDurAmtWithLevelPaymt = Convert.ToString("03");
			string execDurAmtWholeLife = Convert.ToString("02");
			string execDurAmtWithReduction = Convert.ToString("04");

			string payGrpPaymtForm = Convert.ToString("37");
			string payGrpCurrencyCdUsd = Convert.ToString("01");
			string payGrpPaymtMethod = Convert.ToString("35");
			string payGrpMedium = Convert.ToString("20");
			string payGrpActionIndc = Convert.ToString("07");

			string durPtValueCalc = Convert.ToString("00");
			string durPtValueNCPT = Convert.ToString("01");
			string durPtValuePT = Convert.ToString("02");

			string durCndTypeDuration = Convert.ToString("01");
			string durCndTypeAge = Convert.ToString("02");

			string durValueNone = Convert.ToString("00");
			string durValueSpecAmount = Convert.ToString("11");
			string durValueSinglePrem = Convert.ToString("10");
			string durValueTarget = Convert.ToString("79");

			string illusTimingM = Convert.ToString("01");
			string illusTimingMEOY = Convert.ToString("04");
			string illusTimingSingle = Convert.ToString("71");
			string illusTimingAnniv = Convert.ToString("34");

			string execTimingStart = Convert.ToString("01");
			string execTimingDueDate = Convert.ToString("02");
			string execTimingJanStart = Convert.ToString("03");
			string execTimingAnniv = Convert.ToString("04");
			string execTimingMonthlyStart = Convert.ToString("01");
			string execTimingMonthlyAct = Convert.ToString("02");
			string execTimingSingle = Convert.ToString("34");

			string execIndMinimum = Convert.ToString("300");
			string execIndMaximum = Convert.ToString("341");
			string execIndSolved = Convert.ToString("301");
			string execIndIncremental = Convert.ToString("340");
			string execIndMaxRPUAmt = Convert.ToString("701");
			string execIndMaxRPUDur = Convert.ToString("700");
			string execIndSolvedMinExp = Convert.ToString("3401");
			string execIndSolvedMaxExp = Convert.ToString("3402");
			string execIndSolvedMinExpMimcry = Convert.ToString("3403");
			string execIndMaxLoanAmt = Convert.ToString("131");
			string execIndMaxWDAmt = Convert.ToString("137");
			string execIndFaceDelay = Convert.ToString("520");
			string execIndFundDelay = Convert.ToString("530");
			string execIndFaceIncrease = Convert.ToString("700");
			string execIndFundIncrease = Convert.ToString("701");

			string illusWDOptionDisabled = Convert.ToString("01");
			string illusWDOptionEnabled = Convert.ToString("02");

			string illusLoanTypeNone = Convert.ToString("01");
			string illusLoanTypeGuaranteed = Convert.ToString("02");
			string illusLoanTypePreferredNormal = Convert.ToString("03");
			string illusConsRevOptCons = Convert.ToString("01");
			string illusConsRevOptRev = Convert.ToString("02");

			string illusLoanTypeStandard = Convert.ToString("01");
			string illusLoanTypeGuaranteed4Pct = Convert.ToString("02");
			string illusLoanTypePreferredN5Pct = Convert.ToString("03");
			string illusLoanTypePreferredN15Pct = Convert.ToString("04");
			string illusLoanTypePreferredN25Pct = Convert.ToString("05");
			string illusLoanPreferredTypeNone = Convert.ToString("01");
			string illusLoanPreferredTypeLoan5Pct = Convert.ToString("02");
			string illusLoanPreferredTypeLoan15Pct = Convert.ToString("03");
			string illusLoanPreferredTypeLoan25Pct = Convert.ToString("04");
			string ioActCode = Convert.ToString("22");

			string durValuePlus = Convert.ToString("34");
			string durValueMinimum = Convert.ToString("75");
			string durValueTargetCalc = Convert.ToString("76");
			string durValueTargetIter = Convert.ToString("77");
			string durValueTargetError = Convert.ToString("78");
			string indValueTemp = Convert.ToString("08");
			string indValueTransient = Convert.ToString("80");
			string extTypeFace = Convert.ToString("01");
			string facTypeExternal = Convert.ToString("02");



			int thousand = AsHelper.ToInt(3);
			int one_Index = AsHelper.ToInt(1);
			int two_Index = AsHelper.ToInt(2);
			#endregion

			#region "Inputs"
			//Input data for the solves are stored in dictionary arrays with 
			//the name of the target solve type coupled with the suffix of "Array"
			var inputDataArrays = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
			var productCalcRulesMapArray = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");

			// Output data
			var scenarioDataCollection = new Dictionary<string, object>();
			#endregion

			#region "New instances of collections (dictionary arrays) that reside within the Dictionary<string, object> class element"
			// This empty list is replaced a few lines below by the GUID list read from the input
			// arrays. The solve count and order come only from that stored list.
			var fgSolveForDataArray = new List<string>(AsHelper.ToInt(0));
			fgSolveForDataArray.AddRange(Enumerable.Repeat(Convert.ToString("''"), AsHelper.ToInt(0)));
			#endregion

			#region "Variable assignments - to avoid nulls"
			fgSolveForDataArray = (List<string>)AsHelper.ItemAtIndex(inputDataArrays, "SolveForDataGUIDArrayKey");

			double fgLocalDurationPayment = zero;
			double fgLocalDurationWithdrawal = zero;
			double fgLocalDurationLoan = zero;
			double fgLocalFaceAmount = zero;

			int fgYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
			int fgCurrentYearAM = 0;
			bool fgFlagFailedSolve = false;
			Dictionary<string, object> ScenarioDataCollection = new Dictionary<string, object>();
			#endregion

			// The count is taken once and reused by the validation loop below, so both loops walk
			// the same GUIDs in the same order. With no GUIDs, both loops are skipped, but the
			// final projection still runs because the failed flag stays false.
			int fgSolveLength = fgSolveForDataArray.Count;
			for (int i = AsHelper.ToInt(0); i < fgSolveLength; i++)
			{
				var index = i;
				var fgSolveForGUID = Convert.ToString(AsHelper.ItemAtIndex(fgSolveForDataArray, index));

				#region "Extract solves dictionary (key/value) pair for a single target solve"
				//build the dictionary key for the current target solve (the solve GUID is appended to "SolveForDataCollection_")
				var fgSolvesForDataKey = "SolveForDataCollection_" + fgSolveForGUID;

				//the dictionary key that is built will provide the access to return the dictionary array associated with the Collection
				//This key will return all of the Keys and values for a single target solve that pertains to the current target solve type that has been defined
				var fgLocalTargetSolveDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(inputDataArrays, fgSolvesForDataKey);
				#endregion

				#region "approach to allow the scenario base output data to be returned"
				//include any additional data that must be passed below 
				fgYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
				var fgYearsUntilRPUElection = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsUntilRPUElectionKey"));

				// The raw solve settings are enriched with the illustration horizon and RPU
				// election year before any trial is run.
				fgLocalTargetSolveDataCollection = Function_ULIllustrationGetSolveForData.Execute(illusCtx, fgLocalTargetSolveDataCollection, fgYearsToIllustrate, fgYearsUntilRPUElection);
				#endregion

				#region "Declare Variables - index"
				var fgSolveForTargetTriggerIndex = AsHelper.ToInt(AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "YearsToTargetKey"));
				// Each trial projection runs only up to the solve's target year, not the full
				// illustration. The final projection after the loop switches this back to the full
				// number of years.
				fgCurrentYearAM = fgSolveForTargetTriggerIndex;
				int debugModeYN = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "DebugMode"));
				if (debugModeYN == one_Index)
				{
					// These values are read only in debug mode and are then discarded.
					int killCurrentY = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillYear"));
					int killCurrentM = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillMonth"));
				}
				var fgItrIndex = AsHelper.ToInt(0);
				var fgExitSolveForLoop = boolFalse;
				#endregion

				#region "Main Solve Iteration Loop"
				// Each pass follows a fixed order: trial amount, store inputs, build scenario
				// inputs, project, evaluate result. Each step consumes the collections that the
				// previous step replaced, so reordering them changes the solve.
				for (int iter2 = 0; iter2 < itrMax; iter2++)
				{

					var itr = iter2;
					var i2 = itr;

					//Induvidual target solves obtain their cash flows based on their target solve type.
					//contains the associated projection required to yield results for the target solve
					inputDataArrays = Function_ULIllustrationGetTrialAmount.Execute(
								illusCtx, 
								productCalcRulesMapArray, 
								inputDataArrays, 
								scenarioDataCollection, 
								itr, 
								fgLocalTargetSolveDataCollection, 
								ref fgLocalTargetSolveDataCollection);

					//Pass the input data, the array of NextProtentialTrialAmounts and the array of NextProtentialStatus
					//values recursively to allow the target solve algorithm to ascertain its next amount that best
					//solves the equation

					// Set the Inputs Array for next time.
					AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey", inputDataArrays);

					// This must run after the inputs are stored above, because it reads the
					// updated input arrays back out of IllustrationInputDataCollection.
					ScenarioDataCollection = Function_ULIllustrationGetScenarioInputData.Execute(
							illusCtx,
							IllustrationBasisObject, 
							IllustrationInputDataCollection,
							fgLocalTargetSolveDataCollection);

					scenarioDataCollection = Function_ULIllustrationSpecifiedScenario.Execute(
						illusCtx, 
						inputDataArrays, 
						fgLocalTargetSolveDataCollection, 
						ScenarioDataCollection,
						fgCurrentYearAM);

					//must build the dictionary object for processing datasheet (like a spreadsheet)
					var fgOutputCollection = new Dictionary<string, object>();

					//store the output calcs that are made
					AsHelper.CollectionSetValue(fgOutputCollection, "TempSolveForDataCollectionKey", fgLocalTargetSolveDataCollection);
					// The trial-result step reads and rewrites both entries in this wrapper. They
					// are copied back out below, so its changes reach the next pass.
					AsHelper.CollectionSetValue(fgOutputCollection, "OutputArraysCollectionKey", scenarioDataCollection);

					//this algorithm applies a "targeting" method based on current output and what was
					//previously stuffed
					inputDataArrays = Function_ULIllustrationGetTrialResult.Execute(
						illusCtx, 
						inputDataArrays,
						itr, 
						fgOutputCollection,
						ref fgOutputCollection);

					//Recompute the input data
					fgLocalTargetSolveDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(fgOutputCollection, "TempSolveForDataCollectionKey");
					scenarioDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(fgOutputCollection, "OutputArraysCollectionKey");
					// A fresh wrapper is built on each pass, so a stale projection cannot leak
					// into the next trial.
					fgOutputCollection = new Dictionary<string, object>();

					// Test to see if we can exit early with a valid solution. 
					fgExitSolveForLoop = AsHelper.ToBool(AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "ExitSolveForLoopKey"));
					// The exit flag is read after the trial-result step, so a solve that meets its
					// target on the first pass still runs one full projection.
					if (fgExitSolveForLoop == boolTrue)
					{
						break;
					}
				}
				//end for-next loop

				if (debugModeYN == one_Index)
				{
					// In debug mode the bound and trial arrays are pulled out for inspection only.
					// Nothing reads them afterwards.
					var fgLowerBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
					fgLowerBoundTrialAmountArray.AddRange(Enumerable.Repeat(new Double?(0.0), AsHelper.ToInt(0)));
					fgLowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "LowerBoundTrialAmountArrayKey");

					var fgHigherBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
					fgHigherBoundTrialAmountArray.AddRange(Enumerable.Repeat(new Double?(0.0), AsHelper.ToInt(0)));
					fgHigherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "HigherBoundTrialAmountArrayKey");

					var fgTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
					fgTrialAmountArray.AddRange(Enumerable.Repeat(new Double?(zero), AsHelper.ToInt(0)));
					fgTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "TrialAmountArrayKey");

					var fgTrialResultArray = new List<double?>(AsHelper.ToInt(0));
					fgTrialResultArray.AddRange(Enumerable.Repeat(new Double?(zero), AsHelper.ToInt(0)));
					fgTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "TrialResultArrayKey");
				}
				#endregion

				#region "Extract solved output values from the values the data arrays"
				var fgMonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));

				//apply new Month to the original IllustrationInputDataCollection object
				var segmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");

				// The solved amount is written into the segments and input arrays, and both are
				// stored back. Later solves and the final projection therefore start from this
				// solve's result.
				inputDataArrays = Function_ULIllustrationGetSolvedInput.Execute(
						illusCtx, 
						inputDataArrays,
						fgLocalTargetSolveDataCollection,
						fgMonthsToIllustrate,
						segmentsDataCollection,
						ref segmentsDataCollection);

				AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", segmentsDataCollection);
				AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey", inputDataArrays);

				var fgTargetSolveType = Convert.ToString(AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "TargetSolveTypeKey"));
				var fgTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "TrialAmountKey"));

				// The solved amount goes into one of four outputs, chosen by the solve type code.
				// Types not listed here leave all four unchanged. When several solves share an
				// output, the last one processed wins.
				if ((fgTargetSolveType == execIndMaximum) ||
					(fgTargetSolveType == execIndSolved) ||
					(fgTargetSolveType == execIndMaxLoanAmt) ||
					(fgTargetSolveType == execIndMaxWDAmt))
				{
					fgLocalDurationPayment = fgTrialAmount;
				}
				if (fgTargetSolveType == execIndIncremental)
				{
					fgLocalDurationWithdrawal = fgTrialAmount;
				}
				if ((fgTargetSolveType == execIndFaceDelay) ||
					(fgTargetSolveType == execIndFundDelay))
				{
					fgLocalDurationLoan = fgTrialAmount;
				}
				// The codes "700" and "701" are the same strings as the RPU duration and amount
				// codes. Those RPU solve types therefore also land in the coverage amount.
				if ((fgTargetSolveType == execIndFaceIncrease) ||
					(fgTargetSolveType == execIndFundIncrease))
				{
					fgLocalFaceAmount = fgTrialAmount;
				}

				//exit the for-next loop for multiple solves
				fgFlagFailedSolve = AsHelper.ToBool(AsHelper.ItemAtIndex(fgLocalTargetSolveDataCollection, "FailedSolveFlagKey"));
				// A failed solve stops the remaining solves. The amounts already recorded are
				// still returned, and the final projection is skipped.
				if (fgFlagFailedSolve == boolTrue)
				{
					break;
				}
				#endregion
			}
			//end for-next loop

			#region "Do Final User Interface Validate Solve Routine & Apply Output Solved Values"
			//apply this illustration calculation function if there is no failed solve
			if (fgFlagFailedSolve == boolFalse)
			{
				// A solve collection with a zero trigger and "NA" types makes the projection run
				// as a plain scenario with no target.
				var fgValidateSolveCollection = new Dictionary<string, object>();

				AsHelper.CollectionSetValue(fgValidateSolveCollection, "SolveForTargetTriggerKey", trigSolveNone);
				AsHelper.CollectionSetValue(fgValidateSolveCollection, "TargetSolveTypeKey", natureNotApplicable);
				AsHelper.CollectionSetValue(fgValidateSolveCollection, "TargetSolveSubTypeKey", natureNotApplicable);

				//include any additional data that must be passed below 
				ScenarioDataCollection = Function_ULIllustrationGetScenarioInputData.Execute(
							   illusCtx,
							   IllustrationBasisObject,
							   IllustrationInputDataCollection,
							   fgValidateSolveCollection);
				// The final projection covers the full illustration, unlike the truncated trial
				// runs.
				fgCurrentYearAM = fgYearsToIllustrate;

				scenarioDataCollection = Function_ULIllustrationSpecifiedScenario.Execute(
							illusCtx, 
							inputDataArrays, 
							fgValidateSolveCollection, 
							ScenarioDataCollection,
							fgCurrentYearAM);
			}

			// These keys are written even when a solve failed. In that case the scenario
			// collection is the one from the failed solve's last trial.
			AsHelper.CollectionSetValue(scenarioDataCollection, "SolvedPaymentAmountKey", fgLocalDurationPayment);
			AsHelper.CollectionSetValue(scenarioDataCollection, "SolvedPaymentDurationKey", fgLocalDurationWithdrawal);
			AsHelper.CollectionSetValue(scenarioDataCollection, "SolvedWDLoanAmountKey", fgLocalDurationLoan);
			AsHelper.CollectionSetValue(scenarioDataCollection, "SolvedCoverageAmountKey", fgLocalFaceAmount);
			AsHelper.CollectionSetValue(scenarioDataCollection, "FailedSolveFlagKey", fgFlagFailedSolve);

			//run final validation
			for (int i = 0; i < fgSolveLength; i++)
			{
				var index = i;
				var fgSolveForGUID = Convert.ToString(AsHelper.ItemAtIndex(fgSolveForDataArray, index));
				var fgSolvesForDataKey = "SolveForDataCollection_" + fgSolveForGUID;
				var fgLocalValidateSolveCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(inputDataArrays, fgSolvesForDataKey);

				scenarioDataCollection = Function_ULIllustrationValidateSolve.Execute(illusCtx, productCalcRulesMapArray, fgLocalValidateSolveCollection, scenarioDataCollection);
			}
			#endregion

			return scenarioDataCollection;
		}
	}
}
