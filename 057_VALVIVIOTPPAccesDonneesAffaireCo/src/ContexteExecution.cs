/*
 * Reads and writes named environment parameters for one processing unit, creating a new
 * ParametresEnvironnementAccesDonnees on every call. Each getter hands a parameter name, a reader
 * delegate and a default to ObtenirValeur. ObtenirValeur answers from the Hashtable cache when the
 * name is already there. Otherwise it calls the reader once, substitutes the default or throws
 * TPPException if the value is missing, and caches the result, so the first value seen for a name
 * is what this instance returns from then on. Setters write straight to the store and leave the
 * cache as it is.
 */
using VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun.Formattage;
using VALVIVIO.TPP.Exceptions.Commun;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    [CLSCompliant(true)]
    public class ContexteExecution
    {
        /// <summary>
        /// Processing unit key passed to every ParametresEnvironnementAccesDonnees; the constructor
        /// guarantees it is neither null nor empty.
        /// </summary>
        private readonly string mUniteTraitement;
        /// <summary>
        /// Keyed by parameter name, such as "DebutIntervalle" or "PremierCaseID"; exposed through
        /// CacheDonnees, so outside code can read or add entries under the same keys.
        /// </summary>
        private readonly Hashtable cache;

        /// <summary>
        /// A null or empty unit raises a plain Exception rather than TPPException.
        /// </summary>
        internal ContexteExecution(string uniteTraitement)
        {
            this.cache = new Hashtable();

            if (string.IsNullOrEmpty(uniteTraitement)) throw new Exception("Le paramètre 'uniteTraitement' doit être renseigné.");
            mUniteTraitement = uniteTraitement;
        }

        /// <summary>
        /// Indexer renamed DebutIntervalle. On get, true turns a missing value into TPPException
        /// and false falls back to DateTime.Now. The setter, like every set_ method below, accepts
        /// the flag but never uses it.
        /// </summary>
        [IndexerName("DebutIntervalle")]
        public DateTime this[bool exceptionSiNonTrouvee = false]
        {
            get
            {
                var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
                return ObtenirDateHeure("DebutIntervalle", exceptionSiNonTrouvee, objet.ObtenirDebutIntervalle);
            }
            set
            {
                ModifierParametreDate("DebutIntervalle", value);
            }
        }

        public DateTime get_FinIntervalle(bool exceptionSiNonTrouvee = false)
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            return ObtenirDateHeure("FinIntervalle", exceptionSiNonTrouvee, objet.ObtenirFinIntervalle);
        }

        /// <summary>
        /// Writes the passed date.
        /// </summary>
        public void set_FinIntervalle([Optional, DefaultParameterValue(false)] bool exceptionSiNonTrouvee, DateTime value)
        {
            ModifierParametreDate("FinIntervalle", value);
        }

#pragma warning disable IDE1006 // Styles d'affectation de noms
        /// <summary>
        /// Reads the parameter stored as "PremierCaseID"; a missing value gives 0 unless
        /// exceptionSiNonTrouvee is true.
        /// </summary>
        public int get_PremierCaseIDSNA(bool exceptionSiNonTrouvee = false)
#pragma warning restore IDE1006 // Styles d'affectation de noms
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            return ObtenirChiffre("PremierCaseID", exceptionSiNonTrouvee, objet.ObtenirPremierCaseID);
        }

#pragma warning disable IDE1006 // Styles d'affectation de noms
        public void set_PremierCaseIDSNA([Optional, DefaultParameterValue(false)] bool exceptionSiNonTrouvee, int value)
#pragma warning restore IDE1006 // Styles d'affectation de noms
        {
            ModifierParametre("PremierCaseID", value.ToString());
        }

#pragma warning disable IDE1006 // Styles d'affectation de noms
        public int get_PremierCaseRequirementIDSNA(bool exceptionSiNonTrouvee = false)
#pragma warning restore IDE1006 // Styles d'affectation de noms
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            return ObtenirChiffre("PremierCaseRequirementID", exceptionSiNonTrouvee, objet.ObtenirPremierCaseRequirementID);
        }

#pragma warning disable IDE1006 // Styles d'affectation de noms
        public void set_PremierCaseRequirementIDSNA([Optional, DefaultParameterValue(false)] bool exceptionSiNonTrouvee, int value)
