/*
 * Input to the workflow CreerConceptEtTract: the IdCoquilleConcept and IdPolice integers.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public class CreerConceptEtTractRequete
    {
        public int IdCoquilleConcept { get; set; }
        public int IdPolice { get; set; }
    }
}
