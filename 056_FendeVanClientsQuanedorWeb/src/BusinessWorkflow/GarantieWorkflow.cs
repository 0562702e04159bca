/*
 * Applies one field change on a policy's guarantee, then pushes a full case summary and returns
 * the collected callbacks as JSON. A change to the "Selected" field adds or removes the guarantee.
 * Any other field goes to the modify component, and only that path yields validation messages.
 * Those messages reach the summary notification. The response carries whatever
 * `Notifications.Obtenir()` returns when the summary call has finished.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.BusinessComponents;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using Microsoft.AspNet.SignalR.Hubs;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class GarantieWorkflow : IGarantieWorkflow
    {
        private readonly IHub _hub;
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly IAjouterGarantieBC _ajouterGarantieBC;
        private readonly ISupprimerGarantieBC _supprimerGarantieBC;
        private readonly IModifierGarantieBC _modifierGarantieBC;

        public GarantieWorkflow(
            IHub hub,
            IPostNotificationOperations postNotificationOperationsHandler,
            IAjouterGarantieBC ajouterGarantieBC,
            ISupprimerGarantieBC supprimerGarantieBC,
            IModifierGarantieBC modifierGarantieBC)
        {
            _hub = hub;
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _ajouterGarantieBC = ajouterGarantieBC;
            _supprimerGarantieBC = supprimerGarantieBC;
            _modifierGarantieBC = modifierGarantieBC;
        }

        /// <summary>
        /// Each branch calls exactly one business component. The summary and the JSON response
        /// follow for every branch, so the client always gets an up-to-date summary.
        /// </summary>
        public async Task<JsonResult> ModifierGarantie(FieldChangeInputModel fieldChangeModel)
        {
            // Stays empty on the add/remove paths, so the summary then carries no adjustment
            // messages.
            List<ValidationMessage> listMessage = new List<ValidationMessage>();

            if (fieldChangeModel.FieldName == "Selected")
            {
                // This is an exact, case-sensitive comparison: "True", "1" or null all take the
                // removal branch.
                if (fieldChangeModel.FieldValue == "true")
                {
                    await _ajouterGarantieBC.AjouterGarantie(fieldChangeModel);
                }
                else
                {
                    await _supprimerGarantieBC.SupprimerGarantie(fieldChangeModel);
                }
            }
            else
            {
                listMessage = await _modifierGarantieBC.ModifierGarantie(fieldChangeModel);
            }
            // Runs after the change has been awaited, so the summary is built from the modified
            // guarantee.
            await AfficherSommaireComplet(fieldChangeModel, listMessage);

            var callbacks = Infrastructure.Ninject.DummySignalR.Notifications.Obtenir();

            // Uses default JsonResult settings, whose JsonRequestBehavior is DenyGet, so this
            // response is only served to non-GET requests.
            JsonResult result = new JsonResult
            {
                Data = new
                {
                    DataList = callbacks
                }
            };

            return result;
        }

        /// <summary>
        /// Sends a null connection id and `CaseSummarySection.All`, so every section of the summary
        /// is posted for the policy, not only the part touched by the change.
        /// </summary>
        private async Task AfficherSommaireComplet(FieldChangeInputModel fieldChangeModel, List<ValidationMessage> messages)
        {
            await _postNotificationOperationsHandler.ExecuteNotification(
                _hub,
                new NotificationParam { PolicyId = fieldChangeModel.PolicyId, ConnectionId = null, AdjustmentMessages = messages },
                false,
                CaseSummarySection.All);
        }
    }
}
