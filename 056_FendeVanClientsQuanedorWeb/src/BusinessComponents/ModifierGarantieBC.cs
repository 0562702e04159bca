/*
 * Sends a benefit change to the guarantee service and clears the SignalR summary messages tied to
 * that coverage. When the service reports adjustments, it pushes the adjusted amount back to the
 * benefit's field. The service's adjustment messages are returned to the caller in every case.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Workflows.Validation.Common;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class ModifierGarantieBC : IModifierGarantieBC
    {
        private readonly IGarantie _serviceGarantie;
        private readonly IHub _hub;

        public ModifierGarantieBC(IGarantie serviceGarantie, 
            IHub hub)
        {
            _serviceGarantie = serviceGarantie;
            _hub = hub;
        }

        /// <summary>
        /// Appel du service de modification de garantie et affichage potentiel d'un message d'erreur.
        /// </summary>
        /// <param name="fieldChangeModel"></param>
        /// <returns>Liste de messages (messageId / message).</returns>
        public async Task<System.Collections.Generic.List<ValidationMessage>> ModifierGarantie(
            FieldChangeInputModel fieldChangeModel)
        {
            // EntityId is nullable; .Value throws InvalidOperationException when it is null,
            // before the service is called.
            var retourModifierGarantie = await _serviceGarantie.ModifierGarantie(new ModifierGarantieRequete
            {
                PoliceId = fieldChangeModel.PolicyId,
                ProtectionId = fieldChangeModel.EntityId.Value, 
                Valeur = fieldChangeModel.FieldValue
            });
            
            // The prefix is the coverage entity type name plus the entity id, for entity 12
            // "IPACoverage_12". Every summary message starting with it is removed whether or not
            // adjustments follow.
            var msgId = $"{IPAEntityType.IPACoverage}_{fieldChangeModel.EntityId}";
            _hub.Clients.Client(null).RetirerMessageSommaireDebutePar(msgId);

            // The field is reset only when adjustment messages exist. It reads the first insured
            // coverage and the first case transaction, so both lists must be non-empty or First
            // throws.
            if (retourModifierGarantie.Donnees.AdjustmentMessages.Any())
            {
                _hub.Clients.Client(null).SetFieldValueForOptionalBenefit(
                    ((int)retourModifierGarantie.Donnees.Garantie.ProductCode).ToString(),
                    retourModifierGarantie.Donnees.Garantie.InsuredCoverages.First().InsuredId,
                    "Amount",
                    retourModifierGarantie.Donnees.Garantie.CaseTransactions.First().Amount,
                    true);
            }

            return retourModifierGarantie.Donnees.AdjustmentMessages;
        }
    }
}
