/*
 * Selects which table ObtenirConcept reads: concept or comparison records.
 */
namespace VALVIVIO.IPA.UpdateConcept.BusinessEntity
{
    public enum TypeConcept
    {
        Concept,
        Comparaison
    }
}
