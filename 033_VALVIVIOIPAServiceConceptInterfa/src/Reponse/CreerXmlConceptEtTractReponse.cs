/*
 * Returned by the workflow CreerXmlConceptEtTract; carries only validation messages.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    public class CreerXmlConceptEtTractReponse
    {
        public List<ValidationMessage> ListeMessages { get; set; }

        public CreerXmlConceptEtTractReponse()
        {
            // Because the list starts empty, callers can add messages without a null check.
            ListeMessages = new List<ValidationMessage>();
        }
    }
}
