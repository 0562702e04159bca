/*
 * Declares, as an internal contract, the members involved in producing a policy's report name.
 * They cover parameter validation into a service response, loading main protections and reading
 * their details, checking for individual or corporate policyholders, and removing invalid
 * characters from a string value.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    internal interface IObtenirNomRapport
    {
        Task<string> ObtenirNomRapport(int policeId, string typeRapport);

        bool ValiderParametres(int policyId, string typeRapport, ReponseService retourService);

        System.Collections.Generic.IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection> ObtenirProtectionsPrincipales(int policyId);

        void ObtenirInfoProtection(System.Collections.Generic.IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection> listeProtections);

        bool ObtenirPreneursPhysique();

        bool ObtenirPreneursMoral();

        string RetirerCaracteresInvalides(string valeur);
    }
}
