/*
 * Carries the metadata rows found for the requested entity. The handler sets an empty list when
 * none match.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Metadata.Queries
{
    public class GenericMetadataQueryResponse
    {
        public List<GenericMetadata> Metadata { get; set; }
    }
}
