/*
 * Declares a lookup that returns a code for a source system, category and source code.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes
{
    public interface IMapperCodes
    {
        string ObtenirCodeXPert(string systemeSrce, string categorie, string codeSystemeSrce);
    }
}
