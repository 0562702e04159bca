using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine les variables
/// - Sexe
/// - Province
/// - RabaisCouple
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_SE_PP_RC : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(ElementsVariationsBd elementsVariationsBd)
        {
            // The field order is sex, policyholder province, then the couple discount. Rate
            // lookups depend on this order.
            elementsVariationsBd.EV1 = elementsVariationsBd.Sexe;
            elementsVariationsBd.EV2 = elementsVariationsBd.ProvincePreneur;
            elementsVariationsBd.EV3 = elementsVariationsBd.RabaisCouple;
        }
    }
}
