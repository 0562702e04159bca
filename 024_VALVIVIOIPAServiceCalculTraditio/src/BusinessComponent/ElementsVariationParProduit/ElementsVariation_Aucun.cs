using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine aucune variable.
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_Aucun : IElementsVariationParProduit
    {
        /// <summary>
        /// Leaves every rating field untouched, for products whose rate has no variables.
        /// </summary>
        public void MettreAJourElementVariationParProduit(ElementsVariationsBd elementsVariationsBd)
        {
            
        }
    }
}
