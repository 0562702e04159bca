/*
 * Handles a change to a coverage field by pushing UI updates to the one SignalR connection that
 * raised it, then passing the change to a field-specific hub notification. For coverages of type
 * Coverage, it looks up the product family and may enable the preferred offer, refreshes the
 * equivalent insured unless the field is SolvedAmount, and recomputes the transformation button's
 * visibility when the product or term changes. For policy product code "1037400004" it also
 * replaces the protection subtitle. The field-specific notification comes from the factory by
 * ModelFieldName, runs last on a mapped NotificationParam, and is skipped when the factory returns
 * null.
 */
using System.Threading.Tasks;
using AutoMapper;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.Common
{
    /// <summary>
    /// Implémente un handler de notification pour la modification d'une protection. 
    /// </summary>
    public class CoverageFieldChangedNotificationHandler : IAsyncNotificationHandler<CoverageFieldChangedNotification>
    {
        /// <summary>
        /// Hub used to reach only the caller, through Clients.Client(ConnectionId), never all
        /// clients.
        /// </summary>
        private readonly IHub _planDesignHub;
        private readonly IHubNotificationFactory _hubNotificationFactory;
        private readonly IRefreshCoverageNotificationHandlerHelper _refreshCoverageNotificationHandlerHelper;
        private readonly IProtection serviceProtection;
        private readonly IProduitProtection _serviceProduitProtection;

        public CoverageFieldChangedNotificationHandler(
            IHub planDesignHub,
            IHubNotificationFactory hubNotificationFactory,
            IRefreshCoverageNotificationHandlerHelper refreshCoverageNotificationHandlerHelper,
            IProtection serviceProtection,
            IProduitProtection serviceProduitProtection)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
            _refreshCoverageNotificationHandlerHelper = refreshCoverageNotificationHandlerHelper;
            this.serviceProtection = serviceProtection;
            _serviceProduitProtection = serviceProduitProtection;
        }

        /// <summary>
        /// Méthode utilisée pour traiter la notification lorque la réponse est reçue du service
        /// </summary>
        public async Task HandleAsync(CoverageFieldChangedNotification notification)
        {

            // The lookup is keyed on ModelFieldName and may return null; the result is used only
            // at the end, after every coverage-specific update has been sent.
            var coverageFieldNotificationHandler = _hubNotificationFactory
                .GetHubNotification<Coverage>(notification.ModelFieldName);
            // Other coverage types skip all product-family updates and go straight to the
            // field-specific notification.
            if (notification.Coverage.CoverageType == CoverageType.Coverage)
            {
                // This family lookup passes true as its second argument, and the preferred offer
                // step runs only when it succeeded, the family is Critical and FieldName (not
                // ModelFieldName) is not OffrePreferentiel, so a change to that field itself does
                // not rerun it.
                var reponseObtenirFamilleProduit = _serviceProduitProtection.ObtenirFamille(notification.Coverage.ProductCode, true);
                if (reponseObtenirFamilleProduit.EstSucces && reponseObtenirFamilleProduit.Donnees == PolicyProductType.Critical && notification.FieldName != "OffrePreferentiel")
                {
                    // The cast requires the coverage to be an IPACoverageEx; any other type throws
                    // InvalidCastException.
                    await _refreshCoverageNotificationHandlerHelper.OffrePreferentielleEnabled((IPACoverageEx)notification.Coverage, _planDesignHub, notification.ConnectionId);
                }

                if (notification.ModelFieldName != "SolvedAmount")
                {
                    await _refreshCoverageNotificationHandlerHelper.RefreshAssureEquivalent(notification.Coverage, notification.ConnectionId, _planDesignHub);
                }

                //Change la visibilité du bouton de transformation quand il y a un changement de produit ou de terme
                if (notification.ModelFieldName == "ProduitSelectionne" || notification.ModelFieldName == "TermID")
                {
                    // Unlike the earlier lookup, this one passes the coverage's
                    // EstCotationSpeciale and reads Donnees without checking EstSucces.
                    var famille = _serviceProduitProtection.ObtenirFamille(notification.Coverage.ProductCode, ((IPACoverageEx)notification.Coverage).EstCotationSpeciale).Donnees;

                    // Since && binds tighter than ||, each family is paired with its own product
                    // test: Term is always visible, Critical unless the product is PROLUPLUSPREM,
                    // UniversalLife only for the two SANTEPLUS codes, PIsCITI only for the two
                    // literal codes, and any other family is hidden. Example: a Critical coverage
                    // on PROLUPLUSPREM gives false.
                    var transfoEstVisible = famille == PolicyProductType.Term
                                            || famille == PolicyProductType.Critical && (long)notification.Coverage.ProductCode != (long)ProduitCodeProtection.PROLUPLUSPREM
                                            || famille == PolicyProductType.UniversalLife && ((long)notification.Coverage.ProductCode == (long)ProduitCodeProtection.SANTEPLUSDESJV40 ||
                                                                                (long)notification.Coverage.ProductCode == (long)ProduitCodeProtection.SANTEPLUSDESJH40)
                                            || famille == PolicyProductType.PIsCITI && ((long)notification.Coverage.ProductCode == 1037413575 ||
                                                                                (long)notification.Coverage.ProductCode == 1037413500);
                    _planDesignHub.Clients.Client(notification.ConnectionId)
                        .ChangerVisibiliteTransfo(notification.Coverage.CoverageId, transfoEstVisible);
                }

                // Gére la modification du sous-titre de la section Protection
                if (notification.Coverage.Policy?.PolicyProductCode == "1037400004" &&
                    notification.ModelFieldName != "PeriodeAttente")
                {
                    object codeProtection = _serviceProduitProtection.ObtenirProduit(notification.Coverage.ProductCode, ((IPACoverageEx)notification.Coverage).EstCotationSpeciale).Donnees.OLifEExtension.IPACodeProtection;
                    // The "produit.{code}.long" label is tried first, then "produit.{code}"; if
                    // neither exists, sousTitre is null and is still sent to the client.
                    string sousTitre = Labels.ResourceManager.GetString($"produit.{codeProtection}.long")
                                       ?? Labels.ResourceManager.GetString($"produit.{codeProtection}");
                    _planDesignHub.Clients.Client(notification.ConnectionId).RemplacerSousTitreProtection(notification.Coverage.CoverageId, sousTitre);
                }
            }


            // Runs for every coverage type, after the updates above.
            if (coverageFieldNotificationHandler != null)
            {
                await
                    coverageFieldNotificationHandler.ExecuteNotification(
                       Mapper.Map<CoverageFieldChangedNotification, NotificationParam>(notification),
                        _planDesignHub);
            }
        }
    }
}
