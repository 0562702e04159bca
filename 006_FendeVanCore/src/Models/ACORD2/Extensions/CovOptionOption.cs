using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// This class defines the single option for a Cov Option Product.  This is parsed from the CovOptionProductOLifEExtension.
    /// </summary>
    public class CovOptionOption
    {
        /// <summary>
        /// Constructor.  Initialize a new instance of the <see cref="CovOptionOption"/> class by creating instances of all list properties and sub-classes.
        /// </summary>
        public CovOptionOption()
        {
            // The list starts empty rather than null, so parsed underwriting classes can be added
            // and enumerated without a null check.
            UnderwritingClassProductList = new List<UnderwritingClassProduct>();
            // The property is dynamic, so any object can be assigned later without a compile
            // error. Only this default instance is known to be a CoverageProductOLifEExtension,
            // and member access on another type fails only at run time.
            OLifEExtension = new CoverageProductOLifEExtension();
        }

        /// <summary>
        /// Gets or sets the short mnemonic name of the option for Cov Option Product.
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Gets or sets the list of all underwriting classes by which the Cov Option Product is made available to one or more underwriting classes.
        /// </summary>
        public List<UnderwritingClassProduct> UnderwritingClassProductList { get; set; }

        /// <summary>
        /// Gets or sets a pointer to the instance of the <see cref="CoverageProductOLifEExtension"/> class that provides a way to extend the OLifE model.
        /// </summary>
        public dynamic OLifEExtension { get; set; }
    }
}
