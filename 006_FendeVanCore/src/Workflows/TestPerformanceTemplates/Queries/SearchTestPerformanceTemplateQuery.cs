/*
 * Search request for case templates. Paging and sorting settings come from SearchQuery, and the
 * extra fields are filters.
 */
using System;
using FendeVan.Core.Workflows.CaseTemplates.Queries;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.TestPerformanceTemplates.Queries
{
    public class SearchTestPerformanceTemplateQuery : SearchQuery, IAsyncRequest<SearchQueryResponse<SearchTemplateInfo>>
    {     
        public string TemplateName { get; set; }        
        public DateTime? CreationDate { get; set; }        
        public string PolicyProductCode { get; set; }       
        public int? AgentId { get; set; }      
        /// <summary>
        /// Templates owned by this agent are always eligible, and IsOwner in each result is set by
        /// comparing against it.
        /// </summary>
        public int ConnectedAgentId { get; set; }        
        /// <summary>
        /// IsPublic and IsPrivate narrow the results only when exactly one of them is true. If both
        /// are true or both false, no visibility filter is added.
        /// </summary>
        public bool IsPublic { get; set; }
        public bool IsPrivate { get; set; }
        public int? PolicyId { get; set; }
        public SchemaName SourceSchema { get; set; }
        public SchemaName DestinationSchema { get; set; }
    }
}
