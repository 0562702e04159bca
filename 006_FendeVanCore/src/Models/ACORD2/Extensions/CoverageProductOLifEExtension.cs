namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Represents class <see cref="CoverageProductOLifEExtension"/> to store Extension OLifE elements based on Coverage Product Configuration <see cref="CoverageProductConfiguration"/>.
    /// </summary>
    public class CoverageProductOLifEExtension : OLifEExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoverageProductOLifEExtension"/> class.
        /// </summary>
        public CoverageProductOLifEExtension()
        {
            // The nested configuration and all its lists exist as soon as the extension is
            // created, so a coverage extension always exposes an empty configuration until it is
            // filled.
            CoverageProductConfiguration = new CoverageProductConfiguration();
        }

        /// <summary>
        /// Gets or sets the Coverage Product Configuration.
        /// </summary>
        /// <value>
        /// Coverage Product Configuration.
        /// </value>
        public CoverageProductConfiguration CoverageProductConfiguration { get; set; }
    }
}
