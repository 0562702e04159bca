/*
 * Turns a key and a product code into an output field name: the key picks a prefix, and a known
 * product code adds a suffix to it. For example, "PrimeModale" with "ME2PD" gives
 * "PrimeMensuelleBaseMGDeuxOptions".
 */
#region NameSpace
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using System.Collections.Generic;
#endregion

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie
{
    /// <summary>
    /// Classe CorrespondancePrimeAnnuelleModale
    /// </summary>
    public class CorrespondancePrimeAnnuelleModale : ICorrespondanceColonnesParCodeProduit
	{
        #region Variables privées
        /// <summary>
        /// Dictionnaire de correspondance du code produit avec un suffixe.
        /// </summary>
        static private readonly Dictionary<string, string> _dictCodePlanSuffixe =
			new Dictionary<string, string>()
		{
			{ "ME20D", "BaseMG" },
			{ "ME20V", "BaseMG" },
			{ "ME2PB", "BaseMG" },
			{ "ME2PD", "BaseMGDeuxOptions" },
			{ "ME2PV", "BaseMGDeuxOptions" },
			{ "MP10D", "BaseMG" },
			{ "MP20D", "BaseMG" },
			{ "MT00D", "BaseMG" },
			{ "MT10D", "BaseMG" },
			{ "MT20D", "BaseMG" },
			{ "MT65D", "BaseMG" },
			{ "MT75D", "BaseMG" },
			{ "GAV", "GAV"},
			{ "GMGE", "GMGE"},
			{ "GRPD", "GRPD"},
		};

        /// <summary>
        /// Dictionnaire de correspondance des clefs avec un prefixe.
        /// </summary>
        static private readonly Dictionary<string, string> _dictClefPrefixe =
			new Dictionary<string, string>()
		{
			{ "PrimeAnnuelle", "PrimeAnnuelle" },
			{ "PrimeModale", "PrimeMensuelle" },

		};
        #endregion

        /// <summary>
        /// Obtenir.
        /// </summary>
        /// <param name="clef"></param>
        /// <param name="codeProduit"></param>
        /// <param name="valeur"></param>
        /// <returns></returns>
        public bool Obtenir(string clef, string codeProduit, out string valeur)
		{
			bool result;
			// An unknown key is the only failure case. Lookups use the default case-sensitive
			// comparer, so "primemodale" does not match.
			if (_dictClefPrefixe.TryGetValue(clef, out string fieldNamePrefixe))
			{
				// An unknown product code is not an error. The prefix is returned on its own, so
				// "PrimeAnnuelle" with "XYZ" gives "PrimeAnnuelle". A null codeProduit makes
				// TryGetValue throw ArgumentNullException.
				if (_dictCodePlanSuffixe.TryGetValue(codeProduit, out string fieldnameSuffixe))
				{
					valeur = $"{fieldNamePrefixe}{fieldnameSuffixe}";
				}
				else
				{
					valeur = fieldNamePrefixe;
				}
				result = true;
			}
			else
			{
				// The out parameter must be assigned on every path, so it is set to null whenever
				// false is returned.
				valeur = null;
				result = false;
			}
			return result;
		}

	}
}
