using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent
{
    public interface IElementsVariationParProduit
    {
        #region Méthodes publiques

        /// <summary>
        /// Remplir l'objet ElementsVariations avec des valeurs récupérées de la base de données.
        /// </summary>
        void MettreAJourElementVariationParProduit(ElementsVariationsBd elementsVariationsBd);

        #endregion Méthodes publiques
    }
}
