/*
 * Asynchronous contract that applies one field change to a policy from a FieldChangeInputModel.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IPolice
    {
        Task Modifier(FieldChangeInputModel fieldChangeModel);
    }
}
