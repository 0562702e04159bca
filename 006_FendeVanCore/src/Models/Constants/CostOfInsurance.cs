/*
 * String codes for cost of insurance bases, each value prefixed BASE_.
 */
namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Cost of Insurance code
    /// </summary>
    public static class CostOfInsurance
    {
        /// <summary>
        /// A level basis, then yearly renewable terms ending at ages 70, 85 or 100, then limited
        /// pay over 10, 15 or 20 years.
        /// </summary>
        public const string Level = "BASE_LEVEL";
        public const string YearlyRenewableToAge70 = "BASE_YRT70";
        public const string YearlyRenewableToAge85 = "BASE_YRT85";
        public const string YearlyRenewableToAge100 = "BASE_YRT100";
        public const string LimitedPay10Years = "BASE_LIMPAY10";
        public const string LimitedPay15Years = "BASE_LIMPAY15";
        public const string LimitedPay20Years = "BASE_LIMPAY20";
    }
}
