/*
 * Handles one field change on an optional coverage of a policy and pushes the result to the hub's
 * client proxy. When the field is "selectionne", the value "true" creates the coverage through the
 * avenant service and sends CocherAvenant; any other value removes it and sends DecocherAvenant.
 * Creating the physiotherapy coverage can also create the pharmacy one when CreerAvenantMedicament
 * is set, and removing can also remove a second coverage whose id arrives in
 * SupprimerAvenantSoinsDentaire. Every other field name is forwarded as a modification. Every
 * branch then runs the post-notification step for the policy and returns the callbacks from
 * DummySignalR.Notifications.Obtenir as JSON.
 */
using Microsoft.AspNet.SignalR.Hubs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class AvenantWorkflow : IAvenantWorkflow
    {
        /// <summary>
        /// The same hub is used for the client calls below and is handed to the notification
        /// handler at the end.
        /// </summary>
        private readonly IHub _hub;
        private readonly IAvenant _serviceAvenant;
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;

        public AvenantWorkflow(IHub hub, IAvenant serviceAvenant, IPostNotificationOperations postNotificationOperationsHandler)
         {
            _hub = hub;
            _serviceAvenant = serviceAvenant;
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
        }

        /// <summary>
        /// The "true" test is an exact, case-sensitive string comparison, so "True" or an empty
        /// value takes the removal branch.
        /// </summary>
        public async Task<JsonResult> ModifierAvenant(FieldChangeInputModel fieldChangeModel)
        {
            List<ValidationMessage> listMessage = new List<ValidationMessage>();
            if (fieldChangeModel.FieldName == "selectionne")
            {
                if (fieldChangeModel.FieldValue == "true")
                {
                    // int.Parse throws before the service is called if ProductCode is not a whole
                    // number. First() below throws if the response carries no coverage id.
                    var reponse = await _serviceAvenant.CreerAvenant(new CreerAvenantRequete()
                    {
                        PolicyId = fieldChangeModel.PolicyId,
                        ProductCode = int.Parse(fieldChangeModel.ProductCode),
                    });
                    _hub.Clients.Client(connectionId: null).CocherAvenant(fieldChangeModel.ProductCode, reponse.Donnees.Valeur, reponse.Donnees.CoverageIds.First());
                    // ToString("D") yields the enum's numeric value as a string, so this compares
                    // numeric product codes, not names.
                    if (fieldChangeModel.ProductCode == CoverageProductCode.PhysiotherapieDecouvertCollectifQuanedor.ToString("D"))
                    {
                        
                        if (fieldChangeModel.CreerAvenantMedicament)
                        {
                            // The pharmacy coverage is created only after the physiotherapy one
                            // has been created and reported, each with its own CocherAvenant call.
                            var reponseAvenantMedicament = await _serviceAvenant.CreerAvenant(new CreerAvenantRequete()
                            {
                                PolicyId = fieldChangeModel.PolicyId,
                                ProductCode = int.Parse(CoverageProductCode.PharmacieDecouvertCollectifQuanedor.ToString("D")),
                            });
                            _hub.Clients.Client(connectionId: null).CocherAvenant(CoverageProductCode.PharmacieDecouvertCollectifQuanedor.ToString("D"), reponseAvenantMedicament.Donnees.Valeur, reponseAvenantMedicament.Donnees.CoverageIds.First());
                        }
                    }
                }
                else
                {
                    // Removal is keyed by ProtectionId, while the client is told which product
                    // code to uncheck.
                    await _serviceAvenant.SupprimerAvenant(new SupprimerAvenantRequete()
                    {
                        CoverageId = fieldChangeModel.ProtectionId
                    });
                    _hub.Clients.Client(connectionId: null).DecocherAvenant(fieldChangeModel.ProductCode);
                    // Only null skips this step; an empty or non-numeric id reaches int.Parse and
                    // throws.
                    if (fieldChangeModel.SupprimerAvenantSoinsDentaire != null)
                    {
                        await _serviceAvenant.SupprimerAvenant(new SupprimerAvenantRequete()
                        {
                            CoverageId = int.Parse(fieldChangeModel.SupprimerAvenantSoinsDentaire)
                        });
                        _hub.Clients.Client(connectionId: null).DecocherAvenant(CoverageProductCode.PhysiotherapieDecouvertCollectifQuanedor.ToString("D"));
                    }
                }
            }
            else if (fieldChangeModel.FieldName == "ProduitSupplementaire")
            {
                // Sends the same request as the final else branch: field name as ChampModifie and
                // raw value as Valeur.
                await _serviceAvenant.ModifierAvenant(new ModifierAvenantRequete()
                {
                    CoverageId = fieldChangeModel.ProtectionId,
                    ChampModifie = fieldChangeModel.FieldName,
                    Valeur = fieldChangeModel.FieldValue
                });
            }
            else
            {
                await _serviceAvenant.ModifierAvenant(new ModifierAvenantRequete()
                {
                    CoverageId = fieldChangeModel.ProtectionId,
                    ChampModifie = fieldChangeModel.FieldName,
                    Valeur = fieldChangeModel.FieldValue
                });
            }

            // Runs after every branch with ForceValidation false and the CaseSummarySection.All
            // section.
            await _postNotificationOperationsHandler.ExecuteNotification(_hub,
               new NotificationParam()
               {
                   ForceValidation = false,
                   PolicyId = fieldChangeModel.PolicyId
               },
               false,
               CaseSummarySection.All,
               null);
            // The callbacks are read only after the notification step has finished, and are
            // returned under the Callbacks property.
            var callbacks = Infrastructure.Ninject.DummySignalR.Notifications.Obtenir();

            return new JsonResult() { Data = new { Callbacks = callbacks } };
        }
    }
}
