/*
 * Result of modifying a guarantee: the adjusted coverage entity and adjustment messages; the list
 * stays null unless assigned.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ModifierGarantieReponse
    {
        public List<ValidationMessage> AdjustmentMessages { get; set; }
        public IPACoverageEx Garantie { get; set; }
    }
}
