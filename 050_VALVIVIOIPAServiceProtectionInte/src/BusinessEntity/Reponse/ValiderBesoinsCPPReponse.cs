/*
 * Validation messages from CPP needs checks, held in the Quanedor workflows ValidationMessage
 * type; the constructor sets an empty list so Messages starts non-null.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ValiderBesoinsCPPReponse
    {
        public ValiderBesoinsCPPReponse()
        {
            Messages = new List<ValidationMessage>();
        }
        public List<ValidationMessage> Messages { get; set; }
    }
}
