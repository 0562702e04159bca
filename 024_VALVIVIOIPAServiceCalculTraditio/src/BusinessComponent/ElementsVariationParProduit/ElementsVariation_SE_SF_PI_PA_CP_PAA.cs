using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

/// <summary>
/// Cette classe détermine les variables
/// - PerIndemnisation
/// - PerAttente
/// - ClassProf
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
    public class ElementsVariation_SE_SF_PI_PA_CP_PAA : IElementsVariationParProduit
    {
        public void MettreAJourElementVariationParProduit(
            ElementsVariationsBd elementsVariationsBd)
        {
            // Six fields are filled in a fixed order: sex, smoker status, indemnity period,
            // waiting period, class, then accident waiting period.
            elementsVariationsBd.EV1 = elementsVariationsBd.Sexe;
            elementsVariationsBd.EV2 = elementsVariationsBd.StatutFumeur;
            elementsVariationsBd.EV3 = elementsVariationsBd.PeriodeIndemnisation;
            elementsVariationsBd.EV4 = elementsVariationsBd.PeriodeAttente;
            elementsVariationsBd.EV5 = elementsVariationsBd.ClasseProfessionnelle;
            elementsVariationsBd.EV6 = elementsVariationsBd.PeriodeAttenteAccident;
        }
    }
}
