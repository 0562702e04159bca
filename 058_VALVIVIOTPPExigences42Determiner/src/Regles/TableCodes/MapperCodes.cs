/*
 * Translates a source system's code into its XPert code through a three-level lookup in the rules
 * context's code table.
 */
using System;
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.TableCodes
{
    public class MapperCodes : IMapperCodes
    {
        private readonly IDonneesRegles _donneesRegles;

        public MapperCodes(IDonneesRegles donneesRegles)
        {
            this._donneesRegles = donneesRegles;
        }

        public string ObtenirCodeXPert(string systemeSrce, string categorie, string codeSystemeSrce)
        {
            try
            {
                // A missing system, category or code at any level throws. The catch wraps it with
                // the fixed "TPP42" tag and all three keys.
                return _donneesRegles.Context.DictionnaireTableCodes[systemeSrce][categorie][codeSystemeSrce];
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new TPPDictionnaireException(17604, ex, "TPP42", systemeSrce, categorie, codeSystemeSrce);
            }
        }
    }
}
