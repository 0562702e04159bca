/*
 * Summarises one insured for coverage lists: identity, sex, age or birth date, underwriting class
 * and smoker status, plus the EstApplicable flag.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using System;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common
{
    #region IPA specific

    public class IPAInsuredMiniInformation
    {
        public int InsuredId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Initiale { get; set; }

        /// <summary>
        /// This is a plain string, not the Gender enum, so callers compare text.
        /// </summary>
        public string Gender { get; set; }

        public Nullable<int> Age { get; set; }

        public Nullable<DateTime> BirthDate { get; set; }

        public string UnderwritingRiskClass
        {
            set;
            get;
        }

        public UnderwritingClassProductInfo UnderwritingClassProductInfo { get; set; }

        /// <summary>
        /// Null leaves smoker status unknown, apart from true and false.
        /// </summary>
        public Boolean? Smoker { get; set; }

        public bool EstApplicable { get; set; }

    }
    #endregion
}
