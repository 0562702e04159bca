/*
 * Search criteria for case templates, paged and sorted through the shared SearchQuery base and
 * answered with SearchTemplateInfo rows.
 */
using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    public class SearchTemplateQuery : SearchQuery, IAsyncRequest<SearchQueryResponse<SearchTemplateInfo>>
    {
        public string TemplateName { get; set; }

        public DateTime? CreationDate { get; set; }

        public string PolicyProductCode { get; set; }

        public int? AgentId { get; set; }
        /// <summary>
        /// Defines the current agent ID
        /// </summary>
        public int ConnectedAgentId { get; set; }

        /// <summary>
        /// Setting only IsPublic or only IsPrivate narrows the results to that visibility. Setting
        /// both or neither applies no visibility filter.
        /// </summary>
        public bool IsPublic { get; set; }

        public bool IsPrivate { get; set; }

        public int? PolicyId { get; set; }

        public SchemaName SourceSchema { get; set; }

        public SchemaName DestinationSchema { get; set; }
    }
}
