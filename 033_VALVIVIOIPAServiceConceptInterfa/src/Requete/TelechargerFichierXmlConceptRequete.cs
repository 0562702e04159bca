/*
 * Input to the workflow TelechargerXmlFichierConcept and the component
 * TelechargerXmlFichierConceptEtTract: only a GuidFichier string.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public class TelechargerFichierXmlConceptRequete
    {
        public string GuidFichier { get; set; }
    }
}
