/*
 * Reads a policy's professional information and turns it into a response. When a profession id is
 * stored, it also loads the profession, its names, its industry and the industry names, and passes
 * them with the product family to the response assembler. Otherwise it uses the assembler overload
 * that takes only the stored information.
 */
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Assembleur;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessWorkflow
{
    public class ObtenirRenseignementsProfessionnels : IObtenirRenseignementsProfessionnels
    {
        private readonly IPolice _bcPolice;
        private readonly IListeIndustrieProfession _bcListeProfession;
        private readonly IReponseObtenirRenseignementsProfessionnels _assembleurReponse;

        public ObtenirRenseignementsProfessionnels(IPolice bcPolice, IListeIndustrieProfession bcListeProfession, IReponseObtenirRenseignementsProfessionnels assembleurReponse)
        {
            _bcPolice = bcPolice;
            _bcListeProfession = bcListeProfession;
            _assembleurReponse = assembleurReponse;
        }

        public ReponseObtenirRenseignementsProfessionnels Obtenir(int policeId, PolicyProductType? famille, IIPAFendeVanDbContext contexteBD)
        {
            var renseignementProfessionnel = _bcPolice.ObtenirRenseignementProfessionnel(policeId, contexteBD);
            // With no IdProfession there is nothing to look up, so the reply is built from the
            // stored information alone.
            if (renseignementProfessionnel.IdProfession != null)
            {
                var profession = _bcListeProfession.ObtenirProfession(renseignementProfessionnel.IdProfession.Value);
                var professionNoms = _bcListeProfession.ObtenirProfessionNoms(renseignementProfessionnel.IdProfession.Value);
                // The industry comes from profession.IdIndustrie, so the profession must be loaded
                // before the industry and its names.
                var industrie = _bcListeProfession.ObtenirIndustrie(profession.IdIndustrie);
                var industrieNoms = _bcListeProfession.ObtenirIndustrieNoms(profession.IdIndustrie);

                // When the caller passes a family it is used as given. When famille is null, the
                // family is read from the policy through ObtenirFamille, which costs one more
                // lookup.
                return _assembleurReponse.AssemblerReponseRenseignementsProfessionnels(famille ?? _bcPolice.ObtenirFamille(policeId, contexteBD), renseignementProfessionnel, profession, professionNoms, industrie, industrieNoms);
            }
            else
            {
                return _assembleurReponse.AssemblerReponseRenseignementsProfessionnels(renseignementProfessionnel);
            }
        }
    }
}
