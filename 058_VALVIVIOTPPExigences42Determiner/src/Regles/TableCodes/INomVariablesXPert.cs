/*
 * Declares a lookup that returns a variable name for a category.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes
{
    public interface INomVariablesXPert
    {
        string ObtenirNomVariable(string categorie);
    }
}