#pragma warning restore IDE1006 // Styles d'affectation de noms
        {
            ModifierParametre("PremierCaseRequirementID", value.ToString());
        }

        public DateTime get_DateHeureDernierExecution(bool exceptionSiNonTrouvee = false)
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            return ObtenirDateHeure("DateDerniereExec", exceptionSiNonTrouvee, objet.ObtenirDateDerniereExec);
        }

        public void set_DateHeureDernierExecution([Optional, DefaultParameterValue(false)] bool exceptionSiNonTrouvee, DateTime value)
        {
            ModifierParametreDate("DateDerniereExec", value);
        }

        public DateTime get_DateProduction(bool exceptionSiNonTrouvee = false)
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            // Uses ObtenirDate, so a missing value defaults to today at midnight rather than the
            // current time.
            return ObtenirDate("DateProduction", exceptionSiNonTrouvee, objet.ObtenirDateProduction);
        }

        public DateTime get_DateHeureProduction(bool exceptionSiNonTrouvee = false)
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            var heure = this.ObtenirHeure("HeureProduction", exceptionSiNonTrouvee, objet.ObtenirHeureProduction);
            // Adds the time of day from HeureProduction to DateProduction: a production date at
            // midnight and a stored 14:30 give that date at 14:30. Each part is cached under its
            // own name, and the flag applies to both lookups.
            return this.get_DateProduction(exceptionSiNonTrouvee).AddTicks(heure.Ticks);
        }

        public DateTime get_PeriodeATraiter(bool exceptionSiNonTrouvee = false)
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            return ObtenirDate("PeriodeATraiter", exceptionSiNonTrouvee, objet.ObtenirPeriodeATraiter);
        }

        public void set_PeriodeATraiter([Optional, DefaultParameterValue(false)] bool exceptionSiNonTrouvee, DateTime value)
        {
            // Stored as text in yyyy-MM-dd form rather than through ModifierParametreDate.
            ModifierParametre("PeriodeATraiter", Formatteur.DeDateVersyyyyMMdd(value, "-"));
        }

        private void ModifierParametreDate(string nomParametre, DateTime dateAInserer)
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            objet.ModifierParametreDate(nomParametre, dateAInserer);
        }

        private void ModifierParametre(string nomParametre, string valeur)
        {
            var objet = new ParametresEnvironnementAccesDonnees(mUniteTraitement);
            objet.ModifierParametre(nomParametre, valeur);
        }

        public Hashtable CacheDonnees { get { return this.cache; } }

        private DateTime ObtenirDateHeure(string nomChamp, bool exceptionSiNonTrouvee, Func<DateTime?> func)
        {
            // DateTime.Now is evaluated on every call but is only used, and then cached, when the
            // first read finds no value.
            return this.ObtenirValeur<DateTime>(nomChamp, exceptionSiNonTrouvee, func, DateTime.Now);
        }

        private DateTime ObtenirDate(string nomChamp, bool exceptionSiNonTrouvee, Func<DateTime?> func)
        {
            return this.ObtenirValeur<DateTime>(nomChamp, exceptionSiNonTrouvee, func, DateTime.Today.Date);
        }

        private TimeSpan ObtenirHeure(string nomChamp, bool exceptionSiNonTrouvee, Func<TimeSpan?> func)
        {
            return this.ObtenirValeur<TimeSpan>(nomChamp, exceptionSiNonTrouvee, func, DateTime.Now.TimeOfDay);
        }

        private int ObtenirChiffre(string nomChamp, bool exceptionSiNonTrouvee, Func<int?> func)
        {
            return this.ObtenirValeur<int>(nomChamp, exceptionSiNonTrouvee, func, 0);
        }

        /// <summary>
        /// A cached name is returned without calling func or checking exceptionSiNonTrouvee.
        /// Example: a first get_PremierCaseIDSNA() with no stored value caches and returns 0, and a
        /// later get_PremierCaseIDSNA(true) still returns 0 instead of throwing.
        /// </summary>
        private T ObtenirValeur<T>(string nomChamp, bool exceptionSiNonTrouvee, Func<T?> func, T? valeurParDefaut) where T : struct
        {
            T resultat;
            if (this.CacheDonnees.ContainsKey(nomChamp))
            {
                // The entry must unbox to T; a value of another type added under the same name
                // through CacheDonnees makes this cast throw InvalidCastException.
                resultat = (T)this.cache[nomChamp];
            }
            else
            {
                T? valeur = func();
                if (!valeur.HasValue)
                {
                    if (exceptionSiNonTrouvee)
                    {
                        throw new TPPException(CodeErreur.PARAMETRE_NON_TROUVE_DANS_LENV);
                    }
                    valeur = valeurParDefaut;
                }
                // Each caller here passes a non-null default, so valeur has a value and boxes as a
                // plain T, which is what lets the cast above unbox it.
                this.CacheDonnees.Add(nomChamp, valeur);
                resultat = valeur.Value;
            }
            return resultat;
        }
    }
}
