using System;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.CovOptionProducts.Common
{
    /// <summary>
    /// Holds Request Parameter for getting a CovOptionProduct.
    /// A CovOptionProduct can be identified with either a Guid or CovOptionCode.
    /// </summary>
    public class CovOptionProductRequest
    {
        #region  Properties

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public String UniqueIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the CovOption product code.
        /// </summary>
        /// <value>The CovOption product code.</value>
        public CoverageProductCode? CovOptionProductCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the coverage product.
        /// </summary>
        /// <value>The name of the coverage product.</value>
        public CoverageProductCode ParentCoverageProductCode { get; set; }

        /// <summary>
        /// Gets or sets the type of the coverage lives.
        /// </summary>
        /// <value>The type of the coverage lives.</value>
        public CoverageLivesType? CoverageLivesType { get; set; }

        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        /// <value>The product.</value>
        public PolicyProduct PolicyProduct { get; set; }

        #endregion  Properties
    }
}
