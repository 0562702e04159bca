/*
 * Asynchronous contract for modifying a garantie from a field change. Unlike the add and delete
 * contracts, it hands back a list of ValidationMessage.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public interface IModifierGarantieBC
    {
        Task<List<ValidationMessage>> ModifierGarantie(FieldChangeInputModel fieldChangeModel);
    }
}
