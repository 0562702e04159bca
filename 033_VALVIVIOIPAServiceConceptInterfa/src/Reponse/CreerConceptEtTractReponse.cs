/*
 * Returned inside ReponseService by the workflow CreerConceptEtTract call: a Guid string plus a
 * ValidationMessage list, neither initialized here.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    public class CreerConceptEtTractReponse
    {
        public string Guid { get; set; }
        public List<ValidationMessage> ListeMessages { get; set; }
    }
}
