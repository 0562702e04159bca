/*
 * Computes yearly cash surrender value columns for an illustration and writes them back into the
 * dividends dictionary. Yearly arrays are read from the dividends and premiums dictionaries. A
 * combined cash value list is built first, and every later list derives from it: the taxable
 * portion, the tax on that portion, the after-tax value and the year-over-year increase. Each
 * output list is sized through AsHelper.GetMinLength over its inputs, so the loops run only as far
 * as that size. The same dividends dictionary that is passed in is updated and returned.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	public static class Function_WLIllustrationCalcCSV
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is initialized and shared by every
		/// call.
		/// </summary>
		static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
		{
			int Var_DumOneInt = AsHelper.ToInt(1);
			double Var_DumZero = AsHelper.ToDouble((object)0);
			int Var_YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			List<double?> Var_Guar = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "GUARCSVArrayKey"));
			List<double?> Var_Puacsv = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "PUA_CSVArrayKey"));
			List<double?> Var_Enhance = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "EnhanceCSVArrayKey"));
			List<double?> Var_Deposit = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "DepositCSVArrayKey"));
			List<double?> Var_LoanBalance = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "LoanBalanceArrayKey"));
			List<int?> Var_LapseTrigger = (List<int?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "LapseTriggerArrayKey"));
			List<double?> Var_CsvArray = new List<double?> ();
			// Each entry reads .Value, so a null element in any of these input lists throws
			// InvalidOperationException.
			AsHelper.Resize(ref Var_CsvArray, AsHelper.GetMinLength(Var_LapseTrigger, Var_Guar, Var_Puacsv, Var_Enhance, Var_Deposit, Var_LoanBalance));
			for (int Var_CsvIndex = 0; Var_CsvIndex < Var_CsvArray.Count; Var_CsvIndex++)
			{
				// The lapse trigger acts as a multiplier, so 0 zeroes the year. For example,
				// trigger 1, guaranteed 100, paid-up additions 20, enhancement 5, deposit 10 and
				// loan 30 give 105.
				Var_CsvArray [Var_CsvIndex] = (double?)(Var_LapseTrigger [Var_CsvIndex].Value * (Var_Guar [Var_CsvIndex].Value + Var_Puacsv [Var_CsvIndex].Value + Var_Enhance [Var_CsvIndex].Value + Var_Deposit [Var_CsvIndex].Value - Var_LoanBalance [Var_CsvIndex].Value));
			}
			List<double?> Var_DoaCsvArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "DividendOfDepositArrayKey"));
			List<double?> Var_DumDividendOfDepositArray = new List<double?> ();
			AsHelper.Resize(ref Var_DumDividendOfDepositArray, AsHelper.GetMinLength(Var_DoaCsvArray));
			for (int Var_DepositIndex = 0; Var_DepositIndex < Var_DumDividendOfDepositArray.Count; Var_DepositIndex++)
			{
				Var_DumDividendOfDepositArray [Var_DepositIndex] = (double?)(AsHelper.Round(Var_DoaCsvArray [Var_DepositIndex].Value, 0));
			}
			List<double?> Var_Acb = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection, "ACBArrayKey"));
			List<double?> Var_DumACBArray = new List<double?> ();
			AsHelper.Resize(ref Var_DumACBArray, AsHelper.GetMinLength(Var_Acb));
			for (int Var_AcbIndex = 0; Var_AcbIndex < Var_DumACBArray.Count; Var_AcbIndex++)
			{
				// Negative adjusted cost base entries are raised to 0, so they can never enlarge
				// the taxable amount.
				Var_DumACBArray [Var_AcbIndex] = (double?)(AsHelper.MaxOf(Var_DumZero, Var_Acb [Var_AcbIndex].Value));
			}
			List<double?> Var_DumTaxableCsvArray = new List<double?> ();
			AsHelper.Resize(ref Var_DumTaxableCsvArray, AsHelper.GetMinLength(Var_CsvArray, Var_DumDividendOfDepositArray, Var_DumACBArray));
			for (int Var_TaxableIndex = 0; Var_TaxableIndex < Var_DumTaxableCsvArray.Count; Var_TaxableIndex++)
			{
				// Floored at zero, then rounded to 0 decimals. For example, 105 - 10 - 60 gives
				// 35, while 105 - 10 - 120 gives 0.
				Var_DumTaxableCsvArray [Var_TaxableIndex] = (double?)(AsHelper.Round(AsHelper.MaxOf(Var_CsvArray [Var_TaxableIndex].Value - Var_DumDividendOfDepositArray [Var_TaxableIndex].Value - Var_DumACBArray [Var_TaxableIndex].Value, Var_DumZero), 0));
			}
			List<double?> Var_MarginalTaxRateArray = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "MarginalTaxRateArrayKey"));
			List<double?> Var_DumTaxOnCsvArray = new List<double?> ();
			AsHelper.Resize(ref Var_DumTaxOnCsvArray, AsHelper.GetMinLength(Var_DumTaxableCsvArray, Var_MarginalTaxRateArray));
			for (int Var_TaxIndex = 0; Var_TaxIndex < Var_DumTaxOnCsvArray.Count; Var_TaxIndex++)
			{
				// For example, a taxable 35 at rate 0.4 gives a tax of 14.
				Var_DumTaxOnCsvArray [Var_TaxIndex] = (double?)(AsHelper.Round(Var_DumTaxableCsvArray [Var_TaxIndex].Value * Var_MarginalTaxRateArray [Var_TaxIndex].Value, 0));
			}
			List<double?> Var_DumAfterTaxCsvArray = new List<double?> ();
			AsHelper.Resize(ref Var_DumAfterTaxCsvArray, AsHelper.GetMinLength(Var_CsvArray, Var_DumTaxOnCsvArray));
			for (int Var_AfterTaxIndex = 0; Var_AfterTaxIndex < Var_DumAfterTaxCsvArray.Count; Var_AfterTaxIndex++)
			{
				// Uses the unrounded cash value from the first loop, so 105 - 14 gives 91.
				Var_DumAfterTaxCsvArray [Var_AfterTaxIndex] = (double?)(Var_CsvArray [Var_AfterTaxIndex].Value - Var_DumTaxOnCsvArray [Var_AfterTaxIndex].Value);
			}
			List<double?> Var_INCREMENT = new List<double?> (Var_YearsToIllustrate);
			// Pre-filled with zeros so that the indexed assignments below are valid and so that
			// years not reached by the loop report no increase.
			Var_INCREMENT.AddRange (Enumerable.Repeat<double?> (new double?(Var_DumZero), Var_YearsToIllustrate));
			int Var_CsvRowsFinal = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "LapseYearKey"));
			// Limits increments to the years before the lapse year. For example, 20 years with
			// lapse year 8 fills indices 0 to 6 and leaves the rest at 0.
			double Var_DumInt = AsHelper.MinOf(Var_YearsToIllustrate, Var_CsvRowsFinal - Var_DumOneInt);
			double Var_DumNear = Var_DumZero;
			for (int Var_DumIndex = 0; (Var_DumIndex < Var_DumInt); Var_DumIndex++)
			{
				int Var_DumForLoopCountCalcOneInt = Var_DumIndex;
				double Var_DumPrev = Var_DumNear;
				// Var_DumPrev starts at 0, so the first increment equals the first cash value. For
				// example, values 100, 150, 230 give increments 100, 50, 80.
				Var_DumNear = AsHelper.ToDouble(AsHelper.ItemAtIndex(Var_CsvArray, Var_DumForLoopCountCalcOneInt));
				double Var_DumTInt = AsHelper.ToDouble(AsHelper.Round(Var_DumNear - Var_DumPrev, 2));
				Var_INCREMENT [Var_DumForLoopCountCalcOneInt] = (double?)(Var_DumTInt);
			}
			// These writes go into the caller's own dictionary, so later readers of these keys see
			// the values computed here.
			AsHelper.CollectionSetValue(DividendsDataCollection, "CSVArrayKey", Var_CsvArray);
			AsHelper.CollectionSetValue(DividendsDataCollection, "TaxableCSVArrayKey", Var_DumTaxableCsvArray);
			AsHelper.CollectionSetValue(DividendsDataCollection, "TaxOnCSVArrayKey", Var_DumTaxOnCsvArray);
			AsHelper.CollectionSetValue(DividendsDataCollection, "AfterTaxCSVArrayKey", Var_DumAfterTaxCsvArray);
			AsHelper.CollectionSetValue(DividendsDataCollection, "CSVIncreaseArrayKey", Var_INCREMENT);
			return DividendsDataCollection;
		}
	}
}
