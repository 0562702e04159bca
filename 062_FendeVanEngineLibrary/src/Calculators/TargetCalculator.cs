namespace FendeVan.Engine.Library.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using FendeVan.Engine.Library.Calculators.Interface;
    using FendeVan.Engine.Library.Dcl;

    /// <summary>
    /// Class TargetCalculator is a concrete implementation of the ITargetCalculator interface.
    /// TargetCalculator solves for a direct or indirect discounted input value for cash flow dependent items
    /// such as interest rate so that the present value of the cash flow is equal to the target premium.
    /// </summary>
    public class TargetCalculator : ITargetCalculator
    {
        #region Public Constants

        /// <summary>
        /// The target calculation succeeded
        /// </summary>
        public const int StatusSuccess = 0;

        /// <summary>
        /// The target calculation failed.
        /// </summary>
        public const int StatusFailure = 1;

        /// <summary>
        /// The trial targeting results are pending
        /// </summary>
        public const int StatusTrial = 2;

        #endregion

        #region Fields

        /// <summary>
        /// Decreasing means a result at or above the goal makes the current test value the new
        /// upper bound.
        /// </summary>
        internal const int DIRECTION_Decreasing = 0;
        internal const int DIRECTION_Increasing = 1;
        internal const int BOUNDARY_Minimum = 1;

        private int _numberOfTrialsCompleted;
        private int _status;
        private bool _maximumValueReset;
        private bool _minimumValueReset;
        private double _currentTrialTestValue;
        private double _nextTrialTestValue;
        private double _lastTrialTestValue;
        private double _parabolicTrialTestValue;

        // Primarty data object that stores the collection of hurdle names and their targeting data
        private readonly Dictionary<string, TargetingCalculationHurdleDcl> _targetHurdleDclCollection = new Dictionary<string, TargetingCalculationHurdleDcl>();

        // Additional secondary collections to determine how many hurdles of each type were added.
        private readonly List<TargetingCalculationHurdleDcl> _numericHurdleList = new List<TargetingCalculationHurdleDcl>();
        private readonly List<TargetingCalculationHurdleDcl> _booleanHurdleList = new List<TargetingCalculationHurdleDcl>();

        #endregion

        #region Constructors

        /// <summary>
        /// Default TargetCalculator constructor
        /// </summary>
        public TargetCalculator()
        {
            this.MaximumTrials = 50;
            this.TrialTolerance = 0.001;
            this.Precision = 0.001;
            // A new calculator starts in the trial status so that the first
            // ProcessTargetingTrialResults call is counted as a trial.
            this._status = StatusTrial;
            this.TargetingDirection = DIRECTION_Decreasing;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the maximum trials.
        /// </summary>
        /// <value>The maximum trials.</value>
        public int MaximumTrials { get; set; }

        /// <summary>
        /// Gets or sets the upper bound trial test value.
        /// </summary>
        /// <value>The upper bound trial test value.</value>
        public double UpperBoundTrialTestValue { get; set; }

        /// <summary>
        /// Gets or sets the lower bound trial test value.
        /// </summary>
        /// <value>The lower bound trial test value.</value>
        public double LowerBoundTrialTestValue { get; set; }

        /// <summary>
        /// Gets or sets the trial tolerance, this is lower bound of the last required trial to complete the logic,
        /// either trial outcome was a success or it failed.
        /// </summary>
        /// <value>The trial tolerance.</value>
        public double TrialTolerance { get; set; }

        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        /// <value>The precision.</value>
        public double Precision { get; set; }

        /// <summary>
        /// Gets or sets the targeting direction.
        /// </summary>
        /// <value>The targeting direction.</value>
        public int TargetingDirection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this isRoundTrialResultsEnabled.
        /// </summary>
        /// <value><c>true</c> if round trial results enabled; otherwise, <c>false</c>.</value>
        public bool IsRoundTrialResultsEnabled { get; set; }
        #endregion

        #region Interface Methods

        /// <summary>
        /// Sets the initial trial test value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetInitialTrialTestValue(double value)
        {
            this._currentTrialTestValue = value;
            this._nextTrialTestValue = value;
        }

        /// <summary>
        /// Gets the target calculator status.
        /// </summary>
        public int TargetCalculatorStatus
        {
            get
            {
                return this._status;
            }
        }

        /// <summary>
        /// Gets the name of the target calculator status.
        /// </summary>
        public string TargetCalculatorStatusName
        {
            get
            {
                switch (this._status)
                {
                    case StatusSuccess:
                        return "Success";
                    case StatusFailure:
                        return "Failure";
                    default:
                        // StatusTrial
                        return "Trial";
                }
            }
        }

        /// <summary>
        /// Gets the next trial test value.
        /// </summary>
        public double NextTrialTestValue
        {
            get
            {
                return this._nextTrialTestValue;
            }
        }

        /// <summary>
        /// Adds the hurdle.
        /// </summary>
        /// <param name="hurdleName">Name of the hurdle.</param>
        /// <param name="targetingCalculationHurdleDcl">The targeting calculation hurdle.</param>
        public void AddHurdle(string hurdleName, TargetingCalculationHurdleDcl targetingCalculationHurdleDcl)
        {
            // Types other than numeric or boolean are stored by name only and play no part in
            // choosing the next test value.
            switch (targetingCalculationHurdleDcl.Type)
            {
                case TargetingCalculationHurdleDcl.HURDLETYPE_Numeric:
                    this._numericHurdleList.Add(targetingCalculationHurdleDcl);
                    break;
                case TargetingCalculationHurdleDcl.HURDLETYPE_Boolean:
                    this._booleanHurdleList.Add(targetingCalculationHurdleDcl);
                    break;
            }

            // Adding a name twice replaces it in the dictionary, but the earlier object stays in
            // the type lists.
            this._targetHurdleDclCollection[hurdleName] = targetingCalculationHurdleDcl;
        }

        /// <summary>
        /// Updates the hurdle trial result.
        /// </summary>
        /// <param name="hurdleName">Name of the hurdle.</param>
        /// <param name="trialResult">The trial result.</param>
        public void UpdateHurdleTrialResult(string hurdleName, double trialResult)
        {
            // Throws KeyNotFoundException if the name was never added.
            TargetingCalculationHurdleDcl targetingCalculationHurdleDclData = this._targetHurdleDclCollection[hurdleName];
            targetingCalculationHurdleDclData.CurrentTrialResult = trialResult;
        }

        /// <summary>
        /// Updates the hurdle precision.
        /// </summary>
        /// <param name="hurdleName">Name of the hurdle.</param>
        /// <param name="tolerance">The precision.</param>
        public void UpdateHurdleTolerance(string hurdleName, double tolerance)
        {
            TargetingCalculationHurdleDcl targetingCalculationHurdleDclData = this._targetHurdleDclCollection[hurdleName];
            targetingCalculationHurdleDclData.Tolerance = tolerance;
        }

        /// <summary>
        /// Adjust target brackets based on trial results.
        /// </summary>
        public void AdjustTargetBrackets()
        {
            this.AdjustTargetBrackets(false);
        }

        /// <summary>
        /// Adjust target brackets based on trial results.
        /// </summary>
        /// <param name="rejectLastTrialResult">reject last trial result</param>
        public void AdjustTargetBrackets(bool rejectLastTrialResult)
        {
            if (rejectLastTrialResult)
            {
                if (this.TargetingDirection == DIRECTION_Decreasing)
                {
                    this.ResetMinimumTestValue();
                }
                else
                {
                    this.ResetMaximumTestValue();
                }
            }
            else
            {
                this.DetermineBoundsFromResult();
            }

            this.ProcessTargetingTrialResults();
        }

        /// <summary>
        /// Adjust target brackets and reset the boundary whose value is equal to the current trial test value.
        /// Valid values for boundaryToReset are Maximum or Minimum.
        /// </summary>
        /// <param name="rejectLastTrialResult">reject last trial result</param>
        /// <param name="boundaryToReset">The boundary to reset: Maximum or Minimum</param>
        public void AdjustTargetBrackets(bool rejectLastTrialResult, int boundaryToReset)
        {
            if (rejectLastTrialResult)
            {
                if (boundaryToReset == BOUNDARY_Minimum)
                {
                    this.ResetMinimumTestValue();
                }
                else
                {
                    this.ResetMaximumTestValue();
                }
            }
            else
            {
                this.DetermineBoundsFromResult();
            }

            this.ProcessTargetingTrialResults();
        }

        /// <summary>
        /// Rounds the test value based on the targeting direction.
        /// </summary>
        /// <param name="testValue">The test value.</param>
        /// <returns>A rounded double based on the test value</returns>
        public double RoundTestValue(double testValue)
        {
            // Increasing rounds down to a multiple of Precision. Otherwise it rounds up, and the
            // 0.9999999999 keeps exact multiples from moving up a step.
            if (this.TargetingDirection == DIRECTION_Increasing)
            {
                return this.Precision * Math.Floor(testValue / this.Precision);
            }

            // Example: with Precision 0.001, 0.0523 gives 0.053 and 0.052 stays 0.052.
            return this.Precision * Math.Floor(0.9999999999 + (testValue / this.Precision));
        }

        /// <summary>
        /// Resets the calculator.
        /// </summary>
        public void ResetCalculator()
        {
            // Hurdle results, _parabolicTrialTestValue and the reset flags are not cleared, so
            // values left from an earlier search remain.
            this._status = StatusTrial;
            this.UpperBoundTrialTestValue = 0;
            this.LowerBoundTrialTestValue = 0;
            this._currentTrialTestValue = 0;
            this._nextTrialTestValue = 0;
            this._lastTrialTestValue = 0;
            this._numberOfTrialsCompleted = 0;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Determines if testing was completed.
        /// </summary>
        /// <returns>true if testing is completed; otherwise, false.</returns>
        private bool IsTestingComplete()
        {
            if (this._status != StatusTrial 
                || this._numberOfTrialsCompleted >= this.MaximumTrials)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if the target goal amount has been reached.
        /// </summary>
        /// <returns>true if the goal was reached; otherwise, false.</returns>
        private bool IsTargetReached()
        {
            // The bracket must be narrower than TrialTolerance before the hurdles are checked at
            // all.
            if (this.UpperBoundTrialTestValue - this.LowerBoundTrialTestValue > this.TrialTolerance)
            {
                return false;
            }

            foreach (var targetHurdle in this._targetHurdleDclCollection.Values)
            {
                var deltaToGoal = targetHurdle.CurrentTrialResult - targetHurdle.GoalAmount;
                // Only results that are at or above the goal, by no more than Tolerance, count;
                // any result below the goal fails.
                if (deltaToGoal < 0 || deltaToGoal > targetHurdle.Tolerance)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Processes the trial results, updates the status and determines the next trial test value.
        /// </summary>
        private void ProcessTargetingTrialResults()
        {
            // When testing is already complete, this only changes a pending trial to failure and
            // rounds the value; it never reverts to trial.
            if (this.IsTestingComplete())
            {
                if (this._status == StatusTrial)
                {
                    this._status = StatusFailure;
                    this.CompleteTest();
                }

                return;
            }

            this._status = this.DetermineCurrentTargetStatus();

            if (this._status == StatusTrial)
            {
                this.DetermineNextTestValue();

                // A step outside the bracket or smaller than TrialTolerance stops the search at
                // the current value.
                if (this._nextTrialTestValue > this.UpperBoundTrialTestValue
                    || this._nextTrialTestValue < this.LowerBoundTrialTestValue
                    || Math.Abs(this._nextTrialTestValue - this._currentTrialTestValue) < this.TrialTolerance)
                {
                    this._nextTrialTestValue = this._currentTrialTestValue;

                    if (this.IsTestingComplete())
                    {
                        this._status = StatusSuccess;
                    }
                    else
                    {
                        this._status = StatusFailure;
                    }
                }
            }
            else if (this.TargetingDirection == DIRECTION_Decreasing)
            {
                if (!this._maximumValueReset)
                {
                    // On success or failure the answer is taken from the bracket side set by
                    // direction, unless that side was moved by a rejected trial.
                    this._nextTrialTestValue = this.RoundTestValue(this.UpperBoundTrialTestValue);
                }
            }
            else if (!this._minimumValueReset)
            {
                this._nextTrialTestValue = this.RoundTestValue(this.LowerBoundTrialTestValue);
            }

            if (this._status == StatusTrial)
            {
                // Counted only while still in trial, so the limit caps iterations, not calls.
                this._numberOfTrialsCompleted++;

                if (this._numberOfTrialsCompleted >= this.MaximumTrials)
                {
                    this._status = StatusFailure;
                    this.CompleteTest();
                    return;
                }

                // Results must be promoted before test values, so each stored result stays paired
                // with the value that produced it.
                this.PromoteTrialResults();
                this.PromoteTestValues();
                return;
            }

            this.CompleteTest();
        }

        /// <summary>
        /// Determines the current target status.
        /// </summary>
        /// <returns>The current target status code</returns>
        private int DetermineCurrentTargetStatus()
        {
            if (this.IsTargetReached())
            {
                return StatusSuccess;
            }

            if (this.UpperBoundTrialTestValue - this.LowerBoundTrialTestValue <= this.TrialTolerance)
            {
                if (this.TargetingDirection == DIRECTION_Decreasing)
                {
                    // A collapsed bracket is success only when its edge equals a value that was
                    // actually tried.
                    if (this.UpperBoundTrialTestValue == this._lastTrialTestValue
                        || this.UpperBoundTrialTestValue == this._parabolicTrialTestValue)
                    {
                        return StatusSuccess;
                    }
                }
                else
                {
                    if (this.LowerBoundTrialTestValue == this._lastTrialTestValue
                        || this.LowerBoundTrialTestValue == this._parabolicTrialTestValue)
                    {
                        return StatusSuccess;
                    }
                }

                return StatusFailure;
            }

            return StatusTrial;
        }

        /// <summary>
        /// Promotes the test values.
        /// </summary>
        private void PromoteTestValues()
        {
            // The history fills step by step: the last value exists after one trial and the
            // parabolic value after two.
            if (this._numberOfTrialsCompleted >= 1)
            {
                if (this._numberOfTrialsCompleted >= 2)
                {
                    this._parabolicTrialTestValue = this._lastTrialTestValue;
                }

                this._lastTrialTestValue = this._currentTrialTestValue;
            }

            this._currentTrialTestValue = this._nextTrialTestValue;
        }

        /// <summary>
        /// Promotes the test results.
        /// </summary>
        private void PromoteTrialResults()
        {
            // Promote trial results
            if (this._numberOfTrialsCompleted > 1)
            {
                foreach (var targetingCalculationHurdle in this._targetHurdleDclCollection.Values)
                {
                    targetingCalculationHurdle.ParabolicTrialResult = targetingCalculationHurdle.LastTrialResult;
                }
            }

            foreach (var targetingCalculationHurdle in this._targetHurdleDclCollection.Values)
            {
                targetingCalculationHurdle.LastTrialResult = targetingCalculationHurdle.CurrentTrialResult;
            }
        }

        /// <summary>
        /// Determines the next test value.
        /// </summary>
        private void DetermineNextTestValue()
        {
            bool nextTestValueCalculated = false;

            // With no numeric hurdle there is no result to interpolate on, so the bracket is
            // bisected.
            if (this._numericHurdleList.Count == 0)
            {
                // Boolean Only Option
                this._nextTrialTestValue = 0.5 * (this.UpperBoundTrialTestValue + this.LowerBoundTrialTestValue);
            }
            else
            {
                // Tries inverse quadratic interpolation first, then the secant, then bisection;
                // each is used only if its history exists and its result is inside the bracket.
                if (this._numberOfTrialsCompleted >= 2 && this.AttemptCalculateNextTestValueParabolic())
                {
                    nextTestValueCalculated = true;
                }

                if (!nextTestValueCalculated && this._numberOfTrialsCompleted >= 1 && this.AttemptCalculateNextTestValueSecant())
                {
                    nextTestValueCalculated = true;
                }

                if (!nextTestValueCalculated)
                {
                    this._nextTrialTestValue = 0.5 * (this.UpperBoundTrialTestValue + this.LowerBoundTrialTestValue);
                }
            }

            if (this.IsRoundTrialResultsEnabled)
            {
                this._nextTrialTestValue = this.RoundTestValue(this._nextTrialTestValue);
            }

            // Cap testValue within boundaries
            bool decreasingDirection = false;
            if (this.TargetingDirection == DIRECTION_Decreasing)
            {
                decreasingDirection = true;
            }

            if (this._nextTrialTestValue == this.UpperBoundTrialTestValue
                && !decreasingDirection
                && this._nextTrialTestValue <= this.LowerBoundTrialTestValue - this.Precision)
            {
                this._nextTrialTestValue = this.LowerBoundTrialTestValue;
            }

            if (this._nextTrialTestValue == this.LowerBoundTrialTestValue)
            {
                if (decreasingDirection && this._nextTrialTestValue >= this.UpperBoundTrialTestValue + this.Precision)
                {
                    this._nextTrialTestValue = this.UpperBoundTrialTestValue;
                }
            }
        }

        /// <summary>
        /// Attempts to calculate the next test value parabolic.
        /// </summary>
        /// <returns>true if attempted calculation succeed; otherwise false.</returns>
        private bool AttemptCalculateNextTestValueParabolic()
        {
            // Only the first numeric hurdle steers interpolation.
            TargetingCalculationHurdleDcl targetingCalculationHurdle = this._numericHurdleList[0];

            double yCurrentMinusGoal = targetingCalculationHurdle.CurrentTrialResult - targetingCalculationHurdle.GoalAmount;
            double yLastMinusGoal = targetingCalculationHurdle.LastTrialResult - targetingCalculationHurdle.GoalAmount;
            double yParabolicMinusGoal = targetingCalculationHurdle.ParabolicTrialResult - targetingCalculationHurdle.GoalAmount;

            // Any zero or any repeated difference would divide by zero in the ratios below.
            if (yCurrentMinusGoal != 0
                && yLastMinusGoal != 0
                && yParabolicMinusGoal != 0
                && yCurrentMinusGoal != yLastMinusGoal
                && yLastMinusGoal != yParabolicMinusGoal
                && yParabolicMinusGoal != yCurrentMinusGoal)
            {
                double n = yCurrentMinusGoal / yLastMinusGoal;
                double k = yCurrentMinusGoal / yParabolicMinusGoal;
                double m = yParabolicMinusGoal / yLastMinusGoal;

                this._nextTrialTestValue = this._currentTrialTestValue
                    + (k
                       * (m * (n - m) * (this._lastTrialTestValue - this._currentTrialTestValue)
                          - ((1 - n) * (this._currentTrialTestValue - this._parabolicTrialTestValue)
                             / ((m - 1) * (n - 1) * (k - 1)))));

                if (this._nextTrialTestValue <= this.UpperBoundTrialTestValue
                    && this._nextTrialTestValue >= this.LowerBoundTrialTestValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Attempts to calculate the next test value secant.
        /// </summary>
        /// <returns>true if attempted calculation succeed; otherwise false.</returns>
        private bool AttemptCalculateNextTestValueSecant()
        {
            TargetingCalculationHurdleDcl targetingCalculationHurdle = this._numericHurdleList[0];

            var yCurrentMinusGoal = targetingCalculationHurdle.CurrentTrialResult - targetingCalculationHurdle.GoalAmount;
            var yLastMinusGoal = targetingCalculationHurdle.LastTrialResult - targetingCalculationHurdle.GoalAmount;

            // Equal results would give a zero denominator.
            if (yCurrentMinusGoal != yLastMinusGoal)
            {
                this._nextTrialTestValue = this._currentTrialTestValue - yCurrentMinusGoal
                                           * ((this._currentTrialTestValue - this._lastTrialTestValue)
                                              / (yCurrentMinusGoal - yLastMinusGoal));

                if (this._nextTrialTestValue <= this.UpperBoundTrialTestValue
                    && this._nextTrialTestValue >= this.LowerBoundTrialTestValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines the bounds from result.
        /// </summary>
        private void DetermineBoundsFromResult()
        {
            // Without a numeric hurdle the brackets never move here.
            if (this._numericHurdleList.Count <= 0)
            {
                return;
            }

            if (this._numberOfTrialsCompleted == 0)
            {
                // On the first trial the bounds are widened by TrialTolerance so that the start
                // values stay strictly inside.
                this.UpperBoundTrialTestValue += this.TrialTolerance;
                this.LowerBoundTrialTestValue -= this.TrialTolerance;
            }

            TargetingCalculationHurdleDcl targetingCalculationHurdle = this._numericHurdleList[0];

            if (this.TargetingDirection == DIRECTION_Decreasing)
            {
                if (targetingCalculationHurdle.CurrentTrialResult >= targetingCalculationHurdle.GoalAmount)
                {
                    this.UpperBoundTrialTestValue = this._currentTrialTestValue;
                    this._maximumValueReset = false;
                }
                else
                {
                    this.LowerBoundTrialTestValue = this._currentTrialTestValue;
                    this._minimumValueReset = false;
                }
            }
            else
            {
                // Increasing
                if (targetingCalculationHurdle.CurrentTrialResult >= targetingCalculationHurdle.GoalAmount)
                {
                    this.LowerBoundTrialTestValue = this._currentTrialTestValue;
                    this._minimumValueReset = false;
                }
                else
                {
                    this.UpperBoundTrialTestValue = this._currentTrialTestValue;
                    this._maximumValueReset = false;
                }
            }
        }

        /// <summary>
        /// Resets the minimum test value.
        /// </summary>
        private void ResetMinimumTestValue()
        {
            this.LowerBoundTrialTestValue = this._currentTrialTestValue;
            this._minimumValueReset = true;

            if (this._numberOfTrialsCompleted == 0)
            {
                this.UpperBoundTrialTestValue += this.TrialTolerance;
            }
        }

        /// <summary>
        /// Resets the maximum test value.
        /// </summary>
        private void ResetMaximumTestValue()
        {
            this.UpperBoundTrialTestValue = this._currentTrialTestValue;
            this._maximumValueReset = true;

            if (this._numberOfTrialsCompleted == 0)
            {
                this.LowerBoundTrialTestValue -= this.TrialTolerance;
            }
        }

        /// <summary>
        /// Completes the test.
        /// </summary>
        private void CompleteTest()
        {
            // Rounding is applied to the final value even when IsRoundTrialResultsEnabled is
            // false.
            this._nextTrialTestValue = this.RoundTestValue(this._nextTrialTestValue);
        }
        #endregion
    }
}
