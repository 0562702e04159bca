/*
 * Turns a product-group change into UI updates pushed through the hub. Three independent steps
 * each run only when their id is non-zero: retitling a modified accident protection, removing a
 * withdrawn illness benefit, and rendering and adding a new one. Special-rating cases also toggle
 * the solo-essential surcharge display, and the premium-detail post operations always run last.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using BW = FendeVan.Clients.Quanedor.Web.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Prestation.Common
{
	public class GroupeProduitNotificationHandler : IAsyncNotificationHandler<GroupeProduitNotification>
	{
		private readonly IHub _hub;
        private readonly BW.IProtection _protectionBW;
	    private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IProduitProtection _serviceProduitProtection;

        public GroupeProduitNotificationHandler(
			IHub planDesignHub,
            BW.IProtection protection,
			IPostNotificationOperations postNotificationOperationsHandler,
            IProduitProtection serviceProduitProtection)
        {
			_hub = planDesignHub;
            _protectionBW = protection;
			_postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceProduitProtection = serviceProduitProtection;
        }

		public async Task HandleAsync(GroupeProduitNotification notification)
		{
#pragma warning disable 612
			// Both a non-zero id and a code are required, because the code drives the product
			// lookup below.
			if (notification.IdProtectionAccidentModifie != 0 && notification.CodeProtectionAccidentModifie != null)
			{
                // Casting through int maps the notification code to CoverageProductCode by numeric
                // value.
                var produit = _serviceProduitProtection.ObtenirProduit((FendeVan.Core.Models.Constants.CoverageProductCode)(int)notification.CodeProtectionAccidentModifie, false).Donnees;
                var codeProtection = produit.OLifEExtension.IPACodeProtection;
                
                // The long label produit.{code}.long is preferred, with the short produit.{code}
                // as fallback; sousTitre stays null if neither resource exists.
                string sousTitre = Properties.Labels.ResourceManager.GetString($"produit.{codeProtection}.long")
                ?? Properties.Labels.ResourceManager.GetString($"produit.{codeProtection}");

                _hub.Clients.Client(string.Empty).RemplacerSousTitreProtection(notification.IdProtectionAccidentModifie, sousTitre);
            }

            if (notification.IdProtectionMaladieRetire != 0)
			{
				_hub.Clients.Client(string.Empty).SupprimerPrestationEssentielle(notification.IdProtectionMaladieRetire);

                // Summary messages for the removed benefit share the prefix Coverage_{id}, so id
                // 17 gives "Coverage_17".
                var msgId = $"Coverage_{notification.IdProtectionMaladieRetire}";
				_hub.Clients.Client(string.Empty).RetirerMessageSommaireDebutePar(msgId);

                if (notification.EstCotationSpeciale)
				{
                    _hub.Clients.Client(string.Empty).CacherSurprimeSoloEssentiel();
					_hub.Clients.Client(string.Empty).AffecterValeurBlocTete("SurprimePermanante", 0);
					_hub.Clients.Client(null).ActualiserIndicateurSurprime(false);
				}
			}

			if (notification.IdProtectionMaladieAjoute != 0)
			{
				// The benefit view model is rendered server-side into the Prestation_Invalidite
				// partial, and the resulting HTML is sent to the client.
				var viewModel = await _protectionBW.ObtenirViewModelPrestation(notification.IdProtectionMaladieAjoute);
				string html = ViewHelper.RenderPartialView("PartialView", "~/Views/Produit/Prestation_Invalidite.cshtml", viewModel, new ViewDataDictionary());
				_hub.Clients.Client(string.Empty).AjouterPrestationEssentielle(html);

				if (notification.EstCotationSpeciale)
				{
					_hub.Clients.Client(string.Empty).AfficherSurprimeSoloEssentiel();
				}
			}

			var param = new NotificationParam
			{
#pragma warning restore 612
				PolicyId = notification.PoliceId,
				AdjustmentMessages = new List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>()
			};
			// Runs whether or not any step above applied, using the empty adjustment list built
			// just above.
			await _postNotificationOperationsHandler.ExecuteNotification(_hub, param, false, CaseSummarySection.DetailPrime, notification.ValidationMessages);
		}
	}
}
