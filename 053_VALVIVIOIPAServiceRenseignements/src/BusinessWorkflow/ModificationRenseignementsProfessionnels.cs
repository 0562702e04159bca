/*
 * Applies a change to a policy's professional information, optionally recalculates its annuity
 * amounts, then marks the policy's platform obsolete and invalidates its calculations. Every step
 * gets the same database context from the caller, and the professional-information object read
 * first is the one handed to the update component. The method calls no SaveChanges itself, so
 * whether and when changes are written depends on the injected services sharing that context.
 */
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using IPoliceIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.BusinessWorkflow
{
    public class ModificationRenseignementsProfessionnels : IModificationRenseignementsProfessionnels
    {
        /// <summary>
        /// Used here only to read the policy's current professional information.
        /// </summary>
        private readonly IPolice _bcPolice;
        private readonly IRenseignementsProfessionnels _renseignementsProfessionnels;
        private readonly IPoliceIllustration _servicePolice;
        private readonly IAppliquerMontantRente _appliquerMontantRente;

        public ModificationRenseignementsProfessionnels(IPolice bcPolice, IRenseignementsProfessionnels renseignementsProfessionnels, IPoliceIllustration servicePolice, IAppliquerMontantRente appliquerMontantRente)
        {
            _bcPolice = bcPolice;
            _renseignementsProfessionnels = renseignementsProfessionnels;
            _servicePolice = servicePolice;
            _appliquerMontantRente = appliquerMontantRente;
        }

        /// <summary>
        /// The request's PoliceId selects the policy for every step. The steps run in sequence, and
        /// the annuity step is awaited, so the platform and calculation steps start only after it
        /// has finished.
        /// </summary>
        public async Task Modifier(RenseignementsProfessionnelsRequete renseignementsProfessionnelsRequete, IIPAFendeVanDbContext contexteBD)
        {
            // Faire appel au BC pour récupérer les informations de la police
            var renseignementProfessionnel = _bcPolice.ObtenirRenseignementProfessionnel(renseignementsProfessionnelsRequete.PoliceId, contexteBD);

            // Mettre à jour les renseignements professionnels
            _renseignementsProfessionnels.MettreAJour(renseignementProfessionnel, renseignementsProfessionnelsRequete);

            // Annuity amounts are recalculated only when the request sets MiseAJourRentes;
            // otherwise the professional information changes and the existing amounts are left as
            // they are.
            if (renseignementsProfessionnelsRequete.MiseAJourRentes)
            {
                // The annuity request copies the family code, policy id and employment-insurance
                // coverage flag straight from the incoming request.
                var montantRenteRequete = new AppliquerMontantRenteRequete
                {
                    CodeFamille = renseignementsProfessionnelsRequete.CodeFamille,
                    PoliceId = renseignementsProfessionnelsRequete.PoliceId,
                    CouvertAssuranceEmploi = renseignementsProfessionnelsRequete.CouvertAssuranceEmploi
                };
                // Runs before the calculations are invalidated, so that invalidation comes after
                // any annuity change.
                await _appliquerMontantRente.Appliquer(montantRenteRequete, contexteBD);
            }

            // Rendre la plateforme obsolète
            _servicePolice.RendrePlateformeObsolete(renseignementsProfessionnelsRequete.PoliceId, contexteBD);

            // Invalider les calculs de la police
            _servicePolice.InvaliderCalculsEtSauvegarder(renseignementsProfessionnelsRequete.PoliceId, contexteBD);
        }
    }
}
