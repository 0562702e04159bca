/*
 * Pushes the outcome of a policy notification to one SignalR connection. It can first re-render
 * part of the case summary, then turns validation messages into HTML and sends each one either as
 * a modal or into the summary message zone. ExecuteNotification drives the flow and calls
 * RefreshCaseSummary, which picks one of the ObtenirVue* methods to render a Razor partial from a
 * view model built by the injected summary helper. Before display, messages are mapped with
 * AutoMapper, special ones are dropped, some keys are made distinct, and repeats under two listed
 * keys are removed.
 */
using AutoMapper;
using Castle.Components.DictionaryAdapter;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers.Business;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Engines.Illustration;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using Ninject;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

using FendeVan.Clients.Quanedor.Web.App_Start;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common
{
    public class PostNotificationOperationsHandler : IPostNotificationOperations
    {
        #region Attributs
        private readonly IMediator mediator;
        private readonly ISommaireHelper _sommaireHelper;
        private IDataProvider _dataProvider;
        /// <summary>
        /// These are matched as substrings, not exact ids: a message whose IdMessage contains any
        /// of them anywhere is never shown by ExecuteNotification.
        /// </summary>
        private static readonly IEnumerable<string> _messageSpeciaux = new HashSet<string>() { "PresenceProduitCPP", "EnPlateformeInvalidite", "None__AucunAvenantPPPH" };

        /// <summary>
        /// Resolved from the Ninject kernel on first access and kept for the life of this handler,
        /// so later summary renders reuse the same instance.
        /// </summary>
        protected IDataProvider DataProvider => _dataProvider ?? (_dataProvider = NinjectWebCommon.GetKernel().Get<IDataProvider>());

        public PostNotificationOperationsHandler(IMediator mediator, ISommaireHelper sommaireHelper)
        {
            this.mediator = mediator;
            _sommaireHelper = sommaireHelper;
        }

        #endregion

        #region Public Methods

     

        /// <summary>
        /// When the caller passes adjustmentMessages, the notification's messages are appended to
        /// that same list, so the caller's list is changed. Otherwise a list is built from the
        /// notification alone. In both cases messages keyed "Empty" are skipped. The summary
        /// refresh is awaited before any message is sent, so the client gets the refreshed view
        /// first.
        /// </summary>
        public async Task ExecuteNotification(IHub hub, NotificationParam notification, bool afficherModale, CaseSummarySection caseSummaryRefreshLevel = CaseSummarySection.None, List<ValidationMessage> adjustmentMessages = null)
        {
            if (adjustmentMessages != null)
            {
                if (notification.AdjustmentMessages != null)
                    adjustmentMessages.AddRange(notification.AdjustmentMessages.Where(w => w.Key != "Empty"));
            }
            else
            {
                // Init list
                adjustmentMessages = new EditableList<ValidationMessage>();
                // The empty EditableList set above is replaced by a plain List whenever the
                // notification has messages. With none, the empty list is kept and nothing is
                // displayed.
                if (notification.AdjustmentMessages != null)
                    adjustmentMessages = notification.AdjustmentMessages.Where(w => w.Key != "Empty").ToList();
            }

            // Refresh case summary
            if (caseSummaryRefreshLevel != CaseSummarySection.None)
            {
                await RefreshCaseSummary(notification.PolicyId, caseSummaryRefreshLevel, hub, notification.ConnectionId);
            }

            // Display errors
            var messages = adjustmentMessages
                .Select(Mapper.Map<ValidationMessage, CaseSummaryMessageViewModel>)
                .Where(x => !EstMessageSpecial(x.IdMessage))
                .ToList();

            // When any message has validation group "1037400004", each
            // AdjustCoverageOptionSanteNonAdmissible message with limits gets the hash code of its
            // first limit appended to its key. Messages that differ in their first limit then
            // carry distinct keys. Those without limits keep the bare key.
            if (messages.Any(x => x.ValidationGroup == "1037400004"))
            {
                foreach (var msg in messages.Where(x => x.Key == "AdjustCoverageOptionSanteNonAdmissible"))
                {
                    if (msg.Limits != null && msg.Limits.Any())
                    {
                        msg.Key = $"{msg.Key}{msg.Limits.First().GetHashCode()}";
                    }
                }
            }

            // Done for every AdmissibiliteAvenantSoinsSante message, whatever its group, with an
            // underscore separator: a first limit hashing to 12345 gives
            // "AdmissibiliteAvenantSoinsSante_12345".
            foreach (var message in messages.Where(x => x.Key == "AdmissibiliteAvenantSoinsSante"))
            {
                message.Key = $"{message.Key}_{message.Limits.First().GetHashCode()}";
            }
            // Removes later repeats from messages in place before anything is sent, so the loop
            // below emits only the first of each duplicate group.
            FiltrerDoublons(messages);
            foreach (var message in messages)
            {
                string messageHtml = ValidationBusinessHelper.GetValidationMessageViewFromValidationMessage(message, notification.PolicyId);
                var idMsg = message.IdMessage;
                // Only the part before the first "#" is passed as the summary id, e.g. "Abc#2"
                // becomes "Abc". The modal call does not use the id.
                if (idMsg.Contains("#"))
                {
                    idMsg = idMsg.Split('#')[0];
                }

                if (afficherModale)
                {
                    hub.Clients.Client(notification.ConnectionId).AfficherMessageModal(messageHtml, message.Severity.ToString());
                }
                else
                {
                    hub.Clients.Client(notification.ConnectionId).AfficherMessageSommaire(idMsg, messageHtml, message.Severity.ToString());
                }
            }
        }
        /// <summary>
        /// Only messages with these exact keys are checked by FiltrerDoublons. Messages with other
        /// keys are never removed by it.
        /// </summary>
        private static readonly string[] FiltresDoublons =
    {
            "AdjustCoverageNonAdmissibleInvalidite",
            "AdjustGarantieFromInsuredAge"
        };
        /// <summary>
        /// Walks the candidates from last to first and compares each with every earlier one. On a
        /// match (same text, same severity, and limits either both null or equal item by item), the
        /// later message is removed from both lists, so the earliest copy survives. Keys are not
        /// compared, so messages under the two listed keys can match each other. Example: for [A,
        /// B, A2] with A2 equal to A, i=2 finds A at j=0 and removes A2; then i=1 compares B with A
        /// and keeps it.
        /// </summary>
        private static void FiltrerDoublons(List<CaseSummaryMessageViewModel> messagesValidation)
        {
            var valids = messagesValidation.Where(x => FiltresDoublons.Contains(x.Key)).ToList();
            for (var i = valids.Count - 1; i > 0; i--)
            {
                var message = valids[i];
                for (var j = i - 1; j >= 0; j--)
                {
                    var prevMessage = valids[j];
                    if (message.Message == prevMessage.Message && message.Severity == prevMessage.Severity && ((message.Limits == null && prevMessage.Limits == null) || (message.Limits != null && prevMessage.Limits != null && message.Limits.SequenceEqual(prevMessage.Limits))))
                    {
                        messagesValidation.Remove(message);
                        valids.Remove(message);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Substring test, so an id such as "X_EnPlateformeInvalidite_Y" counts as special.
        /// </summary>
        private static bool EstMessageSpecial(string idMsg)
        {

            return _messageSpeciaux.Any(x => idMsg.Contains(x));
        }
        /// <summary>
        /// Rafraichir les vues du case summary
        /// </summary>
        private async Task RefreshCaseSummary(int policyId, CaseSummarySection caseSummaryRefreshLevel, IHub hub, string connectionId)
        {
            // Each section renders fresh HTML and sends it through its own client callback. None
            // sends nothing, and any value not listed throws.
            switch (caseSummaryRefreshLevel)
            {
                case CaseSummarySection.All:
                    // Refresh Sommaire
                    var sommaire = await ObtenirVueSommaire(policyId);
                    hub.Clients.Client(connectionId).RefreshSommaire(sommaire);
                    break;
                case CaseSummarySection.SommairePrime:
                    // Refresh SommairePrime uniquement
                    var sommairePrime = await ObtenirVueSommairePrime(policyId);

                    hub.Clients.Client(connectionId).RefreshSommairePrime(sommairePrime);

                    break;
                case CaseSummarySection.DetailPrime:
                    var sommairePrimeDetail = await ObtenirVueSommaireDetailPrime(policyId);

                    hub.Clients.Client(connectionId).RefreshSommaireDetail(sommairePrimeDetail);
                    break;
                // The two renders run one after the other; the prime summary is sent before the
                // detail is rendered.
                case CaseSummarySection.SommaireEtDetail:
                    // Refresh SommairePrime + Detail
                    hub.Clients.Client(connectionId).RefreshSommairePrime(await ObtenirVueSommairePrime(policyId));
                    hub.Clients.Client(connectionId).RefreshSommaireDetail(await ObtenirVueSommaireDetailPrime(policyId));
                    break;
                 // This is the only section that sends the premium update command before
                 // rendering, and it sends the complete summary with its messages.
                 case CaseSummarySection.ZoneMessages:
                    var sommaireMessagePrimeEtDetail = await ObtenirVueSommaireMessagePrimeEtDetail(policyId);
                    hub.Clients.Client(connectionId).RefreshSommaireComplet(sommaireMessagePrimeEtDetail);
                    break;
                case CaseSummarySection.None:
                    // Nothing to refresh
                    break;
                default:
                    throw new Exception("Unmapped case summary type");
            }

        }
        /// <summary>
        /// Sends the premium update command with an empty connection id and without forced
        /// recalculation, and awaits it before reading the summary. The command's validation
        /// messages are then configured into the view model, which is rendered with the same
        /// partial as ObtenirVueSommaire.
        /// </summary>
        public async Task<string> ObtenirVueSommaireMessagePrimeEtDetail(int policyId)
        {
            var reponseActualiserPrime = await mediator.RequestThrowAsync(new IPAActualiserPrimesCommand
            {
                PolicyId = policyId,
                ConnectionId = "",
                ForceRecalc = false
            });

            var sommaireViewModel = await _sommaireHelper.ObtenirSommaire(policyId, DataProvider);
            await _sommaireHelper.ConfigurerMessages(reponseActualiserPrime.Data.ValidationMessages, DataProvider, sommaireViewModel);

            // All four renders pass the same three view-data entries: the policy id plus the
            // summary's premium frequency and up-to-date flag.
            var additionnalData = new ViewDataDictionary
            {
                { "PolicyId", policyId },
                { "periodicite", sommaireViewModel.PeriodicitePrime},
                { "primeEstAJour", sommaireViewModel.PrimeAJour}
            };
            return ViewHelper.RenderPartialView("Sommaire", "_SommairePartial", sommaireViewModel, additionnalData);
        }
        /// <summary>
        /// Same partial as the method above, but with no premium command and no message
        /// configuration.
        /// </summary>
        public async Task<string> ObtenirVueSommaire(int policyId)
        {
            var sommaireViewModel = await _sommaireHelper.ObtenirSommaire(policyId, DataProvider);

            var additionnalData = new ViewDataDictionary
            {
                { "PolicyId", policyId },
                { "periodicite", sommaireViewModel.PeriodicitePrime},
                { "primeEstAJour", sommaireViewModel.PrimeAJour}
            };
            return ViewHelper.RenderPartialView("Sommaire", "_SommairePartial", sommaireViewModel, additionnalData);
        }
        public async Task<string> ObtenirVueSommairePrime(int policyId)
        {
            var sommaireViewModel = await _sommaireHelper.ObtenirSommairePrime(policyId);

            var additionnalData = new ViewDataDictionary
            {
                { "PolicyId", policyId },
                { "periodicite", sommaireViewModel.PeriodicitePrime},
                { "primeEstAJour", sommaireViewModel.PrimeAJour}
            };
            // Product code "1037400002" selects the VU prime partial. Every other code gets the
            // Trad partial.
            if (sommaireViewModel.PolicyProductCode == "1037400002")
            {
                return ViewHelper.RenderPartialView("Sommaire", "_SommaireRmcPrimeVUPartial", sommaireViewModel, additionnalData);
            }
            else
            {
                return ViewHelper.RenderPartialView("Sommaire", "_SommaireRmcPrimeTradPartial", sommaireViewModel, additionnalData);
            }

        }
        public async Task<string> ObtenirVueSommaireDetailPrime(int policyId)
        {
            var sommaireViewModel = await _sommaireHelper.ObtenirSommaireDetailPrime(policyId);

            var additionnalData = new ViewDataDictionary
            {
                { "PolicyId", policyId },
                { "periodicite", sommaireViewModel.PeriodicitePrime},
                { "primeEstAJour", sommaireViewModel.PrimeAJour}
            };
            // The detail partial is chosen by product code, with Trad as the fallback for any code
            // not listed. For example, "1037400005" renders _SommaireDetailPrimeSoinsSantePartial.
            var nomVue =
                sommaireViewModel.PolicyProductCode == "1037400002" ? "_SommaireDetailPrimeVUPartial" :
                sommaireViewModel.PolicyProductCode == "1037400005" ? "_SommaireDetailPrimeSoinsSantePartial" :
                sommaireViewModel.PolicyProductCode == "1037400004" ? "_SommaireDetailPrimeInvaliditePartial" :
                "_SommaireDetailPrimeTradPartial";
            return ViewHelper.RenderPartialView("Sommaire", nomVue, sommaireViewModel, additionnalData);
        }



        #endregion
    }
}
