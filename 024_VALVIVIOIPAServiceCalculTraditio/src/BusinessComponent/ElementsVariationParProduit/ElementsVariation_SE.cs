using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine les variables
/// - Sexe
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_SE : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(ElementsVariationsBd elementsVariationsBd)
        {
            // Sex becomes the first generic lookup field. No other field is changed.
            elementsVariationsBd.EV1 = elementsVariationsBd.Sexe;
        }
    }
}
