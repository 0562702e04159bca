/*
 * Contract for an iterative target search between an upper and a lower bound. Settings cover the
 * trial count, tolerance, precision, direction and rounding of trial results. Named hurdles take
 * trial results and tolerances, AdjustTargetBrackets works on the bounds, and NextTrialTestValue
 * and the two status members report the outcome.
 */
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Tools;

namespace FendeVan.Engine.Library.Calculators.Interface
{
    public interface ITargetCalculator
    {
        int MaximumTrials { get; set; }
        double UpperBoundTrialTestValue { get; set; }
        double LowerBoundTrialTestValue { get; set; }
        double TrialTolerance { get; set; }
        double Precision { get; set; }
        int TargetingDirection { get; set; }
        bool IsRoundTrialResultsEnabled { get; set; }
        int TargetCalculatorStatus { get; }
        string TargetCalculatorStatusName { get; }
        double NextTrialTestValue { get; }
        void SetInitialTrialTestValue(double value);
        void AddHurdle(string hurdleName, TargetingCalculationHurdleDcl targetingCalculationHurdleDcl);
        void UpdateHurdleTrialResult(string hurdleName, double trialResult);
        void UpdateHurdleTolerance(string hurdleName, double tolerance);
        void AdjustTargetBrackets();
        /// <summary>
        /// The three AdjustTargetBrackets overloads add, in turn, a flag to reject the last trial
        /// result and an int naming a boundary to reset.
        /// </summary>
        void AdjustTargetBrackets(bool rejectLastTrialResult);
        void AdjustTargetBrackets(bool rejectLastTrialResult, int boundaryToReset);
        double RoundTestValue(double testValue);
        void ResetCalculator();
    }
}
