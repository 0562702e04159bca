/*
 * Declares one operation that takes an ObtenirReglesExigencesRequest and returns an
 * ObtenirReglesExigencesResponse.
 */
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Affaire
{
    public interface IReglesExigencesBw
    {
        ObtenirReglesExigencesResponse ObtenirReglesExigences(ObtenirReglesExigencesRequest request);
    }
}
