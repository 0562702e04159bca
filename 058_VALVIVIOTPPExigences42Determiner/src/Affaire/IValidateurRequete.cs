/*
 * Declares one check on an ObtenirReglesExigencesRequest. It returns nothing.
 */
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Affaire
{
    public interface IValidateurRequete
    {
        void ValiderRequeteNonVide(ObtenirReglesExigencesRequest request);
    }
}
