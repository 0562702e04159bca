/*
 * Runs one illustration month's policy-value steps in a fixed sequence and hands the output arrays
 * back to the caller. The one-based month read from the scenario data becomes a zero-based index
 * for the first step. Every step then takes the scenario collection returned by the step before
 * it, so a later step can read values an earlier one stored, and the last collection is returned.
 * The output arrays are passed into the transfer-value step and are also exposed through the ref
 * parameter.
 */
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcMiscPolicyValues
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call; an exception while resolving surfaces as a TypeInitializationException.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static Dictionary<string, object> Execute(
			IllustrationContext illusCtx,
		Dictionary<string, object> ScenarioDataCollection,
Dictionary<string, object> OutputArraysCollection,
ref Dictionary<string, object> oOutputArraysCollection)
		{
		//---------------------------------------
		// Begin Flow Chart Logic
		//---------------------------------------
		bool RPUTriggeredFlag = false;
int IllusMonth = 0;
int IMValue = 0;
Dictionary<string, object> l_OutputArraysCollection = new Dictionary<string, object>();//d
		//001
RPUTriggeredFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey")); //i0002
IllusMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")); //i0003
// IllustrationMonthKey holds a one-based month, so month 1 gives index 0 for the NCPI step and
// month 13 gives index 12.
IMValue = AsHelper.ToInt(IllusMonth - 1); //i0004
// Reassigning ScenarioDataCollection after each call keeps the sequence working even if a step
// returns a different dictionary from the one it was given.
ScenarioDataCollection = Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx, IMValue,ScenarioDataCollection); //P0005
ScenarioDataCollection = Function_ULIllustrationCalcPolicyACB.Execute(illusCtx, ScenarioDataCollection); //P0006
ScenarioDataCollection = Function_ULIllustrationCalcNetAmountAtRisk.Execute(illusCtx, ScenarioDataCollection); //P0007
ScenarioDataCollection = Function_ULIllustrationCalcPolicyDeathBenefit.Execute(illusCtx, ScenarioDataCollection); //P0008
ScenarioDataCollection = Function_ULIllustrationCalcPolicyCSV.Execute(illusCtx, ScenarioDataCollection); //P0009
ScenarioDataCollection = Function_ULIllustrationCalcTransferValues.Execute(illusCtx, ScenarioDataCollection,OutputArraysCollection); //P0010
ScenarioDataCollection = Function_ULIllustrationCalcPolicyCDA.Execute(illusCtx, ScenarioDataCollection); //P0011
l_OutputArraysCollection = new Dictionary<string, object>(); //i0012
// The output arrays go into a fresh dictionary under RenameKey and are read back with a cast,
// which throws InvalidCastException if the stored object is not a Dictionary<string, object>.
AsHelper.CollectionSetValue(l_OutputArraysCollection, "RenameKey", OutputArraysCollection); //i0013
oOutputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(l_OutputArraysCollection, "RenameKey"); //i0014
return ScenarioDataCollection; //T0015
		//---------------------------------------
		// End Flow Chart Logic
		//---------------------------------------
		}
	}
}
