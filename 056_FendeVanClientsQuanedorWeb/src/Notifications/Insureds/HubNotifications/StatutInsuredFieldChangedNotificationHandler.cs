/*
 * Reacts to a change of an insured's smoker status (Statut). It maps the insured to a
 * ClientViewModel and shows the abbreviated status in upper case on the calling client. It then
 * branches on the command action. For an Add, it rebuilds the status drop-down from the insured's
 * age, decides whether the tobacco control is enabled, and runs the post-change handler only if
 * adjustment messages exist. For any other action, it runs the post-change handler for the premium
 * detail section.
 */
using System;
using System.Linq;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;
using System.Web.Helpers;
using CaseSummarySection = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums.CaseSummarySection;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Insureds.HubNotifications
{

    public class StatutInsuredFieldChangedNotificationHandler : IHubNotification<Insured>
    {

        private readonly IDateTool _dateTool;
        private readonly IPostInsuredFieldChangedNotification _postInsuredFieldChangedNotificationHandler;
        private readonly IListeStatutFumeur _ListeStatutFumeur;


        public StatutInsuredFieldChangedNotificationHandler(
                                                       IPostInsuredFieldChangedNotification postInsuredFieldChangedNotificationHandler,
                                                       IDateTool dateTool,
                                                       IListeStatutFumeur listeStatutFumeur)
        {

            _postInsuredFieldChangedNotificationHandler = postInsuredFieldChangedNotificationHandler;
            _dateTool = dateTool;
             _ListeStatutFumeur = listeStatutFumeur;
        }

        public async Task ExecuteNotification(NotificationParam notification, IHub hub)
        {
            var assure = (Insured)notification.NotificationObject;
            // The same object is used twice: as the Insured for dates and policy, and, through
            // AutoMapper's static Mapper, as a view model for ClientId and Statut.
            var client = Mapper.Map<Insured, ClientViewModel>((Insured)notification.NotificationObject);

            // Statut is cast to StatutFumeurAbrg, so the client shows that enum's name in upper
            // case.
            hub.Clients.Client(notification.ConnectionId).RefreshClientStatut(client.ClientId, ((StatutFumeurAbrg)client.Statut).ToString().ToUpper());

            if (_postInsuredFieldChangedNotificationHandler != null)
            {
                // Only an Add gets the drop-down and tobacco-enabling refresh.
                if (notification.ActionType == FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Add)
                {

                    // Age runs from date of birth to policy effective date, by the nearest-in-days
                    // method. Both nullable dates must hold values, or .Value throws
                    // InvalidOperationException.
                    var age = _dateTool.GetAge(AgeCalculationMethod.AgeNearestInDays, assure.Participant.DateOfBirth.Value, assure.Policy.EffectiveDate.Value);
                    // The statuses allowed for that age are JSON-encoded, and the current Statut
                    // is sent as the selected value.
                    hub.Clients.Client(notification.ConnectionId).RefreshDropDownClass(client.ClientId, "item_Statut", Json.Encode(_ListeStatutFumeur.FaireLaListe(age)), client.Statut);

                    
                    // Example: age 17 makes estJuvenile true and disables the tobacco control,
                    // while age 18 leaves it enabled.
                    var estJuvenile = age < 18;
                    var activerDropdownFumeur = !estJuvenile;
                    
                    // A policy with EstCotationSpeciale set enables the control at any age. The
                    // cast requires the policy to be an IPAPolicyEx.
                    if (((IPAPolicyEx)assure.Policy).EstCotationSpeciale)
                    {
                        activerDropdownFumeur = true;

                    }
                    hub.Clients.Client(notification.ConnectionId).AdjustTobaccoEnabling(notification.EntityId, activerDropdownFumeur);

                    // On Add, the post handler runs only when adjustment messages exist, and with
                    // no summary section.
                    if (notification.AdjustmentMessages.Any())
                    {
                        await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.None, null);
                    }
                }
                else
                {
                    // Every other action type refreshes the DetailPrime summary section.
                    await _postInsuredFieldChangedNotificationHandler.ExecuteNotification(hub, notification, CaseSummarySection.DetailPrime, null);
                }
            }
        }

    }
}
