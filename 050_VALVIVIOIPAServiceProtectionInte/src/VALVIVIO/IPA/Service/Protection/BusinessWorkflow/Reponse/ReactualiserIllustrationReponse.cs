/*
 * Two result types: the ids of deleted protections, and an illustration refresh result with a
 * modified flag and messages that the constructor sets to an empty list.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse
{
    public class SupprimerProtectionReponse
    {
        public List<int> ProtectionsSupprimeesIds { get; set; }
    }

    public class ReactualiserIllustrationReponse
    {
        public ReactualiserIllustrationReponse()
        {
            Messages = new List<ValidationMessage>();
        }
        public List<ValidationMessage> Messages { get; set; }
        public bool AEteModifie { get; set; }
    }
}
