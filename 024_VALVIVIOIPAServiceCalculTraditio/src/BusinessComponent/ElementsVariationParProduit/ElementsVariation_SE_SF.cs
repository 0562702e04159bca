using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine les variables
/// - Sexe
/// - StatutFumeur
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_SE_SF : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(
            ElementsVariationsBd elementsVariationsBd)
        {
            // Sex goes first and smoker status second. Rate lookups depend on this order.
            elementsVariationsBd.EV1 = elementsVariationsBd.Sexe;
            elementsVariationsBd.EV2 = elementsVariationsBd.StatutFumeur;
        }
    }
}
