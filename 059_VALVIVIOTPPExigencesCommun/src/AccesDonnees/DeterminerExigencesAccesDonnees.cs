/*
 * Loads requirement reference data from an XPert source and an SDR source and turns each query
 * result into nested dictionaries. Each public method passes one source's reader method and a
 * private row transformer to ObtenirObjetDonnees. ObtenirObjetDonnees resolves a fresh wrapper,
 * gets the reader and runs the transformer while both are open. Most transformers use the
 * get-or-add helper AjouterCleValeur, so rows with a repeated key reuse the first container
 * created. Nothing is cached, and every call queries again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR;
using Unity;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.TPP.Exigences.Commun.AccesDonnees
{
    public class DeterminerExigencesAccesDonnees : IDeterminerExigencesAccesDonnees
    {
        private IAccesDonneesExigencesXPert _accesDonneesXPert;
        private IAccesDonneesExigencesSDR _accesDonneesSDR;
        public DeterminerExigencesAccesDonnees(IAccesDonneesExigencesXPert accesDonneesXPert, IAccesDonneesExigencesSDR accesDonneesSDR)
        {
            _accesDonneesXPert = accesDonneesXPert;
            _accesDonneesSDR = accesDonneesSDR;
        }

        /// <summary>
        /// Keys come from valvivio_reqt_code and acord_code, and values from rule_expr; when a
        /// later row yields a key already present, its expression is dropped and the first one is
        /// kept.
        /// </summary>
        public Dictionary<CodesExigence, string> ObtenirRuleExpressions()
        {
            return ObtenirObjetDonnees(_accesDonneesXPert.ObtenirReaderRuleExpressions, ObtenirDictRuleExpressions);
        }

        public Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> ObtenirAgeAndAmountView()
        {
            return ObtenirObjetDonnees(_accesDonneesXPert.ObtenirReaderAgeAndAmountView, ObtenirDictAgeAndAmountView);
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> ObtenirTableCodes()
        {
            return ObtenirObjetDonnees(_accesDonneesSDR.ObtenirReaderTableCodes, ObtenirDictTableCodes);
        }

        public Dictionary<string, DetailsExigence> ObtenirExigencesSelection()
        {
            return ObtenirObjetDonnees(_accesDonneesSDR.ObtenirReaderExigencesSelection, ObtenirDictExigencesSelection);
        }

        public Dictionary<string, List<string>> ObtenirRelationExigence()
        {
            return ObtenirObjetDonnees(_accesDonneesSDR.ObtenirReaderRelationExigence, ObtenirDictionnaireRelationExigences);
        }

        /// <summary>
        /// The transformer runs inside both using blocks, so the result is fully built before the
        /// reader and then the wrapper are disposed; a lazily evaluated result would read from a
        /// closed reader.
        /// </summary>
        private T ObtenirObjetDonnees<T>(Func<ISQLWrapper, IDataReader> obtenirReader, Func<IDataReader, T> transformerEnObjet)
        {
            using (ISQLWrapper sqlWrapper = Injection.Container.Resolve<ISQLWrapper>())
            {
                return EncapsulerDonneesBDDansUnObjet(obtenirReader(sqlWrapper), transformerEnObjet);
            }
        }

        /// <summary>
        /// Takes ownership of the reader, which is disposed when the transformer returns or throws.
        /// </summary>
        private T EncapsulerDonneesBDDansUnObjet<T>(IDataReader reader, Func<IDataReader, T> transformerEnObjet)
        {
            using(reader)
            {
                return transformerEnObjet(reader);
            }
        }

        private Dictionary<CodesExigence, string> ObtenirDictRuleExpressions(IDataReader reader)
        {
            Dictionary<CodesExigence, string> dictionnaireDeDonnees = new Dictionary<CodesExigence, string>();
            while (reader.Read())
            {
                CodesExigence codeExigence = ObtenirCodesExigence(reader);
                dictionnaireDeDonnees = AjouterCleValeur(dictionnaireDeDonnees, codeExigence, Conversions.ToString(reader["rule_expr"]));
            }

            return dictionnaireDeDonnees;
        }

        /// <summary>
        /// Builds a three-level index of chart key, then min_amt, then min_age, ending in a list of
        /// requirement codes; two rows with key "ABNP", min_amt 1000 and min_age 18 end up in one
        /// list of two codes.
        /// </summary>
        private Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> ObtenirDictAgeAndAmountView(IDataReader reader)
        {
            var dict = new Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>>();

            while (reader.Read())
            {
                // VB object addition concatenates when the three columns hold strings, so "AB",
                // "N" and "P" give "ABNP", with no separator.
                var chart = Operators.AddObject(Operators.AddObject(reader["chart_nm"], reader["case_typ_cd"]), reader["prod_cd"]);
                // A new inner dictionary is allocated for every row but is stored only when the
                // chart key is new; otherwise it is discarded, which is why the lookups below go
                // through dict.
                var dict2 = new Dictionary<decimal, Dictionary<int, List<CodesExigence>>>();
                AjouterCleValeur(dict, Conversions.ToString(chart), dict2);

                // Parsed from the column's text, so a non-numeric value makes Parse throw and
                // aborts the whole load.
                var minAmt = decimal.Parse(Conversions.ToString(reader["min_amt"]));
                var dict3 = new Dictionary<int, List<CodesExigence>>();
                AjouterCleValeur(dict[Conversions.ToString(chart)], minAmt, dict3);

                var minAge = int.Parse(Conversions.ToString(reader["min_age"]));
                AjouterCleValeur(dict[Conversions.ToString(chart)][minAmt], minAge, new List<CodesExigence>());

                CodesExigence codeExigence = ObtenirCodesExigence(reader);
                dict[Conversions.ToString(chart)][minAmt][minAge].Add(codeExigence);
            }

            return dict;
        }

        /// <summary>
        /// Uses ToString rather than Conversions, so a DBNull column becomes an empty string.
        /// </summary>
        private CodesExigence ObtenirCodesExigence(IDataReader reader)
        {
            var codeVALVIVIO = reader["valvivio_reqt_code"].ToString();
            var codeAcord = reader["acord_code"].ToString();
            return new CodesExigence() {CodeVALVIVIO = codeVALVIVIO, CodeAcord = codeAcord };
        }

        /// <summary>
        /// Index of source system name, then mapping category, then source value to XPert value;
        /// the innermost Add throws ArgumentException when a source value repeats under one system
        /// and category.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> ObtenirDictTableCodes(IDataReader reader)
        {
            var dict = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

            while (reader.Read())
            {
                var nomSystmSourc = reader["nom_systm_sourc"];
                var dict2 = new Dictionary<string, Dictionary<string, string>>();
                AjouterCleValeur(dict, Conversions.ToString(nomSystmSourc), dict2);

                var catgrCorsp = reader["catgr_corsp"];
                AjouterCleValeur(dict[Conversions.ToString(nomSystmSourc)], Conversions.ToString(catgrCorsp), new Dictionary<string, string>());

                var vaCoSystmSourc = reader["va_co_systm_sourc"];
                var vaCoXpert = reader["va_co_xpert"];

                dict[Conversions.ToString(nomSystmSourc)][Conversions.ToString(catgrCorsp)].Add(Conversions.ToString(vaCoSystmSourc), Conversions.ToString(vaCoXpert));
            }

            return dict;
        }

        /// <summary>
        /// A parent listed several times gets one list holding every included value in row order,
        /// duplicates kept.
        /// </summary>
        private Dictionary<string, List<string>> ObtenirDictionnaireRelationExigences(IDataReader reader)
        {
            var dict = new Dictionary<string, List<string>>();

            while (reader.Read())
            {
                AjouterCleValeur(dict, Conversions.ToString(reader["exign_paren"]), new List<string>());
                dict[Conversions.ToString(reader["exign_paren"])].Add(Conversions.ToString(reader["exign_inclu"]));
            }

            return dict;
        }

        /// <summary>
        /// Inserts only when the key is absent, so an existing value is never replaced; returns the
        /// same dictionary it was given.
        /// </summary>
        private Dictionary<CleT, ValeurT> AjouterCleValeur<CleT, ValeurT>(Dictionary<CleT, ValeurT> dictionnaire, CleT cle, ValeurT valeur)
        {
            if(!dictionnaire.ContainsKey(cle))
            {
                dictionnaire.Add(cle, valeur);
            }

            return dictionnaire;
        }

        /// <summary>
        /// Uses dict.Add, so a repeated va_exign throws ArgumentException instead of keeping the
        /// first entry.
        /// </summary>
        private Dictionary<string, DetailsExigence> ObtenirDictExigencesSelection(IDataReader reader)
        {
            var dict = new Dictionary<string, DetailsExigence>();
            while (reader.Read())
            {
                var nivPolc = reader["in_niv_polc"];
                var inExernInter = reader["IN_EXIGN_INTER"];
                var detailsExigence = new DetailsExigence()
                {
                    Type = Conversions.ToString(reader["typ_exign"]),
                    NiveauPolice = Conversions.ToBoolean(nivPolc),
                    Interne = Conversions.ToBoolean(inExernInter)
                };

                dict.Add(Conversions.ToString(reader["va_exign"]), detailsExigence);
            }

            return dict;
        }
    }
}
