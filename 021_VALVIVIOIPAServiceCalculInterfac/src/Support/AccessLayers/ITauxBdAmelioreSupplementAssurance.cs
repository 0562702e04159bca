/*
 * Reads a decimal rate and a unit value for one coverage, both from a DonneesCouverture.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers
{
    public interface ITauxBdAmelioreSupplementAssurance
    {
        decimal ObtenirTauxBdAmelioreSupplementAssurance(DonneesCouverture donneesCouverture);

        decimal ObtenirValeurUnitaireBdAmelioreSupplementAssurance(DonneesCouverture donneesCouverture);
    }
}
