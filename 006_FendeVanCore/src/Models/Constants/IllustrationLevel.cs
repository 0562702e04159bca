namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Constants used to define the level of illustrations calculated when using the Calculation class
    /// </summary>
    public static class IllustrationLevel
    {
        /// <summary>
        /// These are public static fields, not constants, so any code can reassign them.
        /// </summary>
        public static string Scenario1FirstYearOnly = "Scenario1FirstYearOnly";

        public static string Scenario1Full = "Scenario1Full";

        public static string AllScenariosFull = "AllScenariosFull";
    }
}
