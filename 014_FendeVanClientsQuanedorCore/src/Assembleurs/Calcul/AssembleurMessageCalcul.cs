/*
 * Turns the messages of a calculation result into UI validation messages for one policy. Each gets
 * a key from its number and a severity of Error or Information. A message tied to a protection is
 * attached to that coverage, with its coverage number looked up through the illustration utility;
 * any other message is attached to the policy.
 */
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models.Calcul;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Assembleurs.Calcul
{
    public class AssembleurMessageCalcul:IAssembleurMessageCalcul
    {

        /// <summary>
        /// Used only to turn a coverage id into the coverage number stored in EntityInfo.
        /// </summary>
        private readonly IUtilitaireIllustration _utilitaireIllustration;

        public AssembleurMessageCalcul(IUtilitaireIllustration utilitaireIllustration)
        {
            _utilitaireIllustration = utilitaireIllustration;
        }


        public IEnumerable<ValidationMessage> AssemblerListeValidationMessageUI(Messages messages, IPAPolicyEx police)
        {
            var validationMessages = new List<ValidationMessage>();

            foreach (var message in messages.ListeMessage)
            {

                // Only severity "A" gives Error; any other value, null included, gives
                // Information.
                var validationMessage = new ValidationMessage
                {
                    Key = "message." + message.NoMessage,
                    Type = message.Severite == "A" ? ValidationMessageType.Error : ValidationMessageType.Information,
                    Parameters = message.Parametres,
                    EstCalcul = true
                };

                if (!string.IsNullOrEmpty(message.IdProtection))
                {
                    // The id is the text between the first and second underscore: "P_12_3" gives
                    // 12, so the string must hold an underscore followed by an integer.
                    validationMessage.EntityId = System.Convert.ToInt32(message.IdProtection.Split('_')[1]);
                    // The +1 makes the number one-based: 0 becomes 1, and a null number also
                    // becomes 1.
                    validationMessage.EntityInfo = _utilitaireIllustration.ObtenirNoCouverture(police, validationMessage.EntityId.Value).Donnees.GetValueOrDefault() + 1;
                    validationMessage.EntityType = IPAEntityType.Couverture;
                }
                else
                {
                    // A message of no coverage is the policy's, as the policy validator's messages
                    // without a link (the summary knows no None entity).
                    validationMessage.EntityId = police.PolicyId;
                    validationMessage.EntityType = IPAEntityType.Policy;
                }

                validationMessages.Add(validationMessage);
            }
            // The sort runs only when the caller enumerates. Keys compare as strings, so
            // "message.10" comes before "message.9". Ties are ordered by coverage number.
            return validationMessages.OrderBy(x => x.Key).ThenBy(x => x.EntityInfo);
        }
    }
}
