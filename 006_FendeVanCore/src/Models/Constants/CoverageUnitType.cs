namespace FendeVan.Core.Models.Constants
{
    public enum CoverageUnitType
    {
        /// <summary>
        /// Unit types say how to read a coverage's amount.
        /// </summary>
        Currency = 1,

        /// <summary>
        /// Unit types are according to ACORD standard
        /// </summary>
        Units = 2,

        /// <summary>
        /// Percentage values are between 0-100
        /// </summary>
        Percentage = 3,

        /// <summary>
        /// For Deposit Bonus and IsLiability conditions, SummaryCoverageRows, it does not define any unit type. This value is defined to show that.
        /// </summary>
        None = 4
    }
}
