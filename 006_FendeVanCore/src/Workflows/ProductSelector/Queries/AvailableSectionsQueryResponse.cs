/*
 * Four flags telling which named top-level sections the agent's roles enable; each defaults to
 * false.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class AvailableSectionsQueryResponse
    {
        public bool HasSiSectionEnabled { get; set; }

        public bool HasClientSectionEnabled { get; set; }

        public bool HasGetEosSectionEnabled { get; set; }

        public bool HasUpdateSoftwareSection { get; set; }
    }
}
