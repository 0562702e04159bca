/*
 * Resets the solve-for state in SolveForDataCollection before a strategy illustration solve
 * starts, and returns that dictionary. When the target solve type equals the constant "530", the
 * tolerance is set to 1. The exit, failed and last-trial bound flags are set to false. Six empty
 * List<double?> histories are stored for low-bound, high-bound and all-trial amounts and results.
 * Function_StratIllustrationGetTrialAmount later reads these keys back, casting them to
 * List<double?>, counting the bound lists and appending to the trial amount list, so they must
 * hold lists before its first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
    {
    public static class Function_StratIllustrationGetSolveForData
        {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, object> Execute( IllustrationContext illusCtx, Dictionary<string, object> SolveForDataCollection )
            {
            //THIS FUNCTION INITIALIZES VARIABLES WHICH GOVERN HOW THE STRATEGY ILLUSTRATION SOLVE PROCESS IS COMPLETED.

            const bool fFalse = false;
            const string fTargetSolveTypeTargetValue = "530";

            var TargetSolveTypeKey      = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));

            // The tolerance is forced to 1 only for this solve type; any other type keeps the
            // QualaTroleranceKey value already in the collection, which GetTrialAmount then uses
            // as its bracket width and step.
            if (TargetSolveTypeKey == fTargetSolveTypeTargetValue)
                {
                AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
                }

            // The flags are cleared so that a solve starts unfinished; GetTrialAmount sets
            // ExitSolveForLoopKey to true once the bracket is narrow enough, and a stale true from
            // an earlier solve would still read as set.
            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", fFalse);
            AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", fFalse);
            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", fFalse);
            AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", fFalse);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", fFalse);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", fFalse);

            // Each list starts empty, because the Repeat call adds zero items; GetTrialAmount
            // treats an empty high-bound list as "no upper bound yet" and doubles the latest
            // low-bound amount instead.
            var LowerBoundTrialAmountArray = new List<double?>(0);
            LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?) 0, 0));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArray);

            var LowerBoundTrialResultArray = new List<double?>(0);
            LowerBoundTrialResultArray.AddRange(Enumerable.Repeat((double?) 0, 0));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", LowerBoundTrialResultArray);

            var HigherBoundTrialAmountArray = new List<double?>(0);
            HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0, 0));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArray);

            var HigherBoundTrialResultArray = new List<double?>(0);
            HigherBoundTrialResultArray.AddRange(Enumerable.Repeat((double?)0, 0));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", HigherBoundTrialResultArray);

            // The trial amount history gains one entry for each GetTrialAmount call, appended at
            // the end of that method.
            var TrialAmountArray = new List<double?>(0);
            TrialAmountArray.AddRange(Enumerable.Repeat((double?)0, 0));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", TrialAmountArray);

            // On trial 1, GetTrialAmount reads this list at index 0, so the first trial's result
            // must be added here by then.
            var TrialResultArray = new List<double?>(0);
            TrialResultArray.AddRange(Enumerable.Repeat((double?)0, 0));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);

            return SolveForDataCollection;
            }
        }
    }
