/*
 * Asynchronous contract for adding a garantie from a FieldChangeInputModel; the Task carries no
 * result, so callers only await completion.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public interface IAjouterGarantieBC
    {
        Task AjouterGarantie(FieldChangeInputModel fieldChangeModel);
    }
}
