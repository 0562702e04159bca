/*
 * Reads a base rate and a supplementary decimal rate for a platform int and the current coverage's
 * data.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess
{  
    public interface ITauxFraisPolice
    {
        decimal ObtenirTauxBase(int plateformeProduit, IDonneesCouverture donneesCouvCourante);
        decimal ObtenirTauxSupplementaire(int plateformeProduit, IDonneesCouverture donneesCouvCourante);
    }
}
