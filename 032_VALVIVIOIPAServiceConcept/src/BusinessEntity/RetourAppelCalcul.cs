/*
 * Holds a workflow response carrying CreerXmlConceptEtTractReponse together with an
 * IllustrationResponse from the calculation library.
 */
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Engine.Library.Interface;

namespace VALVIVIO.IPA.Service.Concept.BusinessEntity {
    public class RetourAppelCalcul {
        public ReponseService<CreerXmlConceptEtTractReponse> RetourWorkflow { get; set; }
        public IllustrationResponse ReponseCalculs { get; set; }
    }
}
