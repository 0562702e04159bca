using System.Collections.Generic;

using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;


namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent
{
    /// <summary>
    /// Builds the Qx rate matrix for one insured.
    /// </summary>
    public interface IMatriceTauxQXAssure
    {
        /// <summary>
        /// Obtient la matrice des taux Qx pour un assuré
        /// </summary>
        /// <param name="plateformeProduit">Plateforme</param>
        /// <param name="famille">FamilleProtection</param>
        /// <param name="codeProduit">Code produit</param>
        /// <param name="codeVersionProduit">Code version produit</param>
        /// <param name="age">Âge assuré</param>
        /// <param name="sexe">Sexe assuré</param>
        /// <param name="statutFumeur">Statut Fumeur</param>
        /// <returns>Retourne la matrice Qx pour l'assuré</returns>
        List<List<decimal>> ObtenirValeurTaux(int plateformeProduit, FamilleProtection famille, string codeProduit, string codeVersionProduit, int age, int sexe, int statutFumeur);

    }
}
