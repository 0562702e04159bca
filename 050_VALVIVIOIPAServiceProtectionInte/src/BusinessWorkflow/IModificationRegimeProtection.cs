/*
 * Changes the coverage product code on a policy within the caller's database context; the returned
 * Task carries no result.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IModificationRegimeProtection
    {
        Task Modifier(int policyId, CoverageProductCode productCode, IIPAFendeVanDbContext contexteBD);
    }
}
