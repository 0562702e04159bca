/*
 * Runs the distribution stage of a UL illustration by chaining six steps over one scenario
 * dictionary: guaranteed cash value, surrender charges, CalcPrelimACB, withdrawals, loans and
 * CalcPrelimACB2. Each step receives the dictionary the previous one returned, so the call order
 * is the order in which the scenario data is built up. The three middle steps also get the output
 * arrays dictionary by ref and may replace it. The final reference is handed back to the caller
 * through oOutputArraysCollection.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections.Generic;
    
	public static class Function_ULIllustrationProcessDistributions
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call to Execute.
		/// </summary>
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
	    /// <summary>
	    /// Returns the scenario dictionary as the last step leaves it. The caller's own
	    /// OutputArraysCollection variable is not rebound, so the caller must read the updated
	    /// arrays from oOutputArraysCollection.
	    /// </summary>
	    public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> SolveForDataCollection, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection, ref System.Collections.Generic.Dictionary<string, object> oOutputArraysCollection)
		{
			var LargeNumberValue = default(Double); // Natural
			var IntegerOne = default(Int32); // Natural
			var NumberOne = default(Double); // Natural
			var NumberZero = default(Double); // Natural
			var ZeroIndexValue = default(Int32); // Natural
			var NegativeOneIndexValue = default(Int32); // Natural
			var NumberNegativeOne = default(Double); // Natural
			var CheckedValue = default(String); // Natural
			var UncheckedField = default(String); // Natural
			var BooleanTrue = default(Boolean); // Natural
			var BooleanFalse = default(Boolean); // Natural
			var TwoDigitString1 = default(String); // Natural
			var TwoDigitString0 = default(String); // Natural
			var NumberOneIntValue = default(Int32); // Natural
			var ZeroIntValue = default(Int32); // Natural
			var StringNA = default(String); // Natural
			var ConstantPIValue = default(Double); // Natural
			var IntegerTwo = default(Int32); // Natural
			// Each of these locals is set from a fixed literal through AsHelper or Convert.
			LargeNumberValue = AsHelper.ToDouble(999999999999); // MISSING DOC
			IntegerOne = AsHelper.ToInt(1); // MISSING DOC
			NumberOne = AsHelper.ToDouble(1); // MISSING DOC
			NumberZero = AsHelper.ToDouble(0); // MISSING DOC
			ZeroIndexValue = AsHelper.ToInt(0); // MISSING DOC
			NegativeOneIndexValue = AsHelper.ToInt(-1); // MISSING DOC
			NumberNegativeOne = AsHelper.ToDouble(-1d); // MISSING DOC
			CheckedValue = Convert.ToString("CHECKED"); // MISSING DOC
			UncheckedField = Convert.ToString("UNCHECKED"); // MISSING DOC
			BooleanTrue = AsHelper.ToBool(true); // MISSING DOC
			BooleanFalse = AsHelper.ToBool(false); // MISSING DOC
			TwoDigitString1 = Convert.ToString("01"); // MISSING DOC
			TwoDigitString0 = Convert.ToString("00"); // MISSING DOC
			NumberOneIntValue = AsHelper.ToInt(1); // MISSING DOC
			ZeroIntValue = AsHelper.ToInt(0); // MISSING DOC
			StringNA = Convert.ToString("NA"); // MISSING DOC
			ConstantPIValue = AsHelper.ToDouble(3.141592); // MISSING DOC
			IntegerTwo = AsHelper.ToInt(2); // MISSING DOC
			// Each step reads from and writes into the scenario dictionary returned by the one
			// before, so reordering these calls changes which values each step sees.
			ScenarioDataCollection = Function.Illustration_ACME_SUL.Function_ULIllustrationCalcGuaranteedCashValue.Execute(illusCtx, ScenarioDataCollection);
			ScenarioDataCollection = Function.Illustration_ACME_SUL.Function_ULIllustrationCalcSurrenderCharges.Execute(illusCtx, ScenarioDataCollection);
			// Passing OutputArraysCollection by ref lets this step and the next two replace the
			// local reference; later steps and the wrapping below use whatever reference they
			// leave.
			ScenarioDataCollection = Function.Illustration_ACME_SUL.Function_ULIllustrationCalcPrelimACB.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection, ref OutputArraysCollection);
			ScenarioDataCollection = Function.Illustration_ACME_SUL.Function_ULIllustrationProcessWithdrawals.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection, OutputArraysCollection, ref OutputArraysCollection);
			ScenarioDataCollection = Function.Illustration_ACME_SUL.Function_ULIllustrationProcessLoans.Execute(illusCtx, SolveForDataCollection, ScenarioDataCollection, OutputArraysCollection, ref OutputArraysCollection);
			ScenarioDataCollection = Function.Illustration_ACME_SUL.Function_ULIllustrationCalcPrelimACB2.Execute(illusCtx, ScenarioDataCollection);
			var LocalDictionary = default(Dictionary<string, object>); // Natural
			LocalDictionary = new Dictionary<String, Object>();
			// The arrays are stored under RenameKey in a fresh dictionary and read back with a
			// cast, so the cast throws if the item comes back as anything other than
			// Dictionary<string, object>.
			AsHelper.CollectionSetValue(LocalDictionary, (String)@"RenameKey", OutputArraysCollection); // MISSING DOC
			oOutputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(LocalDictionary, (String)@"RenameKey");
			return ScenarioDataCollection;
		}
	}
}
