/*
 * Contract with two asynchronous policy updates, each keyed by policeId: one sets the product
 * platform code and one sets the RabaisSoinsSante flag.
 */
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface
{
    public interface IPolice
    {
        Task ModifierPlateFormeProduit(int policeId, string policyProductCode);
        Task ModifierRabaisSoinsSante(int policeId, bool estRabaisApplique);
    }
}
