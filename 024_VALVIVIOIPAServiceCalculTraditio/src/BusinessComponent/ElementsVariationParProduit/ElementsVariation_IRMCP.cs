using System;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine les variables
/// - IndRMCPot
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_IRMCP : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(ElementsVariationsBd elementsVariationsBd)
        {
            // The indicator becomes 1 or 0 in the first lookup field.
            elementsVariationsBd.EV1 = Convert.ToInt32(elementsVariationsBd.IndicateurRMCPotentiel);
            // The indicator is then reset to false, so calling this twice maps 0 the second time.
            elementsVariationsBd.IndicateurRMCPotentiel = false;
        }
    }
}
