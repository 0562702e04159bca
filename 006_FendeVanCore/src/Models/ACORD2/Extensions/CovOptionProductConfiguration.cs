using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="CovOptionProductConfiguration"/> inherits the OLifE extended class <see cref="CovOptionProductOLifEExtension"/> to store Extension OLifE elements based on CovOptionNumber.
    /// </summary>
    public class CovOptionProductConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CovOptionProductConfiguration"/> class.
        /// </summary>
        public CovOptionProductConfiguration()
        {
            // The list starts empty rather than null. IssueAgeType is nullable and stays null
            // until set, which lets readers tell "not configured" apart from any enum value.
            CovOptionOptionList = new List<CovOptionOption>();
        }

        /// <summary>
        /// Gets a value indicating whether this Cov Option Product id RPB (Return of Premium Benefit - credits premiums paid when life insured dies).
        /// </summary>
        public bool IsRPB { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the type of age to use for this product.
        /// </summary>
        public IssueAgeType? IssueAgeType { get; set; }

        /// <summary>
        /// Gets or sets the list of options available for a Cov Option Product.
        /// </summary>
        public List<CovOptionOption> CovOptionOptionList { get; set; }
    }
}
