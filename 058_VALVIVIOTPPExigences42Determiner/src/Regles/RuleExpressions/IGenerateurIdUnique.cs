/*
 * Declares a source of integer identifiers meant to be unique.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.RuleExpressions
{
    public interface IGenerateurIdUnique
    {
        int ObtenirUnIdUnique();
    }
}
