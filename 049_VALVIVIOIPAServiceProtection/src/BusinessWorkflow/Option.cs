/*
 * Workflow for the options attached to a coverage. Adding, replacing, deleting and id lookups go
 * straight to the option business component, and reads open their own IPA context with proxies and
 * lazy loading turned off. ModifierOption reads the names of the changed properties on an
 * observable option and calls the matching component method for each. It collects their messages
 * and notifications, invalidates the policy's calculations and saves, and only then publishes the
 * notifications. RemplacerAssureOption moves a coverage's options to that coverage's insured or
 * deletes them, then marks the policy's platform obsolete and invalidates its calculations.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using ShortBus;

using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Observateur;

using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;

using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;

using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using RemplacerOptionRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.RemplacerOptionRequete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using CovOptionProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{

    public class Option : Interface.BusinessWorkflow.IOption
    {

        #region A. Variables privées

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly Interface.BusinessComponent.IOption _optionBC;
        private readonly Interface.BusinessComponent.IObtenirOption _obtenirOptionBC;
        private readonly IAdmissibiliteOptions _admissibiliteOptions;

        private readonly IMediator _mediateur;
        private readonly IPolice _policeWF;

        #endregion

        #region B. Méthodes publiques

        /// <summary>
        /// Delegates entirely to the business component.
        /// </summary>
        public async Task<ReponseService<IPACoverageEx>> RemplacerOption(RemplacerOptionRequete requete)
        {
            return await _optionBC.RemplacerOption(requete);
        }

        public async Task<ReponseService<IPACoverageEx>> ModifierOption(IModifierOptionRequete requete)
        {
            // The Concat calls below need this response's Messages to be non-null from
            // construction.
            var retourService = new ReponseService<IPACoverageEx>();
            // Notifications are held until the changes are saved and are then published in the
            // order they were added.
            var Notifications = new List<INotification>();

            // A null request, a null option or an option without a coverage id throws before any
            // work is done.
            if (requete?.Option == null || !requete.Option.ProtectionId.HasValue)
            {
                throw new ServiceException(Properties.Resources.journal_0028);
            }

            // Only an IObservable option exposes Changements, the names of its modified
            // properties; any other option gets no handling, saving or notification.
            var observable = requete.Option as IObservable;
            if (observable != null)
            {
                // Each name is checked on its own, so one call can run several handlers. Messages
                // and notifications add up, while Donnees keeps the option from the last handler
                // that ran; e.g. with Montant and PeriodeProlongation both changed, it holds the
                // prolongation result.
                if (observable.Changements.Contains("Montant"))
                {
                    var retourModifMontant = await _optionBC.ModifierMontantOption(requete.Option);

                    retourService.Donnees = retourModifMontant.Option;
                    // The component's messages are appended to the response messages.
                    retourService.Messages = retourService.Messages.Concat(retourModifMontant.Messages).ToList();
                    Notifications.AddRange(retourModifMontant.Notifications);
                }
                if (observable.Changements.Contains("PourcentageSurprimePrime"))
                {
                    var retourModifSurprime = await _optionBC.ModifierPourcentageSurprimeOption(requete.Option);

                    retourService.Donnees = retourModifSurprime.Option;
                    retourService.Messages = retourService.Messages.Concat(retourModifSurprime.Messages).ToList();
                    Notifications.AddRange(retourModifSurprime.Notifications);
                }
                if (observable.Changements.Contains("PeriodeProlongation"))
                {
                    var retourModifMontant = await _optionBC.ModifierPeriodeProlongation(requete.Option);

                    retourService.Donnees = retourModifMontant.Option;                    
                    retourService.Messages = retourService.Messages.Concat(retourModifMontant.Messages).ToList();
                    Notifications.AddRange(retourModifMontant.Notifications);
                }
                if (observable.Changements.Contains("CodeProduitSupplementaire"))
                {
                    var retourModifMontant = await _optionBC.ModifierPeriodeProlongation(requete.Option);

                    retourService.Donnees = retourModifMontant.Option;
                    retourService.Messages = retourService.Messages.Concat(retourModifMontant.Messages).ToList();
                    Notifications.AddRange(retourModifMontant.Notifications);
                }
            }

            // Any message from any handler marks the response as failed, but saving and
            // notification below still go ahead when there are changes.
            if(retourService.Messages.Any())
            {
                retourService.EstSucces = false;
            }

            // An option that is not IObservable has no changes, so nothing is saved or notified.
            if(observable != null && observable.Changements.Any())
            {
                // The context is disposed after the policy is saved and before the notifications
                // are published.
                using (var contexteBD = _dbContextFactory.Get(SchemaName.IPA) as IIPAFendeVanDbContext)
                {
                    // With proxies and lazy loading off, the policy is loaded without related
                    // entities unless they are included explicitly.
                    contexteBD.Configuration.ProxyCreationEnabled = false;
                    contexteBD.Configuration.LazyLoadingEnabled = false;

                    // PoliceId.Value throws if the request has no policy id, and First throws if
                    // no policy matches.
                    var police = contexteBD.IPAPolicyEx.First(f => f.PolicyId == requete.PoliceId.Value);

                    await _policeWF.InvaliderCalculsEtSauvegarder(police, contexteBD, true);
                }

                foreach (var notification in Notifications)
                {
                    // Dispatch uses the exact runtime type, so notifications of any other type,
                    // subclasses included, are dropped. The cast gives the generic NotifyAsync the
                    // concrete type to resolve handlers for.
                    if(notification.GetType() == typeof(CoverageFieldChangedNotification))
                    {
                        await _mediateur.NotifyAsync(notification as CoverageFieldChangedNotification);

                    }
                    else if (notification.GetType() == typeof(PolicyFieldChangedNotification))
                    {
                        await _mediateur.NotifyAsync(notification as PolicyFieldChangedNotification);
                    }
                }
            }

            return retourService;
        }

        public Option(IFendeVanDbContextFactory dbContextFactory, Interface.BusinessComponent.IOption optionBC, IMediator mediateur, IPolice policeWF, IObtenirOption obtenirOptionBC,
                        IAdmissibiliteOptions admissibiliteOptions)
        {
            _optionBC = optionBC;
            _dbContextFactory = dbContextFactory;

            _mediateur = mediateur;
            _policeWF = policeWF;

            _obtenirOptionBC = obtenirOptionBC;
            _admissibiliteOptions = admissibiliteOptions;
        }

        /// <summary>
        /// Gives each option of a coverage the coverage's insured, or deletes the option when it is
        /// not applicable.
        /// </summary>
        public async Task<ReponseService> RemplacerAssureOption(IOptionRemplacerAssureRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var options = await _obtenirOptionBC.ObtenirOptions(new ObtenirOptionsRequete { ProtectionId = requete.ProtectionId }, contexteBD);
                // The coverage's policy is included because lazy loading is off and it is needed
                // after the loop; FirstAsync throws if the coverage has no insured coverage.
                var insuredCoverage = await contexteBD.InsuredCoverages.Include(x => x.Coverage).Include(x => x.Coverage.Policy)
                                                            .FirstAsync(x => x.CoverageId == requete.ProtectionId);

                // Options without a coverage id are skipped.
                foreach (var option in options.Options.Where(o => o.CoverageId.HasValue))
                {
                    // An applicable option, or any option when the policy product code equals this
                    // literal, keeps its coverage and gets the new insured.
                    if (option.IsApplicable || requete.PolicyProductCode == "1037400005")
                    {
                        await _optionBC.RemplacerAssureDansProtection(option.CoverageId.Value, insuredCoverage.InsuredId);
                    }
                    else
                    {
                        // Deletion sends notifications but shows no adjustment messages.
                        await _optionBC.SupprimerOption(new SupprimerOptionRequete { ProtectionId = option.CoverageId.Value, EffectuerNotification = true, AfficherMessagesAjustement = false });
                    }
                }

                // The platform is marked obsolete before calculations are invalidated and the
                // policy is saved in the same context.
                _policeWF.RendrePlateformeObsolete((IPAPolicyEx)insuredCoverage.Coverage.Policy, contexteBD);

                await _policeWF.InvaliderCalculsEtSauvegarder((IPAPolicyEx)insuredCoverage.Coverage.Policy, contexteBD, true);
            }

            // Success is reported whenever no exception was thrown.
            return new ReponseService { EstSucces = true };
        }

        public async Task<ReponseService<ObtenirOptionsReponse>> ObtenirOptions(ObtenirOptionsRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // The read is awaited inside the using block, so the context stays open until the
                // options are loaded.
                return new ReponseService<ObtenirOptionsReponse>
                {
                    EstSucces = true,
                    Donnees = await _obtenirOptionBC.ObtenirOptions(requete, contexteBD)
                };
            }
        }

        public async Task<IEnumerable<int>> ObtenirOptionIds(int protectionId)
        {
            return await _optionBC.ObtenirOptionIds(protectionId);
        }

        public async Task<ReponseService<IPACoverageEx>> AjouterOption(AjouterOptionRequete requete)
        {
            return await _optionBC.AjouterOption(requete);
        }

        public async Task<ReponseService> SupprimerOption(SupprimerOptionRequete requete)
        {
            return await _optionBC.SupprimerOption(requete);
        }

        /// <summary>
        /// Passes the product code and policy product through to the eligibility component.
        /// </summary>
        public IEnumerable<CovOptionProduct> ObtenirOptionsApplicablesPourDateDuJour(CoverageProductCode productCode, PolicyProduct policyProduct)
        {
            return _admissibiliteOptions.ObtenirOptionsApplicablesPourDateDuJour(productCode, policyProduct);
        }
        #endregion

    }

}
