/*
 * Abstracts the ObtenirConceptEtTract input, which carries only a settable Langue string.
 */
namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    public interface IObtenirConceptEtTractRequete
    {
        string Langue { get; set; }
    }
}
