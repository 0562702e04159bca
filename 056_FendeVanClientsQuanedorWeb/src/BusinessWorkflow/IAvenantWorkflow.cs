/*
 * Asynchronous contract that applies an avenant change from a FieldChangeInputModel and answers
 * with an MVC JsonResult.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public interface IAvenantWorkflow
    {
        Task<JsonResult> ModifierAvenant(FieldChangeInputModel fieldChangeModel);
    }
}
