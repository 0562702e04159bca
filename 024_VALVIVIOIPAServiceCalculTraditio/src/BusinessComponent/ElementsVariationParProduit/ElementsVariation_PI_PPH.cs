using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine les variables
/// - PerIndemnisation
/// - ProfessionHab
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_PI_PPH : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(
            ElementsVariationsBd elementsVariationsBd)
        {
            // The indemnity period goes first and the usual-occupation period second. Rate lookups
            // depend on this order.
            elementsVariationsBd.EV1 = elementsVariationsBd.PeriodeIndemnisation;
            elementsVariationsBd.EV2 = elementsVariationsBd.PeriodeProfessionHabituelle;
        }
    }
}
