/*
 * Like ICorrespondanceColonnes, but the lookup also depends on a product code.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie
{
    public interface ICorrespondanceColonnesParCodeProduit
    {
        bool Obtenir(string clef, string codeProduit, out string valeur);
    }
}
