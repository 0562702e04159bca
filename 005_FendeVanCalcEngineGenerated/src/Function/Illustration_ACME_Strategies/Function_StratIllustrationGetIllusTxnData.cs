/*
 * Builds per-year input arrays for a strategy illustration from the transactions of the policy's
 * first illustration request, then attaches them to the caller's input collection. Each array gets
 * one slot per illustrated year, zero-filled. Transactions whose GUID filter passes and whose
 * start date passes the rollover-date check then overwrite the slots for the years they span.
 * Primary, secondary and tertiary type codes on each transaction choose the target array.
 * Transactions are applied in collection order, so a later transaction overwrites an earlier one's
 * values for any years they share. Alongside the arrays it builds a small solve-for dictionary,
 * and everything is stored under one key of the input collection, which is then returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
	public static class Function_StratIllustrationGetIllusTxnData
	{

		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Reads YearsToIllustrateKey, IllustrationStartDateKey and IllustrationRequestGUIDKey from
		/// StratIllustrationInputDataCollection and adds InputArraysCollectionKey to that same
		/// dictionary. The caller gets back the instance it passed in, now holding the extra entry.
		/// </summary>
		public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> StratIllustrationInputDataCollection)
		{
			int iteratorLoopVariable3 = 0;
			double constantDefaultintervalvalue = 0.0d;
			int constantDomestic = 0;
			int constantDefaultintervalvalue_1 = 0;
			int constantDefaultintstartdateyyyy_0 = 0;
			string constantDefaultintervalvalue_2_2 = string.Empty;
			string constantDefaultintervalvalue_20_3 = string.Empty;
			string constantDefaultintervalvalue_201 = string.Empty;
			string constantDefaultintervalvalue_202 = string.Empty;
			string constantDefaultintervalvalue_203 = string.Empty;
			string constantDefaultintervalvalue_204 = string.Empty;
			string constantDefaultintervalvalue_205 = string.Empty;
			string constantDefaultintervalvalue_5_2 = string.Empty;
			string constantDefaultintervalvalue_53 = string.Empty;
			string constantDefaultintervalvalue_530 = string.Empty;
			string constantDefaultintervalvalue_3501 = string.Empty;
			int yearsToIllustrate_MEH = 0;
			Dictionary<string,object> aPIOutputData_2 = new Dictionary<string,object>();
			DateTime? illustrationStartDate_MEH = DateTime.MinValue;
			string illustrationRequestGUID_MEH = string.Empty;
			DateTime? rolloverIllusDate_MEH_MEH = DateTime.MinValue;
			int solveForTargetTrigger = 0;
			// This 1 is passed as the day argument when the rollover date is derived from the
			// start date below.
			iteratorLoopVariable3 = AsHelper.ToInt(1);
			constantDefaultintervalvalue = AsHelper.ToDouble(0);
			constantDomestic = AsHelper.ToInt(0);
			constantDefaultintervalvalue_1 = AsHelper.ToInt(1);
			constantDefaultintstartdateyyyy_0 = AsHelper.ToInt(0);
			// Type codes that each transaction's PrimaryType, SecondaryType and TertiaryType
			// strings are compared against with ordinal string equality.
			constantDefaultintervalvalue_2_2 = "2";
			constantDefaultintervalvalue_20_3 = "20";
			constantDefaultintervalvalue_201 = "201";
			constantDefaultintervalvalue_202 = "202";
			constantDefaultintervalvalue_203 = "203";
			constantDefaultintervalvalue_204 = "204";
			constantDefaultintervalvalue_205 = "205";
			constantDefaultintervalvalue_5_2 = "5";
			constantDefaultintervalvalue_53 = "53";
			constantDefaultintervalvalue_530 = "530";
			constantDefaultintervalvalue_3501 = "3501";
			yearsToIllustrate_MEH = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
			illustrationStartDate_MEH = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "IllustrationStartDateKey"));
			illustrationRequestGUID_MEH = System.Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
			// Only the start-date check on each transaction compares against this derived date;
			// the year arithmetic below uses the unmodified start date.
			rolloverIllusDate_MEH_MEH = AsHelper.ReplaceDayOfMonth(illustrationStartDate_MEH, iteratorLoopVariable3);
			// Each list holds one entry per illustrated year, with index 0 for year 1. A
			// yearsToIllustrate of 0 gives empty lists, and a negative value makes the List
			// constructor throw ArgumentOutOfRangeException.
			List<double?> marginalTaxRateOnInterestArray_MEH = new List<double?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			marginalTaxRateOnInterestArray_MEH.AddRange(Enumerable.Repeat<double?>(constantDefaultintervalvalue, AsHelper.ToInt(yearsToIllustrate_MEH)));
			List<double?> marginalTaxRateOnDividendsArray_MEH = new List<double?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			marginalTaxRateOnDividendsArray_MEH.AddRange(Enumerable.Repeat<double?>(constantDefaultintervalvalue, AsHelper.ToInt(yearsToIllustrate_MEH)));
			List<double?> corporateInvestmentTaxRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			corporateInvestmentTaxRateArray.AddRange(Enumerable.Repeat<double?>(constantDefaultintervalvalue, AsHelper.ToInt(yearsToIllustrate_MEH)));
			List<double?> corporateOperatingTaxRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			corporateOperatingTaxRateArray.AddRange(Enumerable.Repeat<double?>(constantDefaultintervalvalue, AsHelper.ToInt(yearsToIllustrate_MEH)));
			List<double?> shareholderDividendTaxRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			shareholderDividendTaxRateArray.AddRange(Enumerable.Repeat<double?>(constantDefaultintervalvalue, AsHelper.ToInt(yearsToIllustrate_MEH)));
			List<double?> scheduledLoansAmountArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			scheduledLoansAmountArray.AddRange(Enumerable.Repeat<double?>(constantDefaultintervalvalue, AsHelper.ToInt(yearsToIllustrate_MEH)));
			List<double?> loanInterestRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			loanInterestRateArray.AddRange(Enumerable.Repeat<double?>(constantDefaultintervalvalue, AsHelper.ToInt(yearsToIllustrate_MEH)));
			// Holds 0 or 1 per year; only the 5/530/3501 transaction branch below sets entries to
			// 1.
			List<int?> solveForScheduledLoanIndicatorArray = new List<int?>(AsHelper.ToInt(yearsToIllustrate_MEH));
			solveForScheduledLoanIndicatorArray.AddRange(Enumerable.Repeat<int?>(constantDomestic, AsHelper.ToInt(yearsToIllustrate_MEH)));
			Dictionary<string,object> solveForDataCollection = new Dictionary<string,object>();
			// The trigger is stored as 0 before the loop, so SolveForTargetTriggerKey is present
			// in the output even when no transaction matches.
			solveForTargetTrigger = constantDefaultintstartdateyyyy_0;
			AsHelper.CollectionSetValue(solveForDataCollection, "SolveForTargetTriggerKey", solveForTargetTrigger);
			// Only the first illustration request is read, and First() throws
			// InvalidOperationException if the policy has none. The cast requires that request to
			// be a BaseIllustrationRequestDcl.
			foreach (IllustrationTransactionDcl illustrationTransactionsCollectionDcl322029 in ((BaseIllustrationRequestDcl)illusCtx.Policy.IllustrationRequests.First()).IllustrationTransactions)
			{
				// The filter pairs the property name IllustrationRequestGUID with the GUID read
				// from the input collection, so a transaction is checked against the requested
				// illustration.
				Dictionary<string,object> inlineFilterCollection97131 = new Dictionary<string,object>()
				{{
					"IllustrationRequestGUID", illustrationRequestGUID_MEH
				}};
				// A transaction for which the condition helper reports the filter as false falls
				// into the empty branch and is skipped. All other transactions go on to the else
				// block.
				if ((bool)(NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(inlineFilterCollection97131, illustrationTransactionsCollectionDcl322029)))
				{
				} else {
				object illustrationTransactionsSingleDcl49290_data;
				illustrationTransactionsSingleDcl49290_data = illustrationTransactionsCollectionDcl322029;
				// Transaction fields are read by property name through AsHelper and converted to
				// strings, doubles or nullable dates.
				string illustrationTransactionsSDITillustrationTransactionGUID322051 = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "IllustrationTransactionGUID"));
				string illustrationTransactionsSDITprimaryType322051 = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "PrimaryType"));
				string illustrationTransactionsSDITsecondaryType322051 = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "SecondaryType"));
				string illustrationTransactionsSDITtertiaryType322051 = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "TertiaryType"));
				double illustrationTransactionsSDITamount322051 = AsHelper.ToDouble(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "Amount"));
				double illustrationTransactionsSDITincreasePercent322051 = AsHelper.ToDouble(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "IncreasePercent"));
				string illustrationTransactionsSDITsupplementalSolveType322051 = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "SupplementalSolveType"));
				string illustrationTransactionsSDITtransactionMode322051 = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "TransactionMode"));
				DateTime? illustrationTransactionsSDITstartDate322051 = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "StartDate"));
				DateTime? illustrationTransactionsSDITendDate322051 = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionsSingleDcl49290_data, "EndDate"));
				int daysDiffOf322051 = AsHelper.DaysDiffOf(illustrationTransactionsSDITstartDate322051, rolloverIllusDate_MEH_MEH);
				// A transaction is applied only when DaysDiffOf between its start date and the
				// rollover date is zero or less. Otherwise none of its data reaches the arrays.
				if (!(daysDiffOf322051 > 0)) {
				int monthsDiffOf_Start322051 = AsHelper.MonthsDiffOf(illustrationStartDate_MEH, illustrationTransactionsSDITstartDate322051);
				// Converts the whole-year duration from the illustration start into a one-based
				// illustration year, so a transaction starting in the first year gives 1.
				int coiIllusYearOfTxnStart322051 = AsHelper.DurationOf(illustrationStartDate_MEH, illustrationTransactionsSDITstartDate322051) + 1;
				int monthsDiffOf_Ending322051 = AsHelper.MonthsDiffOf(illustrationStartDate_MEH, illustrationTransactionsSDITendDate322051);
				// The end year is capped at yearsToIllustrate so that end dates beyond the horizon
				// do not extend the loop past the arrays.
				int coiIllusYearOfTxnEnd322051 = AsHelper.MinOf(AsHelper.DurationOf(illustrationStartDate_MEH, illustrationTransactionsSDITendDate322051) + 1, yearsToIllustrate_MEH);
				// The zero-based start index paired with loopEndMinLoopStart gives the number of
				// years to fill. Example: start year 3, end year 5 and 4 years illustrated give a
				// capped end of 4 and a start index of 2. That makes a count of 2, so indexes 2
				// and 3 are written, which are years 3 and 4.
				int startDateLoopFrom322051 = coiIllusYearOfTxnStart322051 - 1;
				int endDateLoopTo322051 = coiIllusYearOfTxnEnd322051 - 1;
				int loopEndMinLoopStart322051 = coiIllusYearOfTxnEnd322051 - startDateLoopFrom322051;
				// For primary code "2" with secondary code "20", the tertiary code picks one of
				// five rate arrays. In each case the transaction's Amount is written into every
				// year in its range.
				if (illustrationTransactionsSDITprimaryType322051 == constantDefaultintervalvalue_2_2) {
				if (illustrationTransactionsSDITsecondaryType322051 == constantDefaultintervalvalue_20_3) {
				if (illustrationTransactionsSDITtertiaryType322051 == constantDefaultintervalvalue_201) {
				int doLoopIterator322051 = 0;
				for (; doLoopIterator322051 < loopEndMinLoopStart322051; doLoopIterator322051++)
				{
				int iteratorLoopVariable2322051 = doLoopIterator322051;
				int loopIndexToUpdate322051 = startDateLoopFrom322051 + iteratorLoopVariable2322051;
				marginalTaxRateOnInterestArray_MEH[loopIndexToUpdate322051] = illustrationTransactionsSDITamount322051;
				}
				}
				if (illustrationTransactionsSDITtertiaryType322051 == constantDefaultintervalvalue_202) {
				int doLoopIterator2322051 = 0;
				for (; doLoopIterator2322051 < loopEndMinLoopStart322051; doLoopIterator2322051++)
				{
				int iteratorLoopVariable2_2322051 = doLoopIterator2322051;
				int loopIndexToUpdate2322051 = startDateLoopFrom322051 + iteratorLoopVariable2_2322051;
				marginalTaxRateOnDividendsArray_MEH[loopIndexToUpdate2322051] = illustrationTransactionsSDITamount322051;
				}
				}
				if (illustrationTransactionsSDITtertiaryType322051 == constantDefaultintervalvalue_203) {
				int doLoopIterator3322051 = 0;
				for (; doLoopIterator3322051 < loopEndMinLoopStart322051; doLoopIterator3322051++)
				{
				int iteratorLoopVariable2_3322051 = doLoopIterator3322051;
				int loopIndexToUpdate3322051 = startDateLoopFrom322051 + iteratorLoopVariable2_3322051;
				shareholderDividendTaxRateArray[loopIndexToUpdate3322051] = illustrationTransactionsSDITamount322051;
				}
				}
				if (illustrationTransactionsSDITtertiaryType322051 == constantDefaultintervalvalue_204) {
				int doLoopIterator4322051 = 0;
				for (; doLoopIterator4322051 < loopEndMinLoopStart322051; doLoopIterator4322051++)
				{
				int iteratorLoopVariable2_4322051 = doLoopIterator4322051;
				int loopIndexToUpdate4322051 = startDateLoopFrom322051 + iteratorLoopVariable2_4322051;
				corporateInvestmentTaxRateArray[loopIndexToUpdate4322051] = illustrationTransactionsSDITamount322051;
				}
				}
				if (illustrationTransactionsSDITtertiaryType322051 == constantDefaultintervalvalue_205) {
				int doLoopIterator5322051 = 0;
				for (; doLoopIterator5322051 < loopEndMinLoopStart322051; doLoopIterator5322051++)
				{
				int iteratorLoopVariable2_5322051 = doLoopIterator5322051;
				int loopIndexToUpdate5322051 = startDateLoopFrom322051 + iteratorLoopVariable2_5322051;
				corporateOperatingTaxRateArray[loopIndexToUpdate5322051] = illustrationTransactionsSDITamount322051;
				}
				}
				}
				}
				// Primary "5" with secondary "53" copies Amount into the scheduled loan amount for
				// each year in range, whatever the tertiary code.
				if (illustrationTransactionsSDITprimaryType322051 == constantDefaultintervalvalue_5_2) {
				if (illustrationTransactionsSDITsecondaryType322051 == constantDefaultintervalvalue_53) {
				int doLoopIterator7322051 = 0;
				for (; doLoopIterator7322051 < loopEndMinLoopStart322051; doLoopIterator7322051++)
				{
				int iteratorLoopVariable2_7322051 = doLoopIterator7322051;
				int loopIndexToUpdate7322051 = startDateLoopFrom322051 + iteratorLoopVariable2_7322051;
				scheduledLoansAmountArray[loopIndexToUpdate7322051] = illustrationTransactionsSDITamount322051;
				}
				}
				}
				// Primary "5" with secondary "530" splits on tertiary "3501". That code marks the
				// years as solve-for years and fills the solve data, and any other tertiary code
				// writes Amount as the loan interest rate.
				if (illustrationTransactionsSDITprimaryType322051 == constantDefaultintervalvalue_5_2) {
				if (illustrationTransactionsSDITsecondaryType322051 == constantDefaultintervalvalue_530) {
				if (illustrationTransactionsSDITtertiaryType322051 == constantDefaultintervalvalue_3501) {
				int doLoopIterator9322051 = 0;
				for (; doLoopIterator9322051 < loopEndMinLoopStart322051; doLoopIterator9322051++)
				{
				int iteratorLoopVariable2_9322051 = doLoopIterator9322051;
				int loopIndexToUpdate9322051 = startDateLoopFrom322051 + iteratorLoopVariable2_9322051;
				// The indicator is set to 1 and the transaction's Amount is not used in this
				// branch.
				solveForScheduledLoanIndicatorArray[loopIndexToUpdate9322051] = constantDefaultintervalvalue_1;
				}
				// These keys are overwritten by each matching transaction, so the last one in
				// collection order sets the target type and start year. SolveForStartYearKey holds
				// the one-based start year, not the array index.
				AsHelper.CollectionSetValue(solveForDataCollection, "SolveForTargetTriggerKey", constantDefaultintervalvalue_1);
				AsHelper.CollectionSetValue(solveForDataCollection, "TargetSolveTypeKey", illustrationTransactionsSDITsecondaryType322051);
				AsHelper.CollectionSetValue(solveForDataCollection, "SolveForStartYearKey", coiIllusYearOfTxnStart322051);
				}
				// Runs only for a 5/530 transaction with any tertiary code other than "3501", so
				// each such transaction updates only one of the two arrays.
				if (illustrationTransactionsSDITtertiaryType322051 != constantDefaultintervalvalue_3501) {
				int doLoopIterator10322051 = 0;
				for (; doLoopIterator10322051 < loopEndMinLoopStart322051; doLoopIterator10322051++)
				{
				int iteratorLoopVariable2_10322051 = doLoopIterator10322051;
				int loopIndexToUpdate10322051 = startDateLoopFrom322051 + iteratorLoopVariable2_10322051;
				loanInterestRateArray[loopIndexToUpdate10322051] = illustrationTransactionsSDITamount322051;
				}
				}
				}
				}
				}
				}
			}
			// The arrays are stored by reference, and every list has exactly yearsToIllustrate
			// entries because the loops only replace existing slots.
			AsHelper.CollectionSetValue(aPIOutputData_2, "MarginalTaxRateOnInterestArrayKey", marginalTaxRateOnInterestArray_MEH);
			AsHelper.CollectionSetValue(aPIOutputData_2, "MarginalTaxRateOnDividendsArrayKey", marginalTaxRateOnDividendsArray_MEH);
			AsHelper.CollectionSetValue(aPIOutputData_2, "CorporateInvestmentTaxRateArrayKey", corporateInvestmentTaxRateArray);
			AsHelper.CollectionSetValue(aPIOutputData_2, "CorporateOperatingTaxRateArrayKey", corporateOperatingTaxRateArray);
			AsHelper.CollectionSetValue(aPIOutputData_2, "ShareholderDividendTaxRateArrayKey", shareholderDividendTaxRateArray);
			AsHelper.CollectionSetValue(aPIOutputData_2, "ScheduledLoansAmountArrayKey", scheduledLoansAmountArray);
			AsHelper.CollectionSetValue(aPIOutputData_2, "LoanInterestRateArrayKey", loanInterestRateArray);
			AsHelper.CollectionSetValue(aPIOutputData_2, "SolveForScheduledLoanIndicatorArrayKey", solveForScheduledLoanIndicatorArray);
			AsHelper.CollectionSetValue(aPIOutputData_2, "SolveForDataCollectionKey", solveForDataCollection);
			// All generated arrays and the solve-for dictionary are nested under a single key of
			// the input collection rather than placed at its top level.
			AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InputArraysCollectionKey", aPIOutputData_2);
			// Returns the same dictionary instance that was passed in, now with the added entry.
			return StratIllustrationInputDataCollection;
		}
	}
}
