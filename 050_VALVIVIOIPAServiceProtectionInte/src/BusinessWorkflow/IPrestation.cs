/*
 * Benefit workflow that resets benefits, creates one, changes an extra premium and sets the
 * accident and illness protections. The reset returns a sequence of Protection entities and the
 * extra-premium change returns one. Reading benefits and changing the premium structure appear
 * only on the Services.IPrestation contract.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;

using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IPrestation
    {
        Task<ReponseService<IEnumerable<BusinessEntity.Protection>>> ReinitialiserPrestations(ReinitialiserPrestationsRequete requete);

        Task<ReponseService<CreerPrestationReponse>> CreerPrestation(CreerPrestationRequete requete);

        Task<ReponseService<BusinessEntity.Protection>> ModifierSurprime(ModifierSurprimePrestationRequete requete);

        Task<ReponseService<DefinirProtectionsAccidentMaladieReponse>> DefinirProtectionsAccidentMaladie(DefinirProtectionsAccidentMaladieRequete requete);
    }
}
