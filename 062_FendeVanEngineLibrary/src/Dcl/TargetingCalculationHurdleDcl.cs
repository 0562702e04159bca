/*
 * Holds one targeting hurdle: its goal, tolerance and type, plus the current, last and parabolic
 * trial results that the target calculator shifts along after each trial.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class TargetingCalculationHurdleDcl
    {
        public const int HURDLETYPE_Numeric = 0;
        public const int HURDLETYPE_Boolean = 1;
        
        public TargetingCalculationHurdleDcl()
        {
        }

        public TargetingCalculationHurdleDcl(double goalAmount, double tolerance)
        {
            this.GoalAmount = goalAmount;
            this.Tolerance = tolerance;
        }

        /// <summary>
        /// The trial results have internal setters, so only code in this assembly, such as the
        /// target calculator, writes them.
        /// </summary>
        public double CurrentTrialResult { get; internal set; }

        public double LastTrialResult { get; internal set; }

        /// <summary>
        /// A trial meets the goal only when its result minus GoalAmount lies between 0 and
        /// Tolerance; with goal 0 and tolerance 0.01, 0.005 passes and -0.001 fails.
        /// </summary>
        public double GoalAmount { get; set; }

        public double ParabolicTrialResult { get; internal set; }

        /// <summary>
        /// Gets or sets the targeting tolerance.
        /// </summary>
        public double Tolerance { get; set; }

        /// <summary>
        /// Gets or sets the targeting goal type.
        /// </summary>
        public int Type { get; set; }
    }
}
