using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="DividendConfiguration"/>.
    /// Used to store Extension OLifE elements of Life Product.
    /// </summary>
    public class DividendConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DividendConfiguration"/> class.
        /// </summary>
        public DividendConfiguration()
        {
            // The list starts empty rather than null, so code that looks up dividend types can
            // enumerate it even when the product defines none.
            DividendTypeList = new List<DividendType>();
        }

        /// <summary>
        /// Gets or sets the list of dividend types available.
        /// </summary>
        /// <value>List of Dividend Types.</value>
        public List<DividendType> DividendTypeList { get; set; }
    }
}
