/*
 * Declares two methods that take in request and coverage values, grouped as storing them in
 * memory. A third method returns one value, typed as object, for each CategoriesAMapper.
 */
using static VALVIVIO.TPP.Exigences.Commun.ConstantesExigences;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes
{
    public interface IValeursXPert
    {
        #region Méthodes pour stocker les valeurs de requête en mémoire
        void MapperValeursRequest(ObtenirReglesExigencesRequest request);
        void MapperValeursCouverture(string systeme, Couverture couverture);
        #endregion

        object ObtenirValeurXPert(CategoriesAMapper categorie);
    }
}
