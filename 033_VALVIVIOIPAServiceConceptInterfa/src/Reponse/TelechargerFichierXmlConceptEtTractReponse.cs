/*
 * Returned by the XML download calls; holds the XML content as one string.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    public class TelechargerFichierXmlConceptEtTractReponse
    {
        public string ContenuXml { get; set; }
    }
}
