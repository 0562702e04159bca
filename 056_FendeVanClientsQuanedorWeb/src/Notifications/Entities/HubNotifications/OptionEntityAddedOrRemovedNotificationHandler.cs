/*
 * Pushes a coverage option's add or remove out to SignalR clients. On an add that carries an
 * Information adjustment message, it resets the parent coverage's "Montant" field. On a remove, it
 * drops summary messages whose id starts with the entity's type and id. It then loads the policy,
 * assembles the option view model from the complementary guarantee and renders it with a partial
 * view chosen by product category. It sends that HTML to replace the option, and finally runs the
 * optional post-notification handler with validation forced.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types;
using Microsoft.AspNet.SignalR.Hubs;
using System.Web.Mvc;
using ProtectionViewModel = FendeVan.Clients.Quanedor.Web.Assembleurs.ProtectionViewModel;
using CaseSummarySection = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.CaseSummarySection;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entities.HubNotifications
{
    /// <summary>
    /// Manages the client update when a option is added.
    /// </summary>
    public class OptionEntityAddedOrRemovedNotificationHandler : IHubNotification<object>
    {
        private readonly ProtectionViewModel _assembleurOption;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        /// <summary>
        /// Yields a new context for each notification; it is disposed at the end of the using block
        /// in ExecuteNotification.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public OptionEntityAddedOrRemovedNotificationHandler(IPostNotificationOperations postNotificationOperationsHandler, 
                                                             IFendeVanDbContextFactory dbContextFactory,
                                                             ProtectionViewModel assembleurOption,
                                                             IProduitGarantie serviceProduitGarantie, 
                                                             IProduitProtection serviceProduitProtection)
        {
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _assembleurOption = assembleurOption;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceProduitProtection = serviceProduitProtection;
            _dbContextFactory = dbContextFactory;
        }

        #region IHubNotification Members

        /// <summary>
        /// execute notification update coverage amount treatment if supplementary message is type of Information and client inform notification treatment about success add operation
        /// </summary>
        /// <param name="notification">notification parameter</param>
        /// <param name="hub">client connection info</param>
        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            #region Mettre à jour la valeur du montant si ajusté

            // NotificationObject must be an IPACoverageEx with ParentCoverage loaded, because
            // ParentCoverage is dereferenced both here and in ObtenirCategorie. The amount branch
            // also needs at least one CaseTransaction, since First() throws on an empty list.
            var coverageEntity = (IPACoverageEx)notification.NotificationObject;

            // if the add result is success enter this condition to retreive the adjusted amount
            if (notification.EntityAddRemoveType == EntityAddRemoveType.Added &&
                notification.AdjustmentMessages.Any(n => n.Type == ValidationMessageType.Information))
            {
                ((dynamic)hub.Clients).Client(notification.ConnectionId).SetFieldValueForCoverage(coverageEntity.ParentCoverageId, "Montant", coverageEntity.ParentCoverage.CaseTransactions.First().Amount);
            }

            #endregion

            if (notification.EntityAddRemoveType == EntityAddRemoveType.Removed)
            {
                // Needs an AutoMapper map from EntityType to IPAEntityType; the mapped value's
                // string form is the first part of the message prefix.
                var typeEntite = Mapper.Map<EntityType, IPAEntityType>(notification.EntityType);
                // The trailing underscore keeps prefixes apart: for a type T with id 42 the prefix
                // is "T_42_", which does not match messages for id 420 ("T_420_").
                var idMessage = String.Format("{0}_{1}_", typeEntite, notification.EntityId);
                ((dynamic) hub.Clients).Client((string)null).RetirerMessageSommaireDebutePar(idMessage);
            }

            using (var contexteBD = _dbContextFactory.Get(SchemaName.FendeVanProcess) as IPAFendeVanDbContext)
            {
                // With proxies and lazy loading off, only scalar columns of the policy are read,
                // so any navigation property on it stays unloaded.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Throws if no policy matches PolicyId, so the rest of the rendering never runs.
                var police = contexteBD.IPAPolicyEx.First(f => f.PolicyId == notification.PolicyId);
                // ViewData handed to the partial view alongside the model.
                var additionnalData = new ViewDataDictionary
                {
                    { "EstCotationSpeciale", police.EstCotationSpeciale },
                    { "ProtectionId", coverageEntity.ParentCoverageId }
                };

                // Donnees is the payload of the product-service result; it supplies the guarantee
                // data the assembler merges into the option.
                var garantieComp = _serviceProduitGarantie.ObtenirIPAGarantieComp(police.PolicyProductCode, coverageEntity.ProductCode, coverageEntity.EstCotationSpeciale).Donnees;
                // The first flag says whether the option was removed; the second is false only
                // when the command action was Remove.
                var optionViewModel = _assembleurOption.AssemblerOption(coverageEntity, garantieComp, notification.EntityAddRemoveType == EntityAddRemoveType.Removed, notification.ActionType != CommandActionType.Remove, "");
 
                // A category of "CI" selects the _Option_MaladieGrave view; every other category
                // uses _Option.
                var html = ViewHelper.RenderPartialView("PartialView", ObtenirCategorie(coverageEntity, police) == "CI" ? "~/Views/Produit/_Option_MaladieGrave.cshtml" : "~/Views/Produit/_Option.cshtml", optionViewModel , additionnalData);

                // appel d'une fonction de callback qui remplacera la section option dans le 
                ((dynamic)hub.Clients).Client("").RemplacerOption(notification.EntityId, optionViewModel.IdentifiantUnique, html);
            }

            // The post-notification handler is optional; when it is absent, only the option
            // replacement above is sent.
            if (_postNotificationOperationsHandler != null)
            {
                // Set on the shared notification object before delegating, so the handler sees
                // validation as forced.
                notification.ForceValidation = true;
                await _postNotificationOperationsHandler.ExecuteNotification(hub, notification, false, CaseSummarySection.All);
            }
        }

        #endregion

        /// <summary>
        /// Looks up the parent coverage's product through the protection service and reads its
        /// family category; the cast fails if the product's OLifEExtension is not an
        /// IPACoverageProductOLifEExtension.
        /// </summary>
        private string ObtenirCategorie(Coverage protection, IPAPolicyEx police)
        {
            var typeProtection = _serviceProduitProtection.ObtenirProduit(protection.ParentCoverage.ProductCode, police.EstCotationSpeciale).Donnees;
            return ((IPACoverageProductOLifEExtension)typeProtection.OLifEExtension).IPAFamilleProduit.IPACategorie;
        }
    }
}
