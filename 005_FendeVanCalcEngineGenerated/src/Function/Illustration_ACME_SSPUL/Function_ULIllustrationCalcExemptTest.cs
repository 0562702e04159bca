/*
 * Takes the yearly exempt-test step for a scenario. It first snapshots the summed UL, term and
 * fund ETP face amounts and two fund blended rates into a new dictionary, stored in
 * ScenarioDataCollection under BOYETPsDataCollectionKey. It then passes the scenario collection
 * through a fixed chain of functions, each receiving the collection returned by the one before. In
 * the middle of the chain, the ETP blended rates are recomputed and written back before the
 * remaining steps run. The method returns the collection produced by the last step.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

#endregion
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcExemptTest
	{

	/// <summary>
	/// Resolved from the Ninject kernel once, when the class is first used, and shared by every
	/// call; all conversions and dictionary reads and writes in this method go through it.
	/// </summary>
	private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Execute the Function
		/// </summary>
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> ScenarioDataCollection, Dictionary<String, Object> OutputArraysCollection)
        {
        #region local constants

        double LARGE_NUMBER = AsHelper.ToDouble(999999999999L);

        int ONE = AsHelper.ToInt(1);

        double ONE_D = AsHelper.ToDouble(1);

        double ZERO_D = AsHelper.ToDouble(0);

        int ZERO = AsHelper.ToInt(0);

        int MINUSONE = AsHelper.ToInt(-1);

        double MINUSONE_D = AsHelper.ToDouble(-1);

        String UL_TEST_CHECKED = Convert.ToString("CHECKED");

        String UL_TEST_UNCHECKED = Convert.ToString("UNCHECKED");

        Boolean TRUE = AsHelper.ToBool(true);

        Boolean FALSE = AsHelper.ToBool(false);

        String QUALIFY_250_FAIL = Convert.ToString("01");

        String QUALIFY_250_PASS = Convert.ToString("00");

        int IS_250_QUALIFIED = AsHelper.ToInt(1);

        int NOT_250_QUALIFIED = AsHelper.ToInt(0);

        String NA = Convert.ToString("NA");

        double EXEMPT_TEST_SCALAR = AsHelper.ToDouble(3.141592);

        int EXEMPT_TEST_250_PERCENT_TEST_FLAG = AsHelper.ToInt(2);
            
        #endregion

// The direct cast throws InvalidCastException if the stored value is not a Dictionary<String,
// Object>.
Dictionary<String, Object> ETPsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
const string BOY_ETPS_KEY = "BOYETPsDataCollectionKey";
Dictionary<String, Object> BOYETPsDataCollection = new Dictionary<String, Object>();

// ----------------------------------------------
// Update the various ETP Layers that can change states (UL/Fund/Term) layers.
// ----------------------------------------------
// Make a copy of these values because they will be modified for illustration purposes by UL layers

object BOY_ETP_UL_FA = ((List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey")).Sum().Value;
// Sum over a List<double?> skips null entries and returns 0 for an empty list, so .Value always
// has a total here; for example, {100000, null, 50000} gives 150000.
object BOY_ETP_TERM_FA = ((List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey")).Sum().Value;
object BOY_ETP_FUND_FA = ((List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey")).Sum().Value;
object BOY_ETP_FUND_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
object BOY_ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
// The totals and rates go into a fresh dictionary, so later changes to the ETP arrays or rates
// leave this beginning-of-year snapshot as it was.
AsHelper.CollectionSetValue( BOYETPsDataCollection, "BOY_ETP_UL_FAKey", BOY_ETP_UL_FA );
AsHelper.CollectionSetValue( BOYETPsDataCollection, "BOY_ETP_TERM_FAKey", BOY_ETP_TERM_FA );
AsHelper.CollectionSetValue( BOYETPsDataCollection, "BOY_ETP_FUND_FAKey", BOY_ETP_FUND_FA );
AsHelper.CollectionSetValue( BOYETPsDataCollection, "BOY_ETP_FUND_RESTART_Blended_RateKey", BOY_ETP_FUND_RESTART_Blended_Rate );
AsHelper.CollectionSetValue( BOYETPsDataCollection, "BOY_ETP_FUND_Blended_RateKey", BOY_ETP_FUND_Blended_Rate );

// keep copy of beginning of year ETP data

 AsHelper.CollectionSetValue(ScenarioDataCollection, BOY_ETPS_KEY, BOYETPsDataCollection);

// Update ETP Face Amount Layer to Include the affects of any prior Exempt Test Restarts

ScenarioDataCollection = Function_ULIllustrationProcessETPFaceChange.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection);

// ----------------------------------------------
// Recalculate ETP Blended Rates Due to Restart / ETP Layer changes
// ----------------------------------------------

ETPsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
// The ETP dictionary is read again just above because the face change step returns the scenario
// collection. Writing the recomputed rates straight back matters because every later step receives
// only the scenario collection and reads the rates from there.
ETPsDataCollection = Function_ULIllustrationGetETPBlendedRates.Execute(illusCtx, ETPsDataCollection);
AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollection);

// FALSE is passed as the flag argument to this step and the next one. Each call takes the
// collection returned by the previous call, so reordering them changes which values each step
// sees.
ScenarioDataCollection = Function_ULIllustrationRunExemptTestCalculation.Execute(illusCtx, FALSE, ScenarioDataCollection);

ScenarioDataCollection = Function_ULIllustrationRunExemptTest250PercentTest.Execute(illusCtx, FALSE, ScenarioDataCollection, OutputArraysCollection);
ScenarioDataCollection = Function_ULIllustrationExemptTestCalcFaceIncrease.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection);
ScenarioDataCollection = Function_ULIllustrationExemptTestUpdateETPLayers.Execute(illusCtx, ScenarioDataCollection);
ScenarioDataCollection = Function_ULIllustrationExemptTestUpdateFundValue.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection);

ScenarioDataCollection = Function_ULIllustrationUpdateULExemptLayers.Execute(illusCtx, ScenarioDataCollection);
ScenarioDataCollection = Function_ULIllustrationCalcAccumulationFund.Execute(illusCtx, ScenarioDataCollection);
// This may be a different instance from the one passed in, since it is whatever the last step
// returned.
return ScenarioDataCollection;
            
        }
	}
}
