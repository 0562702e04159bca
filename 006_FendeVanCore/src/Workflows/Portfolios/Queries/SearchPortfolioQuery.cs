using System;
using System.Data.Entity;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// One search result row: a case, one of its policies, its owner and its eApp state.
    /// </summary>
    public class SearchPortfolioInfo
    {
        public int PortfolioId { get; set; }

        /// <summary>
        /// Pairs the row with a single policy, so a portfolio holding several policies can appear
        /// in several rows.
        /// </summary>
        public int PolicyId { get; set; }

        public int? CaseAuthorityAgentId { get; set; }

        public DateTime? CaseAuthorityLastActionDate { get; set; }
        /// <summary>
        /// The Case's name
        /// </summary>
        public string CaseName { get; set; }

        /// <summary>
        /// The Owner's first Name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// The Owner's Last Name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// The Policy's Product Code
        /// </summary>
        public string PolicyProductCode { get; set; }

        /// <summary>
        /// The date the case was created
        /// </summary>
        public DateTime? CreationDate { get; set; }

        
        /// <summary>
        /// Owner's name (First name + Last Name)
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        /// Returns the owner status
        /// </summary>
        public bool IsOwner { get; set; }


        /// <summary>
        /// Flag to indicate if the eapp has been disabled or not
        /// </summary>
        public bool IsDisabled { get; set; }


        public CaseType CaseType { get; set; }
        public int? EAppId { get; set; }

        /// <summary>
        /// Flag to indicate if policy has eApp
        /// </summary>
        public bool HasPolicyEApp { get; set; }

    }

    /// <summary>
    /// Search filters for saved cases; paging and ordering come from the SearchQuery base.
    /// </summary>
    public class SearchPortfolioQuery : SearchQuery, IAsyncRequest<SearchQueryResponse<SearchPortfolioInfo>>
    {
        /// <summary>
        /// The Name of the Case
        /// </summary>
        public string CaseName { get; set; }

        /// <summary>
        /// The First Name of the Owner
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// The Last Name of the Owner
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// The date the case was created
        /// </summary>
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// The Product Code associated with a Policy on a Case
        /// </summary>
        public string PolicyProductCode { get; set; }

        /// <summary>
        /// This value is used to restrict the search of Portfolios to only those 
        /// that were created under an Agent for a given Agency.
        /// </summary>
        public int? AgentId { get; set; }

        /// <summary>
        /// Id of the Agent who's logged into the system.
        /// </summary>
        public int ConnectedAgentId { get; set; }

        /// <summary>
        /// Flag to indicate if Home Office user logged into the system.
        /// </summary>
        public bool IsHomeHoffice { get; set; }

        /// <summary>
        /// PolicyId
        /// </summary>
        public int? PolicyId { get; set; }
        
        /// <summary>
        /// Schema Source
        /// </summary>
        public SchemaName SourceSchema { get; set; }

        /// <summary>
        /// Schema Destination
        /// </summary>
        public SchemaName DestinationSchema { get; set; }

        /// <summary>
        /// Null leaves the case type unfiltered.
        /// </summary>
        public CaseType? CaseType { get; set; }
        public int? EAppId { get; set; }
        public string ContractId { get; set; }
        public int? EAppStatus { get; set; }
    }
}
