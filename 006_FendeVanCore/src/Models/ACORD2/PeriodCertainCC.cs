using FendeVan.Core.Models.Constants;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// OLifE Element Card
    /// </summary>
    public class PeriodCertainCC
    {
        public PaymentMode PeriodCertainMode { get; set; }

        /// <summary>
        /// Not nullable, so an unset count reads as zero.
        /// </summary>
        public int PeriodCertainPeriods { get; set; }

        /// <summary>
        /// Person age, between 0 an 99
        /// </summary>
        public int? MinIssueAge { get; set; }

        /// <summary>
        /// Person age, between 0 an 99
        /// </summary>
        public int? MaxIssueAge { get; set; }
    }
}
