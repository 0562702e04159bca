/*
 * Contract that supplies RenseignementsProfessionnels settings. All members except
 * ObtenirProfessions are keyed by a platform string and a PolicyProductType, and they
 * synchronously return class lists, defaults or income bounds.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface
{
    public interface IRenseignementsProfessionnels
    {
        List<string> ObtenirClasses(string plateforme, PolicyProductType typeProduit);
        /// <summary>
        /// Unlike the other members, this is keyed by policy id and product family plus a langue
        /// string, and it returns ProfessionViewModel items.
        /// </summary>
        List<ProfessionViewModel> ObtenirProfessions(int policyId, PolicyProductType famille, string langue);
        string ObtenirClasseParDefaut(string plateforme, PolicyProductType typeProduit);
        int ObtenirNombreHeuresDefaut(string plateforme, PolicyProductType typeProduit);
        bool ObtenirFemmeEnceinteDefaut(string plateforme, PolicyProductType typeProduit);
        /// <summary>
        /// ObtenirRevenuMax and ObtenirRevenuMin give int bounds for the same platform and product
        /// type pair.
        /// </summary>
        int ObtenirRevenuMax(string plateforme, PolicyProductType typeProduit);
        int ObtenirRevenuMin(string plateforme, PolicyProductType typeProduit);
    }
}
