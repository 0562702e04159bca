using System;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Models
{
    /// <summary>
    /// Insured information
    /// </summary>
    public class InsuredInformation
    {
        /// <summary>
        /// Gets or sets the insured age.
        /// </summary>
        /// <value>The age.</value>
        public int? Age { get; set; }
        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        /// <value>The date of birth.</value>
        public DateTime? DateOfBirth { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="InsuredInformation" /> has a DateOfBirth.
        /// </summary>
        /// <value><c>true</c> if has date of birth; otherwise, <c>false</c>.</value>
        public bool HasDateOfBirth { get; set; }
        /// <summary>
        /// Gets or sets the gender.
        /// </summary>
        /// <value>The gender.</value>
        public string Gender { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the insured uses tobacco.
        /// </summary>
        /// <value><c>true</c> if [tobacco use]; otherwise, <c>false</c>.</value>
        public bool TobaccoUse { get; set; }
        /// <summary>
        /// Gets or sets the underwriting class.
        /// </summary>
        /// <value>
        /// The uw class.
        /// </value>
        public UnderwritingClassType? UwClass { get; set; }


    }
}
