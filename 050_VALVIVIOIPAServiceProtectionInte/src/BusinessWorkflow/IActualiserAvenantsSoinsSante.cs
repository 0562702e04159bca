/*
 * Updates riders asynchronously, either for a whole policy within the caller's database context or
 * for a single Coverage. The policy form returns the resulting product codes. The single form
 * returns a nullable CoverageProductCode.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IActualiserAvenantsSoinsSante
    {
        Task<ReponseService<IEnumerable<CoverageProductCode>>> ActualiserAvenants(int policeId, IIPAFendeVanDbContext contexteBD);
        Task<ReponseService<CoverageProductCode?>> ActualiserAvenant(Coverage avenant);

    }
}
