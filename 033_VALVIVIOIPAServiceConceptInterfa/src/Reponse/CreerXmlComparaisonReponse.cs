/*
 * Returned by the workflow CreerXmlComparaison; holds GuidFichierXml as a string.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    public class CreerXmlComparaisonReponse
    {
        public string GuidFichierXml { get; set; }
    }
}
