/*
 * Response wrapping a single IPAInsuredCoverageEx, in a property that shares the type's name.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public interface IAjouterAssureReponse
    {
        IPAInsuredCoverageEx IPAInsuredCoverageEx { get; set; }
    }
}
