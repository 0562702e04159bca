/*
 * Finds the XPert variable name for a category by reading the code-table entry under system
 * "Individuel" and source code "ValeurXPert"; a missing entry throws from MapperCodes.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes
{
    public class NomVariablesXPert : INomVariablesXPert
    {
        private readonly IMapperCodes _mapperCodes;
        private const string SystemeSrce = "Individuel";
        private const string CodeSystSrc = "ValeurXPert";

        public NomVariablesXPert(IMapperCodes mapperCodes)
        {
            this._mapperCodes = mapperCodes;
        }

        public string ObtenirNomVariable(string categorie)
        {
            return _mapperCodes.ObtenirCodeXPert(SystemeSrce, categorie, CodeSystSrc);
        }

    }
}
