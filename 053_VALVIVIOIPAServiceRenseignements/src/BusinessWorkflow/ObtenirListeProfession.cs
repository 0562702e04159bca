/*
 * Builds the list of professions offered for a product family. It starts from every profession and
 * applies a disability filter chosen by the family. It then applies the HorsCotationSpeciale
 * filter, turns the remaining professions into response items for the requested language, and
 * sorts them by name. Each filter takes the current sequence and returns a narrowed one.
 */
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessWorkflow
{
    public class ObtenirListeProfession : IObtenirListeProfession
    {
        private readonly IListeIndustrieProfession _bcListeProfession;
        private readonly IPolice _bcPolice;

        public ObtenirListeProfession(IListeIndustrieProfession bcListeProfession, IPolice bcPolice)
        {
            _bcListeProfession = bcListeProfession;
            _bcPolice = bcPolice;
        }

        public IEnumerable<ReponseObtenirInfoProfessionIndustrie> GenererListe(int policeId, PolicyProductType famille, string codeLangue, IIPAFendeVanDbContext contexteBD)
        {
            var listeProfession = _bcListeProfession.ObtenirProfessions();
            // The family picks the disability filter: one for the essential disability family,
            // another for every other family.
            if (famille == PolicyProductType.OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL)
            {
                listeProfession = _bcListeProfession.AppliquerFiltreInvaliditeEssentiel(listeProfession);
            }
            else
            {
                listeProfession = _bcListeProfession.AppliquerFiltreInvaliditeAutre(listeProfession);
            }
            // This filter runs for every family, after the family-specific one.
            listeProfession = _bcListeProfession.AppliquerFiltreHorsCotationSpeciale(listeProfession);

            // Items are ordered by their name in codeLangue. An item whose name dictionary is null
            // sorts as an empty string, so it comes before named items. The final ToList gives the
            // caller a fixed, already sorted list.
            return _bcListeProfession.CreerListe(listeProfession.ToList(), famille, codeLangue)
                .OrderBy(x => x.ProfessionNoms?[codeLangue] ?? string.Empty)
                .ToList();
        }
    }
}
