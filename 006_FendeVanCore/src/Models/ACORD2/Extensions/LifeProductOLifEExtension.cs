namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="LifeProductOLifEExtension"/> inherits the <see cref="OLifEExtension"/>.
    /// The class is Used to store Extension OLifE elements based on LifeProductConfiguration.
    /// </summary>
    public class LifeProductOLifEExtension : OLifEExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LifeProductOLifEExtension"/> class.
        /// </summary>
        public LifeProductOLifEExtension()
        {
            // The configuration and every list inside it exist once the extension is built, so a
            // life product extension is never missing its configuration object.
            LifeProductConfiguration = new LifeProductConfiguration();
        }

        /// <summary>
        /// Gets or sets the life product configuration.
        /// </summary>
        public LifeProductConfiguration LifeProductConfiguration { get; set; }
    }
}
