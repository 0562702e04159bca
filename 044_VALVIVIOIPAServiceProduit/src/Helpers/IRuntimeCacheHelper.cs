using System;

namespace VALVIVIO.IPA.Service.Produit.Helpers
{
    /// <summary>
    /// Contrat de méthodes liés à la gestion du caching avec garnitures mémoire.
    /// </summary>
    public interface IRuntimeCacheHelper
    {
        /// <summary>
        /// Méthode permettant de caster un élément stocké dans une garniture cache en fonction d'un paramètre et d'une date.
        /// </summary>
        /// <typeparam name="T">Type à convertir</typeparam>
        /// <param name="clef">Clef d'élément cache</param>
        /// <param name="param1">Param spécifique</param>
        /// <param name="date">date à valider avec le cache</param>
        /// <returns></returns>
        T ObtenirParDate<T>(string clef, string param1, DateTime date) where T : class;

        /// <summary>
        /// Méthode permettant d'assigner un élément en cache structuré pour date et paramètre.
        /// </summary>
        /// <typeparam name="T">Type à stocker</typeparam>
        /// <param name="clef">Clef d'élément cache</param>
        /// <param name="param1">Param spécifique</param>
        /// <param name="date">date à valider avec le cache</param>
        /// <param name="nbHeures">nombre d'heures pour lesquelles il sera valide</param>
        /// <param name="item">élément à assigner au cache</param>
        void AssignerParDate<T>(string clef, string param1, DateTime date, int nbHeures, T item) where T : class;
    }
}
