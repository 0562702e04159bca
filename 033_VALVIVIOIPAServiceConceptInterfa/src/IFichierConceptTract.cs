/*
 * Contract for one listed file: an integer IdCoquilleConcept plus NomFichier, Description and
 * Categorie strings, all settable.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity
{
    public interface IFichierConceptTract
    {
        int IdCoquilleConcept { get; set; }
        string NomFichier { get; set; }
        string Description { get; set; }
        string Categorie { get; set; }
    }
}
