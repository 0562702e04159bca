/*
 * Identifies which shell to fetch, by concept type and shell id.
 */
namespace VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete
{
    public class ObtenirConceptRequete
    {
        public TypeConcept TypeConcept { get; set; }
        public int IdCoquille { get; set; }
    }
}
