/*
 * Chooses the next trial amount for a strategy illustration solve and records it. The method
 * unwraps SolveForDataCollection from InputArraysCollection inside
 * StratIllustrationInputDataCollection. Only when the target solve type is "530" does it pick an
 * amount by trial index: 0 for trial 0, the first result spread over the scheduled loan indicators
 * for trial 1, and from trial 2 on either the doubled latest low bound or a point narrowed between
 * the latest low and high bounds. That amount is multiplied into the indicator array to give
 * ScheduledLoansAmountArrayKey. For every type the amount is appended to the trial history, and
 * the nested collections are written back outward before the outer one is returned.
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
    public static class Function_StratIllustrationGetTrialAmount
        {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// SolveForIndex is the zero-based trial number: 0 and 1 each have their own rule, and
        /// every index above 1 uses the bound lists.
        /// </summary>
        public static Dictionary<string, object> Execute( IllustrationContext illusCtx, Dictionary<string, object> StratIllustrationInputDataCollection, int SolveForIndex )
            {
            #region " SETUP GLOBAL VARIABLES "

            //---------------------------------------------------------------------
            const int fConstant_0 = 1;
            const double fZero = 0;
            const int fZero_int = 0;
            const int fConstant_2 = 2;
            const bool fTrue = true;
            const int fOne_int = 1;
            const string fTargetSolveTypeBasePolicyIssue = "530";

            var InputArraysCollection   = (Dictionary<string, object>)AsHelper.ItemAtIndex (StratIllustrationInputDataCollection, "InputArraysCollectionKey");
            var SolveForDataCollection  = (Dictionary<string, object>)AsHelper.ItemAtIndex (InputArraysCollection, "SolveForDataCollectionKey");

            double TrialAmount                      = fZero;
            var TargetSolveType                     = Convert.ToString ( AsHelper.ItemAtIndex (SolveForDataCollection, "TargetSolveTypeKey"));
            // QualaTrolerance serves as the bracket width at which the search stops and as the
            // step that moves a trial off a bound; GetSolveForData sets it to 1 for the "530"
            // type.
            double QualaTrolerance                   = AsHelper.ToDouble ( AsHelper.ItemAtIndex (SolveForDataCollection, "QualaTroleranceKey") );

            var LowerBoundTrialAmountArray = new List<double?>(0);
            LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0, 0));
            LowerBoundTrialAmountArray = (List<double?>) AsHelper.ItemAtIndex (SolveForDataCollection, "LowerBoundTrialAmountArrayKey");

            var LowerBoundTrialResultArray = new List<double?>(0);
            LowerBoundTrialResultArray.AddRange(Enumerable.Repeat((double?)0, 0));
            LowerBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
            // ArrayTrialSize - fConstant_0, with fConstant_0 equal to 1, is the index of the
            // latest low-bound entry used below.
            int ArrayTrialSize = LowerBoundTrialAmountArray.Count;

            var HigherBoundTrialAmountArray = new List<double?>(0);
            HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0, 0));
            HigherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");

            var HigherBoundTrialResultArray = new List<double?>(0);
            HigherBoundTrialResultArray.AddRange(Enumerable.Repeat((double?)0, 0));
            HigherBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey");

            int ArrayHigherBoundTrialSize = HigherBoundTrialAmountArray.Count;
            #endregion
            //---------------------------------------------------------------------

            if (TargetSolveType == fTargetSolveTypeBasePolicyIssue)
                {
                // Trial 0 uses an amount of 0; rounding 0 to no decimals leaves it at 0.
                if (SolveForIndex == fZero_int)
                    {
                    TrialAmount = AsHelper.ToDouble ( AsHelper.Round (fZero, 0) );
                    }

                if (SolveForIndex == fOne_int)
                    {
                    var ScheduledLoanArray = new List<int?> ( 0 );
                    ScheduledLoanArray.AddRange ( Enumerable.Repeat ( (int?) 0, 0 ) );
                    ScheduledLoanArray = ( List<int?> ) AsHelper.ItemAtIndex ( InputArraysCollection, "SolveForScheduledLoanIndicatorArrayKey" );

                    // Sum over int? skips nulls and gives 0 for an empty list, so .Value here is
                    // the total of the indicator entries.
                    int ScheduledLoanIndicatorSum = ScheduledLoanArray.Sum ().Value;

                    var LastTrialAmountArray = new List<double?>(0);
                    LastTrialAmountArray.AddRange(Enumerable.Repeat((double?)0, 0));
                    // Despite the variable name, this list is the result history, so trial 1 is
                    // built from trial 0's result at index SolveForIndex - 1 = 0.
                    LastTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");

                    var LastTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LastTrialAmountArray, SolveForIndex - 1));

                    // Example: if trial 0's result was 12000 and three indicators are 1, the trial
                    // amount is 12000 / 3 = 4000.
                    TrialAmount = LastTrialAmount / AsHelper.ToDecimal ( ScheduledLoanIndicatorSum );
                    }

                if (SolveForIndex > fOne_int)
                    {
                    var LastTrialIsLowBound = AsHelper.ToBool ( AsHelper.ItemAtIndex ( SolveForDataCollection, "LastTrialIsLowBoundKey" ) );
                    var LastTrialIsHighBound = AsHelper.ToBool ( AsHelper.ItemAtIndex ( SolveForDataCollection, "LastTrialIsHighBoundKey" ) );

                    // With no high bound yet, the latest low-bound amount is doubled and rounded
                    // to a whole number, so 4000 becomes 8000.
                    if (ArrayHigherBoundTrialSize == fZero_int)
                        {
                        var HighestTrialAmountSoFar = AsHelper.ToDouble ( AsHelper.ItemAtIndex ( LowerBoundTrialAmountArray, ArrayTrialSize - fConstant_0 ) );

                        TrialAmount = AsHelper.ToDouble ( AsHelper.Round ( HighestTrialAmountSoFar * fConstant_2, 0 ) );
                        }
                    else if (ArrayHigherBoundTrialSize > fZero_int)
                        {
                        var LowerBoundTargeAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray, ArrayTrialSize - fConstant_0));
                        var LowerBoundResultAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArray, ArrayTrialSize - fConstant_0));

                        var HigherBoundTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray, ArrayHigherBoundTrialSize - fConstant_0));
                        var HigherBoundResultAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialResultArray, ArrayHigherBoundTrialSize - fConstant_0));

                        // Despite its name, this value is the width of the bracket between the
                        // latest high and low amounts; low 8000 and high 16000 give 8000.
                        var LowerBoundDistanceToTarget = HigherBoundTargetAmount - LowerBoundTargeAmount;

                        if (LowerBoundDistanceToTarget > QualaTrolerance)
                            {
                            // Function_GetTrialAmountByLinearApproximation receives 0 and the
                            // latest low and high amount/result pairs; its answer is rounded to a
                            // whole amount before the bracket checks below.
                            TrialAmount = Function_GetTrialAmountByLinearApproximation.Execute ( illusCtx, fZero, LowerBoundTargeAmount, LowerBoundResultAmount, HigherBoundTargetAmount, HigherBoundResultAmount );

                            TrialAmount = AsHelper.ToDouble ( AsHelper.Round ( TrialAmount, 0 ) );

                            // An amount outside the bracket is replaced by the rounded midpoint;
                            // for example, 20000 against 8000..16000 becomes 12000.
                            if (TrialAmount > HigherBoundTargetAmount || TrialAmount < LowerBoundTargeAmount)
                                {
                                TrialAmount = AsHelper.ToDouble ( AsHelper.Round ( ( LowerBoundTargeAmount + HigherBoundTargetAmount ) * .5, 0 ) );
                                }

                            // A trial equal to a bound would repeat an amount already tried, so it
                            // is moved one tolerance inward; with tolerance 1, a trial of 8000 on
                            // the low bound becomes 8001.
                            if (TrialAmount == LowerBoundTargeAmount)
                                {
                                TrialAmount = LowerBoundTargeAmount + QualaTrolerance;
                                }

                            if (TrialAmount == HigherBoundTargetAmount)
                                {
                                TrialAmount = HigherBoundTargetAmount - QualaTrolerance;
                                }
                            }
                        else
                            {
                            // Example: low 8000 and high 8001 with tolerance 1 give a width of 1,
                            // which is not above 1, so the low amount is used and
                            // ExitSolveForLoopKey is set to true.
                            TrialAmount = AsHelper.ToDouble ( AsHelper.Round ( LowerBoundTargeAmount, 0 ) );
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", fTrue);
                            }
                        }
                    }

                var ScheduledLoanIndicatorArray = new List<int?>(0);
                ScheduledLoanIndicatorArray.AddRange(Enumerable.Repeat((int?)0, 0));
                ScheduledLoanIndicatorArray = (List<int?>)AsHelper.ItemAtIndex(InputArraysCollection, "SolveForScheduledLoanIndicatorArrayKey");

                var ScheduledLoansAmountArray = new List<double?>();
                // The loan amount list is sized from AsHelper.GetMinLength of the indicator array,
                // so the loop below runs over that many indicator entries.
                AsHelper.Resize(ref ScheduledLoansAmountArray, AsHelper.GetMinLength(ScheduledLoanIndicatorArray));

                for ( int i = 0; i < ScheduledLoansAmountArray.Count; i++)
                {
                    // Each entry is the indicator times the trial amount; indicators [0, 1, 1]
                    // with an amount of 4000 give [0, 4000, 4000].
                    ScheduledLoansAmountArray[i] = ScheduledLoanIndicatorArray[i].Value * TrialAmount;
                }

                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansAmountArrayKey", ScheduledLoansAmountArray);
                }

            var TrialAmountArray = new List<double?>(0);
            TrialAmountArray.AddRange(Enumerable.Repeat((double?)fZero, 0));
            TrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
            // Outside the "530" type, TrialAmount is still 0 at this point, so 0 is appended; the
            // history gains one entry on every call.
            TrialAmountArray.Add(TrialAmount);

            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", TrialAmount);
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", TrialAmountArray);

            // The collections are written back innermost first, so the returned outer collection
            // holds the updated InputArraysCollection, and that holds the updated
            // SolveForDataCollection.
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataCollectionKey", SolveForDataCollection);
            AsHelper.CollectionSetValue(StratIllustrationInputDataCollection, "InputArraysCollectionKey", InputArraysCollection);

            return StratIllustrationInputDataCollection;
            }
        }
    }
