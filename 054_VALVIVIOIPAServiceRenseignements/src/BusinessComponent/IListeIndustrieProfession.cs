/*
 * Declares the lookup and filtering contract for professions and industries. Each AppliquerFiltre
 * method takes and returns an IEnumerable<Profession>, so the filters can be chained. The narrowed
 * sequence then goes to CreerListe, which turns it into response entries for one product family
 * and language code. The other methods fetch a single profession or industry, or its name rows, by
 * numeric id.
 */
using System;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Models;
using BusinessEntity = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent
{
    public interface IListeIndustrieProfession
    {
        IEnumerable<Profession> ObtenirProfessions();

        Profession ObtenirProfession(Int32 idProfession);

        IEnumerable<IEBT1021_ProfessionNom> ObtenirProfessionNoms(Int32 idProfession);

        IEBT1018_Industrie ObtenirIndustrie(Int32 idIndustrie);

        IEnumerable<IEBT1019_IndustrieNom> ObtenirIndustrieNoms(Int32 idIndustrie);

        IEnumerable<Profession> AppliquerFiltreHorsCotationSpeciale(IEnumerable<Profession> requeteProfessions);

        IEnumerable<Profession> AppliquerFiltreInvaliditeAutre(IEnumerable<Profession> requeteProfessions);

        IEnumerable<Profession> AppliquerFiltreInvaliditeEssentiel(IEnumerable<Profession> requeteProfessions);

        /// <summary>
        /// Needs both the family and the language code along with the profession sequence, since
        /// each response entry depends on all three.
        /// </summary>
        IEnumerable<BusinessEntity::ReponseObtenirInfoProfessionIndustrie> CreerListe(
            IEnumerable<Profession> requete,
            PolicyProductType famille,
            string codeLangue);
    }
}
