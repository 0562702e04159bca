/*
 * Handles a hub notification that an option coverage was added to or removed from a policy,
 * rebuilds that option's view model and pushes its rendered partial view to the client over
 * SignalR. ExecuteNotification loads the policy and its coverages from a new database context,
 * then branches on the add or remove type. The add path asks the option service for the parent
 * protection's options and picks the matching one. The remove path clears the entity's summary
 * messages and assembles the option from product guarantee data. The post-notification operations
 * then run with validation forced.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using ProtectionViewModel = FendeVan.Clients.Quanedor.Web.Assembleurs.ProtectionViewModel;
namespace FendeVan.Clients.Quanedor.Web.Notifications.Entities.HubNotifications
{
    /// <summary>
    /// Holds no per-call state, because all collaborators come in through the constructor and are
    /// only read.
    /// </summary>
    public class OptionMGEntityAddedOrRemovedNotificationHandler : IHubNotification<object>
    {
        /// <summary>
        /// Builds OptionViewModel instances on both the add path and the remove path.
        /// </summary>
        private readonly ProtectionViewModel _assembleurOption;

        /// <summary>
        /// When this is null, the post-notification step is skipped entirely.
        /// </summary>
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption _serviceOption;
        public OptionMGEntityAddedOrRemovedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler,
                                                              IFendeVanDbContextFactory dbContextFactory,
                                                              ProtectionViewModel assembleurOption,
                                                              IProduitGarantie serviceProduitGarantie,
                                                              VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption serviceOption)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _assembleurOption = assembleurOption;
            _dbContextFactory = dbContextFactory;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceOption = serviceOption;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            // The notification object is cast directly, so any other type throws an
            // InvalidCastException here.
            var coverageEntity = (IPACoverageEx)notification.NotificationObject;
            using (var contexteBD = _dbContextFactory.Get() as IPAFendeVanDbContext)
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                OptionViewModel optionViewModel = new OptionViewModel();
                // The policy is read without tracking, because nothing is saved. First throws if
                // no policy matches the notification's PolicyId.
                var police = contexteBD.IPAPolicyEx.AsNoTracking().Include(i => i.Coverages).First(f => f.PolicyId == notification.PolicyId);
                
                // For any other add/remove type, the empty view model built above is rendered.
                switch (notification.EntityAddRemoveType)
                {
                    case EntityAddRemoveType.Added:
                       optionViewModel =  await GererAjoutOption(notification, hub, coverageEntity, optionViewModel, police);
                        break;

                    case EntityAddRemoveType.Removed:
                        optionViewModel = GererSuppressionOption(notification, hub, coverageEntity, police);
                        break;
                }

                // The view data passes the special-quotation flag and the parent coverage id to
                // the partial view.
                string htmlVisibilitePlanAssurance = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/_Option_MaladieGrave.cshtml", optionViewModel, new ViewDataDictionary { { "EstCotationSpeciale", police.EstCotationSpeciale }, { "ProtectionId", coverageEntity.ParentCoverageId } });
                // The third argument is true only for additions. It tells the client whether the
                // option is being shown or hidden.
                hub.Clients.Client(string.Empty).GererAffichageOptionMG(notification.EntityId, optionViewModel.IdentifiantUnique, (notification.EntityAddRemoveType == EntityAddRemoveType.Added), true, htmlVisibilitePlanAssurance);
            }

            if (_postNotificationOperationsHandler != null)
            {
                // The flag is set on the same notification object that is handed to the post
                // operations.
                notification.ForceValidation = true;
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }
        private OptionViewModel GererSuppressionOption(NotificationParam notification, IHub hub, IPACoverageEx coverageEntity,IPAPolicyEx police)
        {
            // With the core entity type and, for example, entity id 42, the prefix becomes
            // "<type>_42_". Every summary message whose id starts with that prefix is removed.
            var test = Mapper.Map<EntityType, Core.Types.Enums.IPAEntityType>(notification.EntityType);
            var messageIdElementsSommaire = string.Format("{0}_{1}_", test, notification.EntityId);
            
            hub.Clients.Client(null).RetirerMessageSommaireDebutePar(messageIdElementsSommaire);

            var protection = _serviceProduitGarantie.ObtenirIPAGarantieComp(police.PolicyProductCode, coverageEntity.ProductCode, police.EstCotationSpeciale).Donnees;

            // The fourth argument is true unless the action is an Update.
            var optionsViewModel = _assembleurOption.AssemblerOption(coverageEntity, protection, (notification.EntityAddRemoveType == EntityAddRemoveType.Removed), (notification.ActionType != CommandActionType.Update), protection.IPACodeProtection);
           
            return optionsViewModel;
        }

        private async Task<OptionViewModel> GererAjoutOption(NotificationParam notification, IHub hub, IPACoverageEx coverageEntity,OptionViewModel optionViewModel, IPAPolicyEx police)
        {
            // When any information-level adjustment message exists, the parent coverage amount is
            // pushed to the originating connection only. First throws if the parent coverage has
            // no case transactions.
            if (notification.AdjustmentMessages.Any(n => n.Type == ValidationMessageType.Information))
            {
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForCoverage(coverageEntity.ParentCoverageId, "Montant", coverageEntity.ParentCoverage.CaseTransactions.First().Amount);
            }

            // Value throws if the coverage has no parent coverage id.
            var options = await _serviceOption.ObtenirOptions(new ObtenirOptionsRequete() { ProtectionId = coverageEntity.ParentCoverageId.Value });
            var optionsViewModel = _assembleurOption.AssemblerListeOptions(options.Donnees.Options, (int)police.Coverages.First(f => f.CoverageId == coverageEntity.ParentCoverageId).ProductCode, police.EstCotationSpeciale);
            // An option matches either by product code or by a grouping key equal to that code as
            // text. For example, code 12 matches key "12". First throws if no option matches.
            optionViewModel = optionsViewModel.First(f => f.CodeProduit == (int)coverageEntity.ProductCode || f.Regroupements != null && f.Regroupements.Any(a => a.Key == ((int)coverageEntity.ProductCode).ToString()));
            return optionViewModel;
        }
    }
}
