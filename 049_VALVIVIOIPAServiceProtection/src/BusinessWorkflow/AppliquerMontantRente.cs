/*
 * Sets the monthly benefit amounts on a policy's coverages according to its product family and
 * whether the insured has employment insurance, then saves once and publishes a notification. It
 * first reads the maximum benefit and the employment-insurance amount, loads the coverages, and
 * gets the waiting and indemnity period codes from the business component. For the NonChomage
 * family it keeps only the first protection, sets its periods and amount, and may create a
 * separate benefit for the employment-insurance share. For Chomage every protection gets the full
 * maximum. Any other family changes nothing but is still saved and notified.
 */
namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using FendeVan.Clients.Quanedor.Core.Models;
    using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
    using FendeVan.Clients.Quanedor.Core.Types.Enums;
    using FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications;
    using FendeVan.Core.Models.Constants;
    using Interface.BusinessEntity.Requete;
    using Interface.BusinessWorkflow;
    using Ninject;
    using ShortBus;
    using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

    public class AppliquerMontantRente : Interface.BusinessWorkflow.IAppliquerMontantRente
    {
        private readonly Interface.BusinessComponent.IAppliquerMontantRente _appliquerMontantRente;
        private readonly IMontantRenteMaximum _montantRenteMaximum;
        private readonly IPeriodeIndemnisation _periodeIndemnisation;
        private readonly IMediator _mediateur;
        private readonly IKernel _kernel;
        /// <summary>
        /// Backing cache for _prestation; when it is null, the service is resolved from the kernel
        /// on first use.
        /// </summary>
        public IPrestation __prestation;

        public AppliquerMontantRente(Interface.BusinessComponent.IAppliquerMontantRente appliquerMontantRente, IMontantRenteMaximum montantRenteMaximum,
            IPeriodeIndemnisation periodeIndemnisation, IMediator mediateur, IKernel kernel)
        {
            this._appliquerMontantRente = appliquerMontantRente;
            this._montantRenteMaximum = montantRenteMaximum;
            this._periodeIndemnisation = periodeIndemnisation;
            this._mediateur = mediateur;
            this._kernel = kernel;
        }

        /// <summary>
        /// The kernel is queried only on the first access, and the instance is reused afterwards.
        /// </summary>
        private IPrestation _prestation => __prestation ?? (__prestation = _kernel.Get<IPrestation>());

        public async Task Appliquer(AppliquerMontantRenteRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            var renteMaximaleEtMontantAssuranceEmploi = _montantRenteMaximum.Obtenir(new ObtenirMontantRenteMaximumRequete
                {PolicyId = requete.PoliceId, CodeFamille = requete.CodeFamille}, contexteBD);
            // Loaded before branching, so the Chomage branch and the final notification work on
            // this same list.
            var couvertures = await _appliquerMontantRente.ObtenirCouvertures(requete.PoliceId, contexteBD);
            (string periodeAttente1, string periodeAttente2, string periodeIndemnisation) =
                _appliquerMontantRente.ObtenirInfosSelonCouvertAssuranceEmploi(requete.CodeFamille, requete.CouvertAssuranceEmploi);
            if (requete.CodeFamille == PolicyProductType.NonChomage)
            {
                await _appliquerMontantRente.GererPresencePPPH(couvertures);
                await _appliquerMontantRente.SupprimerProtectionsSaufPremiere(couvertures);

                // Reloaded because the two previous steps change the set of coverages; First
                // throws if no protection (Coverage) remains.
                couvertures = await _appliquerMontantRente.ObtenirCouvertures(requete.PoliceId, contexteBD);
                var premiereProtection = couvertures.First(x => x.CoverageType == CoverageType.Coverage);

                await _appliquerMontantRente.ModifierPeriodeAttente(premiereProtection, periodeAttente1);
                await _periodeIndemnisation.Modifier(premiereProtection, periodeIndemnisation);

                // A null CouvertAssuranceEmploi is treated like false, so the protection gets the
                // full maximum.
                if (!requete.CouvertAssuranceEmploi.GetValueOrDefault())
                {
                    await _appliquerMontantRente.ModifierMontantRente(premiereProtection,
                        renteMaximaleEtMontantAssuranceEmploi.RenteMaximale);
                }
                else
                {
                    // The employment-insurance share is deducted from the maximum. For example, a
                    // maximum of 3000 and an insurance amount of 1200 gives 1800, and a null
                    // amount deducts nothing.
                    await _appliquerMontantRente.ModifierMontantRente(premiereProtection,
                        renteMaximaleEtMontantAssuranceEmploi.RenteMaximale -
                        renteMaximaleEtMontantAssuranceEmploi.MontantAssuranceEmploi.GetValueOrDefault());

                    // The deducted share becomes its own benefit, capped at the insurance amount
                    // and using the second waiting period, with notifications turned off. The
                    // insured is taken from the first insured coverage, so First throws if there
                    // is none.
                    await _prestation.CreerPrestation(new CreerPrestationRequete
                    {
                        PoliceId = requete.PoliceId,
                        AssureId = premiereProtection.InsuredCoverages.First().InsuredId,
                        ProductCode = (int)premiereProtection.ProductCode,
                        EffectuerNotifications = false,
                        PeriodeAttente = periodeAttente2,
                        MontantMaximumRente = renteMaximaleEtMontantAssuranceEmploi.MontantAssuranceEmploi
                    });
                }
            }
            else if (requete.CodeFamille == PolicyProductType.Chomage )
            {
                // Unlike NonChomage, no protection is removed and nothing is deducted, so each
                // Coverage-type entry gets the full maximum.
                foreach (var protection in couvertures.Where(x => x.CoverageType == CoverageType.Coverage))
                {
                    await _appliquerMontantRente.ModifierMontantRente(protection, renteMaximaleEtMontantAssuranceEmploi.RenteMaximale);
                }

                // Only an explicit true applies the second waiting period. Null and false leave
                // the periods unchanged.
                if (requete.CouvertAssuranceEmploi.HasValue && requete.CouvertAssuranceEmploi.GetValueOrDefault())
                {
                    foreach (var protection in couvertures.Where(x => x.CoverageType == CoverageType.Coverage))
                    {
                        await _appliquerMontantRente.ModifierPeriodeAttente(protection, periodeAttente2);
                    }
                }
            }

            // Persists every change tracked by contexteBD in one call, before the notification
            // goes out.
            await contexteBD.SaveChangesAsync();

            // In the NonChomage case the policy comes from the reloaded list. First throws on an
            // empty list, and the direct cast throws if the policy is not an IPAPolicyEx.
            await _mediateur.NotifyAsync(new ApplicationRenteMaximaleNotification
            {
                Famille = requete.CodeFamille,
                Police = (IPAPolicyEx) couvertures.First().Policy
            });
        }
    }
}
