using System;
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// A query file to retrieve the all the fields related to <see cref="Portfolio"/> as result.
    /// When mapped/converted will also produce fields for <see cref="Policy"/>.
    /// </summary>
    public class PortfolioRenameQueryResponse : QueryResponse
    {
        /// <summary>
        /// The ID of <see cref="Portfolio"/>.
        /// </summary>
        public int PortfolioId { get; set; }

        /// <summary>
        /// A list of ProductCodes included in the <see cref="Portfolio"/>.
        /// </summary>
        public IList<string> PolicyProductCodes { get; set; }

        /// <summary>
        /// The description for <see cref="Portfolio.Description"/>, its default value is product name.
        /// Add spaces and remove ‘special’ characters such as such as !, \, /, :, *, ?, “, <, >, |.
        /// Ensure description is less than 120 in length before saving.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// The date/time the portfolio was last modified
        /// </summary>
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// The identifier of <see cref="Agent"/>
        /// </summary>
        public int AgentId { get; set; }
        /// <summary>
        /// The firstname of <see cref="Agent"/>
        /// </summary>
        public string AgentFirstName { get; set; }
        /// <summary>
        /// The lastname of <see cref="Agent"/>
        /// </summary>
        public string AgentLastName { get; set; }
        /// <summary>
        /// First insured first name
        /// </summary>
        public string FirstInsuredFirstName { get; set; }
        /// <summary>
        /// First insured last name
        /// </summary>
        public string FirstInsuredLastName { get; set; }
        /// <summary>
        /// A boolean value if true current agent is the owner of the illustration.
        /// Otherwise, false.
        /// </summary>
        public bool IsOwner { get; set; }
        /// <summary>
        /// A query file to retrieve the all the fields related to <see cref="Portfolio"/> as result.
        /// When mapped/converted will also produce fields for <see cref="Policy"/>.
        /// </summary>
        public PortfolioRenameQueryResponse()
        {

        }
    }
}
