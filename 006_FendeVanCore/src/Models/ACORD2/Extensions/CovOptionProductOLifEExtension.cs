namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="CovOptionProductOLifEExtension"/> inherits the OLifE extended class <see cref="OLifEExtension"/> to store Extension OLifE elements based on CovOptionNumber.
    /// </summary>
    public class CovOptionProductOLifEExtension : OLifEExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CovOptionProductOLifEExtension"/> class.
        /// </summary>
        public CovOptionProductOLifEExtension()
        {
            // The nested configuration is created with the extension, so readers can reach its
            // option list through the extension without a null check.
            CovOptionProductConfiguration = new CovOptionProductConfiguration();
        }

        /// <summary>
        /// Gets or sets the <see cref="CovOptionProductConfiguration"/> for the Cov Option Product.
        /// </summary>
        public CovOptionProductConfiguration CovOptionProductConfiguration { get; set; }
    }
}
