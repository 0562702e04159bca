/*
 * Input to the workflow CreerXmlConceptEtTract: a PoliceId, a CalculRequis flag and a Guid held as
 * a string.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public class CreerXmlConceptEtTractRequete
    {
        public int PoliceId { get; set; }
        public bool CalculRequis { get; set; }
        public string Guid { get; set; }
    }
}
