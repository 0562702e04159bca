/*
 * Removes a policy's professional-information record, if it has one, then marks the policy's
 * platform obsolete and invalidates its calculations. The record is fetched, unlinked and deleted
 * in that order through the business components, all on the caller's context. The obsolescence and
 * invalidation steps run whether or not a record existed.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using ServicePolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice;
using System.Linq;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using IRenseignementsProfessionnels = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent.IRenseignementsProfessionnels;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessWorkflow
{
    public class SupprimerRenseignementsProfessionnels : ISupprimerRenseignementsProfessionnels
    {
        private readonly IPolice _bcPolice;
        private readonly IRenseignementsProfessionnels _bcRenseignementsProfessionnels;
        private readonly ServicePolice _servicePolice;

        public SupprimerRenseignementsProfessionnels(IPolice bcPolice, IRenseignementsProfessionnels bcRenseignementsProfessionnels, ServicePolice servicePolice)
        {
            _bcPolice = bcPolice;
            _bcRenseignementsProfessionnels = bcRenseignementsProfessionnels;
            _servicePolice = servicePolice;
        }

        public void Supprimer(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            // First throws when no policy has this id, so the method never reaches the later steps
            // for an unknown policy.
            var policeBD = contexteBD.IPAPolicyEx.First(police => police.PolicyId == policeId);
            // The record must be fetched before the policy is detached, because
            // ObtenirRenseignementProfessionnel throws once the link is null. Detaching before
            // deleting means the policy no longer points at the row being removed.
            if (policeBD?.IdRenseignementProfessionnel != null)
            {
                // Aller chercher sa RP
                var renseignementProfessionnel = _bcPolice.ObtenirRenseignementProfessionnel(policeId, contexteBD);
                // Détacher la RP de la police
                _bcPolice.DetacherRenseignementsProfessionnels(policeId, contexteBD);
                // Supprimer la RP
                _bcRenseignementsProfessionnels.Supprimer(renseignementProfessionnel, contexteBD);
            }

            // Rendre la plateforme obsolète
            _servicePolice.RendrePlateformeObsolete(policeId, contexteBD);

            // Invalider les calculs pour la police
            _servicePolice.InvaliderCalculsEtSauvegarder(policeId, contexteBD);
        }
    }
}
