/*
 * Asynchronous delete counterpart of IAjouterGarantieBC, taking the same FieldChangeInputModel and
 * returning only a Task.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public interface ISupprimerGarantieBC
    {
        Task SupprimerGarantie(FieldChangeInputModel fieldChangeModel);
    }
}
