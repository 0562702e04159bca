namespace FendeVan.Engine.Library.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using FendeVan.Engine.Library.Dcl;
    using FendeVan.Engine.Library.Calculators.Interface;

    /// <summary>
    /// Class IRRCalculator is a concrete implementation of the IIRRCalculator interface.
    /// </summary>
    public class IRRCalculator : IIRRCalculator
    {
        #region Fields

        /// <summary>
        /// Upper clamp applied to the solved rate before it is scaled to a percentage; the lower
        /// clamp reuses the search's lower bound.
        /// </summary>
        private const double DOUBLE_MaxIRR = 9.999899864196777;
        private const double DOUBLE_IRRTargetUpperBound = 100;
        /// <summary>
        /// Lower search bound kept just above -1 so that 1 + rate in the discount factor stays
        /// positive.
        /// </summary>
        private const double DOUBLE_IRRTargetLowerBound = -0.9998999834060669;
        private const string STRING_IRRHurdleName = "IRRHurdle";

        private List<double?> irrResults;
        private List<double?> annualCashFlowValues;
        private List<double?> modalizedPremiums;
        private List<double?> modalizedCashFlowValues;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IRRCalculator" /> class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="annualizedPremiums">The annualized premiums.</param>
        /// <param name="annualCashFlowValues">The annual cash flow values.</param>
        public IRRCalculator(int mode, List<double?> annualizedPremiums, List<double?> annualCashFlowValues)
        {
            this.Mode = mode;
            this.AnnualizedPremiums = annualizedPremiums;
            this.annualCashFlowValues = annualCashFlowValues;
        }

        #endregion
        
        #region Public Properties

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>The mode.</value>
        public int Mode { get; set; }

        /// <summary>
        /// Gets or sets the annualized premiums.
        /// </summary>
        /// <value>The annualized premiums.</value>
        public List<double?> AnnualizedPremiums { get; set; }
        
        #endregion

        #region Interface methods

        /// <summary>
        /// Solves the calculator using the specified maximum trials and annual cash values.
        /// </summary>
        /// <param name="maxTrials">The maximum trials.</param>
        /// <param name="annualCashValues">The annual cash values.</param>
        /// <returns>List of double nulls.</returns>
        public List<double?> Solve(int maxTrials, List<double?> annualCashValues)
        {
            // Setup calculator...
            var targetCalculator = new TargetCalculator
                                        {
                                            Precision = 0.0001,
                                            TargetingDirection = TargetCalculator.DIRECTION_Decreasing,
                                            IsRoundTrialResultsEnabled = false,
                                            TrialTolerance = 1e-17,
                                            MaximumTrials = maxTrials
                                        };

            // Net value is the hurdle; goal 0 with tolerance 0.01 means the discounted flows must
            // balance the cash value to within a hundredth.
            targetCalculator.AddHurdle(STRING_IRRHurdleName, new TargetingCalculationHurdleDcl(0, 0.01));

            int totalYears = annualCashValues.Count;
            // Both modalized lists hold totalYears * Mode entries, which CalculateNetValue indexes
            // up to year * Mode - 1.
            this.modalizedPremiums = this.CreateModalizedPremiums(this.AnnualizedPremiums, totalYears);
            this.modalizedCashFlowValues = this.CreateModalizedCashFlowValues(this.annualCashFlowValues, totalYears);
            // Years skipped by the early break keep a result of 0.
            this.irrResults = new List<double?>(Enumerable.Repeat<double?>(0d, totalYears));

            // Loop through each year...
            for (int targetYear = 1; targetYear <= totalYears; targetYear++)
            {
                int valueIndex = targetYear - 1;
                // Throws if the cash value for the year is null.
                double targetYearCashValue = (double)annualCashValues[valueIndex];

                // Stop when there is no cash value, no cash flow and no premium in this year.
                if (targetYearCashValue == 0 && annualCashFlowValues[valueIndex] == 0 && AnnualizedPremiums[valueIndex] == 0)
                {
                    // The first year with all three values zero ends the loop, so later years are
                    // never solved even if they hold values.
                    break;
                }

                // Solve for the target year using the calculator...
                targetCalculator.ResetCalculator();
                // The search starts at a 6% rate; the float literal widens to double.
                targetCalculator.SetInitialTrialTestValue(0.06f);
                targetCalculator.LowerBoundTrialTestValue = DOUBLE_IRRTargetLowerBound;
                targetCalculator.UpperBoundTrialTestValue = DOUBLE_IRRTargetUpperBound;

                // Once the calculator leaves the trial status, the next pass stores the result. If
                // maxTrials passes all stay in trial, the year keeps 0.
                for (int trials = 0; trials < maxTrials; trials++)
                {
                    if (targetCalculator.TargetCalculatorStatus != TargetCalculator.StatusTrial)
                    {
                        double interestFactor = Math.Min(targetCalculator.NextTrialTestValue, DOUBLE_MaxIRR);
                        interestFactor = Math.Max(interestFactor, DOUBLE_IRRTargetLowerBound);
                        // Converts the rate to a percentage, for example 0.0525 becomes 5.25.
                        this.irrResults[valueIndex] = interestFactor * DOUBLE_IRRTargetUpperBound;
                        break;
                    }

                    // Net value at the trial rate is measured against the year's cash value before
                    // the brackets move.
                    double netvalue = this.CalculateNetValue(targetCalculator.NextTrialTestValue, targetYear, targetYearCashValue);
                    targetCalculator.UpdateHurdleTrialResult(STRING_IRRHurdleName, netvalue);
                    targetCalculator.AdjustTargetBrackets();
                }
            }

            return this.irrResults;
        }

        /// <summary>
        /// Gets the IRR results.
        /// </summary>
        /// <returns>List of double nulls.</returns>
        public List<double?> GetIRRResults()
        {
            return this.irrResults;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Calculates the net value of the payments.
        /// </summary>
        /// <param name="interestRate">The interest rate.</param>
        /// <param name="year">The year.</param>
        /// <param name="annualValue">The annual value.</param>
        /// <returns>System.Double.</returns>
        private double CalculateNetValue(double interestRate, int year, double annualValue)
        {
            // Discounts one period at a time. With Mode 12 and rate 0.06, each period's factor is
            // 1 / 1.06^(1/12), about 0.99515.
            int totalPeriods = year * this.Mode;
            double interestFactor = 1 / Math.Pow(1 + interestRate, 1 / (double)this.Mode);
            double factor = 1;
            double cashValuePerPeriod = 0;
            double netValue = 0;

            for (int iPeriod = 0; iPeriod < totalPeriods; iPeriod++)
            {
                double modalizedPremium = (double)this.modalizedPremiums[iPeriod];
                cashValuePerPeriod = modalizedPremium + (double)this.modalizedCashFlowValues[iPeriod];
                // The first period is not discounted because factor starts at 1.
                netValue += (cashValuePerPeriod * factor);
                factor *= interestFactor;
            }

            // After the loop, factor discounts the full year * Mode periods, so the cash value is
            // taken at the end of the target year.
            netValue -= annualValue * factor;
            return netValue;
        }

        /// <summary>
        /// Creates the modalized cash flow values.
        /// </summary>
        /// <param name="annualCashFlowValues">The annual cash flow values.</param>
        /// <param name="numberOfYears">The number of years.</param>
        /// <returns>List of double nulls.</returns>
        private List<double?> CreateModalizedCashFlowValues(List<double?> annualCashFlowValues, int numberOfYears)
        {
            // Calculate Modalized Cash Values
            int mode = this.Mode;
            List<double?> cashValues = new List<double?>(Enumerable.Repeat<double?>(0d, numberOfYears * mode));

            for (int year = 0; year < numberOfYears; year++)
            {
                // Each year's cash flow is put only in the first period of that year; the other
                // periods stay 0.
                cashValues[year * mode] = annualCashFlowValues[year];
            }

            return cashValues;
        }

        /// <summary>
        /// Creates the modalized premiums.
        /// </summary>
        /// <param name="annualizedPremiums">The annualized premiums.</param>
        /// <param name="numberOfYears">The number of years.</param>
        /// <returns>List of double nulls.</returns>
        private List<double?> CreateModalizedPremiums(List<double?> annualizedPremiums, int numberOfYears)
        {
            // Calculate Modalized Premiums
            int mode = this.Mode;
            List<double?> modalizedPremiums = new List<double?>(Enumerable.Repeat<double?>(0d, numberOfYears * mode));

            for (int year = 0; year < numberOfYears; year++)
            {
                // The annual premium is split evenly over the year's periods, for example 1200
                // with Mode 12 gives 100 each. A null premium throws here.
                double premium = (double)annualizedPremiums[year] / mode;
                int premiumIndex = year * mode;

                for (int month = 0; month < mode; month++)
                {
                    modalizedPremiums[premiumIndex + month] = premium;
                }
            }

            return modalizedPremiums;
        }

        #endregion
    }
}
