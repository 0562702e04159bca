/*
 * Extends the base policy update command with an IPAPolicyExDetailInformation payload plus
 * OngletCourant and ModelFieldName strings, all settable properties.
 */
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands
{
    public class UpdateIPAPolicyExCommand : UpdatePolicyCommand
    {
        public IPAPolicyExDetailInformation PolicyDetail { get; set; }
        
        public string OngletCourant { get; set; }

        public string ModelFieldName { get; set; }
    }
}
