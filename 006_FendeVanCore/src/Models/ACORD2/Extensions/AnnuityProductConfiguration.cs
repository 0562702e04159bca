/*
 * Holds an annuity product's list of illustration interest rates, created empty so entries can be
 * added at once.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public class AnnuityProductConfiguration
    {
        public List<IllustrationInterestRate> IllustrationInterestRateList { get; set; }

        public AnnuityProductConfiguration()
        {
            this.IllustrationInterestRateList = new List<IllustrationInterestRate>();
        }
    }
}
