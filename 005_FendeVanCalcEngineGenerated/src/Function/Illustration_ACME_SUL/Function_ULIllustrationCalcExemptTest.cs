/*
 * Runs one illustration year's exempt-test sequence over a shared scenario dictionary. It first
 * sums the UL, term and fund face-amount arrays from the ETPs dictionary. It copies those sums and
 * two fund blended rates into a new BOY dictionary and stores that on the scenario. It then passes
 * the scenario through a fixed chain of Function_ULIllustration steps, each receiving the
 * dictionary the previous step returned. Between the face-change step and the exempt-test
 * calculation it recomputes the ETP blended rates and writes the ETPs dictionary back. The steps
 * exchange data through keyed entries in ScenarioDataCollection and OutputArraysCollection, so the
 * call order below is also the order in which values become available.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationCalcExemptTest
    {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper
.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns the dictionary handed back by the last step. Entries are also written into the
        /// caller's ScenarioDataCollection before the first step runs, so callers should continue
        /// with the returned reference rather than assume the one they passed in is current.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)
        {
                bool FalseValue = default(Boolean);
                System.Collections.Generic.Dictionary<string, object> ETPsDataCollection = default(System.Collections.Generic.Dictionary<string, object>);
                System.Collections.Generic.Dictionary<string, object> BOYETPsDataCollection = default(System.Collections.Generic.Dictionary<string, object>);
                System.Collections.Generic.List<double?> ETP_UL_FA_Array = default(System.Collections.Generic.List<double?>);
                double BOY_ETP_UL_FA = default(Double);
                System.Collections.Generic.List<double?> ETP_TERM_FA_Array = default(System.Collections.Generic.List<double?>);
                double BOY_ETP_TERM_FA = default(Double);
                System.Collections.Generic.List<double?> ETP_FUND_FA_Array = default(System.Collections.Generic.List<double?>);
                double BOY_ETP_FUND_FA = default(Double);
                double BOY_ETP_FUND_RESTART_Blended_Rate = default(Double);
                double BOY_ETP_FUND_Blended_Rate = default(Double);

            FalseValue = AsHelper.ToBool(false);
            ETPsDataCollection = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            BOYETPsDataCollection = new System.Collections.Generic.Dictionary<System.String, System.Object>();
            ETP_UL_FA_Array = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ETP_UL_FA_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?((Double)(0)), AsHelper.ToInt(0)));
            ETP_UL_FA_Array = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
            // Sum over double? skips null elements and yields 0 for an empty list, so .Value does
            // not throw in either case; for example {100000, null, 25000} gives 125000.
            BOY_ETP_UL_FA = (Double)System.Linq.Enumerable.Sum(ETP_UL_FA_Array).Value;
            AsHelper.CollectionSetValue(BOYETPsDataCollection, "BOY_ETP_UL_FAKey", BOY_ETP_UL_FA);
            ETP_TERM_FA_Array = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ETP_TERM_FA_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?((Double)(0)), AsHelper.ToInt(0)));
            ETP_TERM_FA_Array = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
            BOY_ETP_TERM_FA = (Double)System.Linq.Enumerable.Sum(ETP_TERM_FA_Array).Value;
            AsHelper.CollectionSetValue(BOYETPsDataCollection, "BOY_ETP_TERM_FAKey", BOY_ETP_TERM_FA);
            ETP_FUND_FA_Array = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
            ETP_FUND_FA_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?((Double)(0)), AsHelper.ToInt(0)));
            ETP_FUND_FA_Array = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
            BOY_ETP_FUND_FA = (Double)System.Linq.Enumerable.Sum(ETP_FUND_FA_Array).Value;
            AsHelper.CollectionSetValue(BOYETPsDataCollection, "BOY_ETP_FUND_FAKey", BOY_ETP_FUND_FA);
            // The two blended rates are copied as they currently stand in the ETPs dictionary;
            // nothing here recomputes them.
            BOY_ETP_FUND_RESTART_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
            AsHelper.CollectionSetValue(BOYETPsDataCollection, "BOY_ETP_FUND_RESTART_Blended_RateKey", BOY_ETP_FUND_RESTART_Blended_Rate);
            BOY_ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
            AsHelper.CollectionSetValue(BOYETPsDataCollection, "BOY_ETP_FUND_Blended_RateKey", BOY_ETP_FUND_Blended_Rate);
            // Stored before the face-change step, so the BOY entries hold the ETPs state as it was
            // on entry to this method, and later steps can read them under this key.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "BOYETPsDataCollectionKey", BOYETPsDataCollection);
            ScenarioDataCollection = Function_ULIllustrationProcessETPFaceChange.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection);
            // Re-read from the scenario instead of reusing the earlier local, because the
            // face-change step returns the scenario dictionary, and its current ETPs entry is the
            // one the blended-rate step must work on.
            ETPsDataCollection = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            // Rates are recomputed after the face change and stored back under the same key, so
            // the exempt-test calculation that follows reads them from the scenario.
            ETPsDataCollection = Function_ULIllustrationGetETPBlendedRates.Execute(illusCtx, ETPsDataCollection);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollection);
            // FalseValue, which holds false, is passed as the second argument to both test steps.
            ScenarioDataCollection = Function_ULIllustrationRunExemptTestCalculation.Execute(illusCtx, FalseValue, ScenarioDataCollection);
            ScenarioDataCollection = Function_ULIllustrationRunExemptTest250PercentTest.Execute(illusCtx, FalseValue, ScenarioDataCollection, OutputArraysCollection);
            // The remaining steps run in a fixed order, each taking the previous step's returned
            // dictionary; reordering them changes which stored values each step reads.
            ScenarioDataCollection = Function_ULIllustrationExemptTestCalcFaceIncrease.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection);
            ScenarioDataCollection = Function_ULIllustrationExemptTestUpdateETPLayers.Execute(illusCtx, ScenarioDataCollection);
            ScenarioDataCollection = Function_ULIllustrationExemptTestUpdateFundValue.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection);
            ScenarioDataCollection = Function_ULIllustrationUpdateULExemptLayers.Execute(illusCtx, ScenarioDataCollection);
            ScenarioDataCollection = Function_ULIllustrationCalcAccumulationFund.Execute(illusCtx, ScenarioDataCollection);
            return ScenarioDataCollection;
        }
    }
}
