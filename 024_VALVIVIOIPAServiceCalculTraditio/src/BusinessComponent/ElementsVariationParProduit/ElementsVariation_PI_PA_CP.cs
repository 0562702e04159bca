using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;


/// <summary>
/// Cette classe détermine les variables
/// - PerIndemnisation
/// - PerAttente
/// - ClassProf
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_PI_PA_CP : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(
            ElementsVariationsBd elementsVariationsBd)
        {
            // The field order is indemnity period, waiting period, then occupational class. Sex is
            // not used by this product.
            elementsVariationsBd.EV1 = elementsVariationsBd.PeriodeIndemnisation;
            elementsVariationsBd.EV2 = elementsVariationsBd.PeriodeAttente;
            elementsVariationsBd.EV3 = elementsVariationsBd.ClasseProfessionnelle;
        }
    }
}
