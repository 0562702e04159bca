/*
 * Declares the check of whether an avenant product code is admissible for a given policy, answered
 * as a boolean.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    public interface IAdmissibiliteSoinsSante
    {
        bool AvenantEstAdmissible(IPAPolicyEx police, CoverageProductCode avenantProductCode);
    }
}
