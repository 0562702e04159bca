namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Juvenile Limit.
    /// </summary>
    public class JuvenileLimit
    {
        /// <summary>
        /// Gets or sets the Juvenile max age.
        /// </summary>
        /// <value>Juvenile Max Age.</value>
        public int JuvenileMaxAge { get; set; }

        /// <summary>
        /// Gets or sets the Jurisdiction.
        /// </summary>
        /// <value>Jurisdiction.</value>
        public Jurisdiction Jurisdiction { get; set; }
    }
}
