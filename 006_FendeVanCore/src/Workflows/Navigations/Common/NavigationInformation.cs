/*
 * Plain container pairing a policy entity with the source, destination and connection id of a
 * navigation.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Navigations.Common
{
    public class NavigationInformation
    {           
        public Policy Policy { get; set; }
        public string Source { get; set; }
        public string Destination { get; set; }
        public string ConnectionId { get; set; }
    }
}
