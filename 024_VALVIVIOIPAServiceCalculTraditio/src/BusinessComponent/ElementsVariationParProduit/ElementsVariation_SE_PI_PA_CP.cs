using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine les variables
/// - PerIndemnisation
/// - PerAttente
/// - ClassProf
/// - Sexe
/// 
/// Créée le 19/02/2016
/// </summary> 
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit
{
    /// <summary>
    /// Service de détermination des variables d'un tarif.
    /// </summary>
    public class ElementsVariation_SE_PI_PA_CP : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(
            ElementsVariationsBd elementsVariationsBd)
        {
            // The field order is fixed: sex, indemnity period, waiting period, then occupational
            // class. Rate lookups depend on this order.
            elementsVariationsBd.EV1 = elementsVariationsBd.Sexe;
            elementsVariationsBd.EV2 = elementsVariationsBd.PeriodeIndemnisation;
            elementsVariationsBd.EV3 = elementsVariationsBd.PeriodeAttente;
            elementsVariationsBd.EV4 = elementsVariationsBd.ClasseProfessionnelle;
        }
    }
}
