namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// Class <see cref="ChangeCOISection"/> has access to Change COI Product configuration class. 
    /// </summary>
    public class ChangeCOISection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeCOISection"/> class.
        /// </summary>
        public ChangeCOISection()
        {
            // Starts with an empty UnderwritingClassProduct rather than null. Its issue ages are
            // not set, so by the IsEnabled rule this default class admits no age until it is
            // filled in.
            UnderwritingClassProduct = new UnderwritingClassProduct();
        }

        /// <summary>
        /// Gets or sets the Change COI to.
        /// </summary>
        public string ChangeCOITo { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="UnderwritingClassProduct"/> to which this product is to be changed.
        /// </summary>
        public UnderwritingClassProduct UnderwritingClassProduct { get; set; }
    }
}
