/*
 * Runs one universal life illustration request. Input data is first gathered into a shared
 * collection, and then each illustration basis of the policy's first illustration request is
 * processed in turn. The solve trigger and stop option decide whether a basis gets a specified or
 * a target-solve scenario. For stop option "03", further steps add commissions, validation, IRRs
 * and years in force. An anchor basis (indicator 1) also rewrites the input arrays that later
 * bases read. Scenarios are stored under 1-based integer keys, then the scenario count is added
 * and common output arrays are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationProcessRequest
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call of Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, object IllustrationRequestObject)
        {
            // Fixed values that the branches below compare against. Lit_05 ("01") and Lit_10
            // ("03") are stop options, Int_153 (1) and Int_154 (0) are solve-trigger and
            // anchor-flag values, Int_151 (1) turns an index into a key, and Lit_163 fills the
            // solve type fields.
            var Lit_01 = Convert.ToString("01") ;
            var Lit_02 = Convert.ToString("02") ;
            var Lit_05 = Convert.ToString("01") ;
            var Lit_06 = Convert.ToString("02") ;
            var Lit_09 = Convert.ToString("01") ;
            var Lit_10 = Convert.ToString("03") ;
            var Lit_13 = Convert.ToString("01") ;
            var Lit_14 = Convert.ToString("12") ;
            var Lit_17 = Convert.ToString("T10") ;
            var Lit_18 = Convert.ToString("T10RPB") ;
            var Lit_19 = Convert.ToString("T15") ;
            var Lit_20 = Convert.ToString("T20") ;
            var Lit_21 = Convert.ToString("T30") ;
            var Lit_25 = Convert.ToString("01") ;
            var Lit_26 = Convert.ToString("02") ;
            var Lit_27 = Convert.ToString("03") ;
            var Lit_30 = Convert.ToString("01") ;
            var Lit_31 = Convert.ToString("03") ;
            var Lit_34 = Convert.ToString("02") ;
            var Lit_35 = Convert.ToString("04") ;
            var Lit_36 = Convert.ToString("37") ;
            var Lit_39 = Convert.ToString("01") ;
            var Lit_40 = Convert.ToString("35") ;
            var Lit_41 = Convert.ToString("20") ;
            var Lit_42 = Convert.ToString("07") ;
            var Lit_43 = Convert.ToString("00") ;
            var Lit_46 = Convert.ToString("01") ;
            var Lit_47 = Convert.ToString("02") ;
            var Lit_50 = Convert.ToString("01") ;
            var Lit_51 = Convert.ToString("02") ;
            var Lit_54 = Convert.ToString("00") ;
            var Lit_55 = Convert.ToString("11") ;
            var Lit_56 = Convert.ToString("10") ;
            var Lit_57 = Convert.ToString("79") ;
            var Lit_60 = Convert.ToString("01") ;
            var Lit_61 = Convert.ToString("04") ;
            var Lit_62 = Convert.ToString("71") ;
            var Lit_63 = Convert.ToString("34") ;
            var Lit_67 = Convert.ToString("01") ;
            var Lit_68 = Convert.ToString("02") ;
            var Lit_69 = Convert.ToString("03") ;
            var Lit_70 = Convert.ToString("04") ;
            var Lit_71 = Convert.ToString("01") ;
            var Lit_72 = Convert.ToString("02") ;
            var Lit_73 = Convert.ToString("34") ;
            var Lit_76 = Convert.ToString("300") ;
            var Lit_77 = Convert.ToString("341") ;
            var Lit_78 = Convert.ToString("301") ;
            var Lit_79 = Convert.ToString("340") ;
            var Lit_80 = Convert.ToString("701") ;
            var Lit_81 = Convert.ToString("700") ;
            var Lit_82 = Convert.ToString("3401") ;
            var Lit_83 = Convert.ToString("3402") ;
            var Lit_84 = Convert.ToString("3403") ;
            var Lit_88 = Convert.ToString("131") ;
            var Lit_89 = Convert.ToString("137") ;
            var Lit_90 = Convert.ToString("520") ;
            var Lit_91 = Convert.ToString("530") ;
            var Lit_95 = Convert.ToString("700") ;
            var Lit_96 = Convert.ToString("701") ;
            var Lit_99 = Convert.ToString("01") ;
            var Lit_100 = Convert.ToString("02") ;
            var Lit_103 = Convert.ToString("01") ;
            var Lit_104 = Convert.ToString("02") ;
            var Lit_105 = Convert.ToString("03") ;
            var Lit_108 = Convert.ToString("01") ;
            var Lit_109 = Convert.ToString("02") ;
            var Lit_112 = Convert.ToString("01") ;
            var Lit_113 = Convert.ToString("02") ;
            var Lit_114 = Convert.ToString("03") ;
            var Lit_115 = Convert.ToString("04") ;
            var Lit_116 = Convert.ToString("05") ;
            var Lit_119 = Convert.ToString("01") ;
            var Lit_120 = Convert.ToString("02") ;
            var Lit_121 = Convert.ToString("03") ;
            var Lit_122 = Convert.ToString("04") ;
            var Lit_123 = Convert.ToString("22") ;
            var Lit_124 = Convert.ToString("34") ;
            var Lit_126 = Convert.ToString("75") ;
            var Lit_127 = Convert.ToString("76") ;
            var Lit_128 = Convert.ToString("77") ;
            var Lit_129 = Convert.ToString("78") ;
            var Lit_131 = Convert.ToString("08") ;
            var Lit_133 = Convert.ToString("80") ;
            var Lit_136 = Convert.ToString("01") ;
            var Lit_137 = Convert.ToString("02") ;
            var Int_150 = AsHelper.ToInt(3) ;
            var Int_151 = AsHelper.ToInt(1) ;
            var Int_152 = AsHelper.ToInt(2) ;
            var Dbl_999999999999L = AsHelper.ToDouble(999999999999L) ;
            var Int_153 = AsHelper.ToInt(1) ;
            var Dbl_THE_NUMBER_ONE = AsHelper.ToDouble(1) ;
            var Dbl_THE_NUMBER_ZERO = AsHelper.ToDouble(0) ;
            var Int_154 = AsHelper.ToInt(0) ;
            var Int_THE_NUMBER_NEGATIVE_ONE = AsHelper.ToInt(-1) ;
            var Dbl_THE_NUMBER_NEGATIVE_ONE = AsHelper.ToDouble(-1.0) ;
            var Lit_156 = Convert.ToString("CHECKED") ;
            var Lit_157 = Convert.ToString("UNCHECKED") ;
            var Bool_True = AsHelper.ToBool(true) ;
            var Bool_False = AsHelper.ToBool(false) ;
            var Lit_158 = Convert.ToString("01") ;
            var Lit_159 = Convert.ToString("00") ;
            var Int_160 = AsHelper.ToInt(1) ;
            var Int_161 = AsHelper.ToInt(0) ;
            var Lit_163 = Convert.ToString("NA") ;
            var Dbl_PI_FIXED_SIX_DECIMAL = AsHelper.ToDouble(3.141592) ;
            var Int_TWO = AsHelper.ToInt(2) ;


            // The request GUID is the only key passed to the input-data step, and it is also the
            // value the per-basis GUID check compares against.
            var Strv_IllustrationRequestGUID = Convert.ToString(AsHelper.GetProperty(IllustrationRequestObject, "IllustrationRequestGUID"));
            var Strv_IllustrationStartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(IllustrationRequestObject, "StartDate"));
            var tmp_InputDataRequest = new Dictionary<string, object>();
            
            AsHelper.CollectionSetValue(tmp_InputDataRequest, "IllustrationRequestGUIDKey", Strv_IllustrationRequestGUID);
            
            var Ref_LocalErrorMessages = new Dictionary<string, object>();
            
            // The returned collection replaces the empty one and is read by key for the rest of
            // the method. It holds the illustrate flag, stop option, loop duration, months to
            // illustrate, segments data and input arrays.
            Ref_LocalErrorMessages = Function_ULIllustrationGetInputData.Execute(illusCtx, tmp_InputDataRequest, IllustrationRequestObject);
            // The direct cast throws if the stored input arrays are not a Dictionary<string,
            // object>.
            var Strv_IllustrationInputArrays = (Dictionary<string, object>)AsHelper.ItemAtIndex(Ref_LocalErrorMessages, "InputArraysCollectionKey");
            
            var Ref_IllustrationScenarios = new Dictionary<string, object>();
            
            var Ref_IndividualIllustrationScenario = new Dictionary<string, object>();
            
            var Int_IllustratedBasesCount = 0;
            
            // Only the first illustration request on the policy is used. First() throws when the
            // policy has no requests, and the cast throws if that request is not a
            // BaseIllustrationRequestDcl.
            var Refl_IllustrationBases = ((BaseIllustrationRequestDcl)illusCtx.Policy.IllustrationRequests.First()).IllustrationBases;
            for (var idx_Refl_IllustrationBases = 0; idx_Refl_IllustrationBases < Refl_IllustrationBases.Count; idx_Refl_IllustrationBases++)
            {
                var tmp_ConditionValues = new Dictionary<string, object>{ {"IllustrationRequestGUID", Strv_IllustrationRequestGUID}};
                // A basis is processed unless the condition helper reports its condition false for
                // this request GUID. The helper is resolved from the kernel on every pass.
                if(!NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(tmp_ConditionValues, Refl_IllustrationBases[idx_Refl_IllustrationBases]))
                {
                var Ref_IndividualIllustrationBasis= Refl_IllustrationBases[idx_Refl_IllustrationBases];
                
                // The GUID is read again from the same request object and compared with the value
                // captured at the start.
                var tmp_RequestGUID = Convert.ToString(AsHelper.GetProperty( IllustrationRequestObject, "IllustrationRequestGUID"));
                if (tmp_RequestGUID == Strv_IllustrationRequestGUID)
                {
                var Int_IllustrationBasisArrayIndex = idx_Refl_IllustrationBases;
                
                // The key is the basis index plus one. Skipped bases leave gaps: if bases 0 and 2
                // pass and basis 1 is skipped, keys 1 and 3 are written and the count ends at 3.
                Int_IllustratedBasesCount= Int_IllustrationBasisArrayIndex + Int_151;
                
                var Bool_IllustratePolicy = AsHelper.ToBool(AsHelper.ItemAtIndex(Ref_LocalErrorMessages, "IllustratePolicyKey"));
                // When the illustrate flag is false, none of the scenario steps run. The entry
                // stored below is then whatever scenario the variable already holds: the previous
                // basis's scenario, or the initial empty dictionary.
                if (Bool_IllustratePolicy == Bool_True)
                {
                var Strv_IllustrationStopOptionKey = Convert.ToString(AsHelper.ItemAtIndex(Ref_LocalErrorMessages, "IllustrationStopOptionKey"));
                
                // Starts from the trigger held in the input arrays, which may already have been
                // changed for an earlier basis.
                var Int_SolveForTargetTriggerKey = AsHelper.ToInt(AsHelper.ItemAtIndex(Strv_IllustrationInputArrays, "SolveForTargetTriggerKey"));
                // Stop option "01" forces a non-target run. The trigger is set to 0 and written
                // back into the input arrays, so later bases read 0 as well.
                if (Strv_IllustrationStopOptionKey == Lit_05)
                {
                     Int_SolveForTargetTriggerKey = Int_154;
                     AsHelper.CollectionSetValue(Strv_IllustrationInputArrays, "SolveForTargetTriggerKey", Int_SolveForTargetTriggerKey);
                }
                
                // An anchor indicator of 1 marks the basis whose results feed commissions,
                // validation and deposits below.
                var Strv_AnchorBasisIndicatorKey = AsHelper.ToInt(AsHelper.GetProperty(Ref_IndividualIllustrationBasis, "AnchorBasisIndicator"));
                // Trigger 0 builds solve settings of type "NA", gathers this basis's scenario
                // inputs and projects the specified scenario over the loop duration from the input
                // data.
                if (Int_SolveForTargetTriggerKey == Int_154)
                {
                var tmp_ScenarioSolveSettings = new Dictionary<string, object>();
                
                    AsHelper.CollectionSetValue(tmp_ScenarioSolveSettings, "SolveForTargetTriggerKey", Int_154);
                
                    AsHelper.CollectionSetValue(tmp_ScenarioSolveSettings, "TargetSolveTypeKey", Lit_163);
                
                    AsHelper.CollectionSetValue(tmp_ScenarioSolveSettings, "TargetSolveSubTypeKey", Lit_163);
                
                var Ref_NonTargetScenarioInputData = new Dictionary<string, object>();
                
                Ref_NonTargetScenarioInputData = Function_ULIllustrationGetScenarioInputData.Execute(illusCtx, Ref_IndividualIllustrationBasis, Ref_LocalErrorMessages, tmp_ScenarioSolveSettings);
                var Int_IllustrationYearsLoopDuration= AsHelper.ToInt(AsHelper.ItemAtIndex(Ref_LocalErrorMessages, "IllustrationYearsLoopDurationKey"));
                Ref_IndividualIllustrationScenario = Function_ULIllustrationSpecifiedScenario.Execute(illusCtx, Strv_IllustrationInputArrays, tmp_ScenarioSolveSettings, Ref_NonTargetScenarioInputData, Int_IllustrationYearsLoopDuration);
                }
                
                // A target solve needs trigger 1 together with stop option "03". Stop option "01"
                // can never reach this branch, because it set the trigger to 0 above. With any
                // other trigger value, the scenario is not recomputed for this basis.
                if (Int_SolveForTargetTriggerKey == Int_153)
                {
                if (Strv_IllustrationStopOptionKey == Lit_10)
                {
                     // The input collection is passed by ref, so the solve may replace the
                     // collection that every later step and basis reads.
                     Ref_IndividualIllustrationScenario = Function_ULIllustrationApplyTargetSolve.Execute(illusCtx, Ref_IndividualIllustrationBasis, ref Ref_LocalErrorMessages);
                }
                }
                
                // Records on the scenario which trigger value produced it.
                AsHelper.CollectionSetValue(Ref_IndividualIllustrationScenario, "SolveForTargetTriggerKey", Int_SolveForTargetTriggerKey);
                
                // The remaining steps run only for stop option "03".
                if (Strv_IllustrationStopOptionKey == Lit_10)
                {
                if (Strv_AnchorBasisIndicatorKey == Int_153)
                {
                     // Commission calculation runs only for the anchor basis.
                     Ref_IndividualIllustrationScenario = Function_ULIllustrationCalcCommissions.Execute(illusCtx, Ref_LocalErrorMessages, Ref_IndividualIllustrationScenario);
                }
                
                if (Strv_AnchorBasisIndicatorKey == Int_153)
                {
                var Strv_P_SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(Ref_LocalErrorMessages, "SegmentsDataCollectionKey");
                
                     // The anchor scenario is validated against the segments data from the input
                     // collection, and the validated result replaces it.
                     Ref_IndividualIllustrationScenario = Function_ULIllustrationValidateScenario.Execute(illusCtx, Strv_P_SegmentsDataCollection, Ref_IndividualIllustrationScenario);
                }
                
                if (Strv_AnchorBasisIndicatorKey == Int_153)
                {
                var Nbr_MonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(Ref_LocalErrorMessages, "MonthsToIllustrateKey"));
                
                     // The anchor scenario's deposits are turned into new input arrays over the
                     // months to illustrate.
                     Strv_IllustrationInputArrays = Function_ULIllustrationGetAnchorBasisDeposits.Execute(illusCtx, Nbr_MonthsToIllustrate, Strv_IllustrationInputArrays, Ref_IndividualIllustrationScenario);
                
                     // Writing the new arrays back into the input collection makes them visible to
                     // target solves and to collection-based steps for bases later in the list.
                     // Bases earlier in the list have already used the old arrays.
                     AsHelper.CollectionSetValue(Ref_LocalErrorMessages, "InputArraysCollectionKey", Strv_IllustrationInputArrays);
                }
                 // IRRs and years in force are computed for every illustrated basis under stop
                 // option "03", not only the anchor. Years in force also reads the input
                 // collection.
                 Ref_IndividualIllustrationScenario = Function_ULIllustrationCalcIRRs.Execute(illusCtx, Ref_IndividualIllustrationScenario);
                
                 Ref_IndividualIllustrationScenario = Function_ULIllustrationCalcYearsInForce.Execute(illusCtx, Ref_LocalErrorMessages, Ref_IndividualIllustrationScenario);
                }
                }
                // Stored under the integer key, so scenario entries share one dictionary with the
                // string-keyed count added after the loop.
                AsHelper.CollectionSetValue(Ref_IllustrationScenarios, Int_IllustratedBasesCount, Ref_IndividualIllustrationScenario);
                }
                }
            }
            // The count is the last processed basis index plus one, not the number of bases
            // processed. It is 0 when no basis passes.
            AsHelper.CollectionSetValue(Ref_IllustrationScenarios, "NumberOfScenariosKey", Int_IllustratedBasesCount);
            
            // Common output arrays are built from all stored scenarios and the input collection.
            // The dictionary returned by that step is what the caller receives.
            Ref_IllustrationScenarios = Function_ULIllustrationGetCommonOutputArrays.Execute(illusCtx, Ref_LocalErrorMessages, Ref_IllustrationScenarios);
            return Ref_IllustrationScenarios;
        }

    }
}
