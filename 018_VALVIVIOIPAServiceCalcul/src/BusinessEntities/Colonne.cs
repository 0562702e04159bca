using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Utilitaires;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

namespace VALVIVIO.IPA.Service.Calcul.BusinessEntities
{
    /// <summary>
    /// Une colonne est une liste de valeurs décimales porteuses d'un identifiant, celui-ci peut être :
    /// <i>Colonne Age</i>           : Une variable système de l'algorithme de calcul lui-même.<br/>
    /// <i>Colonne Cot</i>           : Une composante d'un produit défini dans le Xml Salesforce.<br/>
    /// <i>Colonne Calcul</i>        : Une préfixe suivi d'un identifiant composé de lettres et de chiffres (6 max).<br/>
    /// <i>Colonne Entrant, Sortant</i> : Une variable externe servant à communiquer avec les modules externes de solver comme Jump Value.<br/>
    /// 
    /// Une colonne peut également être porteuse d'un autre dimension, comme l'Assuré (1 à n)
    /// Cela s'avère nécessaire pour les calculs de projections ou les produits avec plusieurs assuré. 
    /// -> les couvertures, calculs, cumulatifs spécifique à un assuré auront tous une dimension IAss.
    /// Pour les calculs de base -> IAss aura une valeur nulle (Colonnes globales).
    ///
    /// </summary>
    [DebuggerDisplay("Colonne {Id,nq}{(IAss != null && IAss != System.String.Empty) ? (\" Assuré \" + IAss + \" \") : System.String.Empty,nq} ({Elements.Count,nq} élément(s))")]
    public class Colonne : IColonne
    {
        public Colonne()
        {
            Elements = new List<decimal>();
            // A null IAss marks a global column, while the Creer overloads that take no IAss set
            // it to the empty string instead.
            IAss = null;
        }

        public string Id { get; set; }
        public string IAss { get; set; }
        public List<decimal> Elements { get; set; }

        /// <summary>
        /// This returns the given column unchanged when it is not null, so the id is ignored in
        /// that case.
        /// </summary>
        public static Colonne CreerSiNull(Colonne colonne, string id)
        {
            if (colonne == null)
            {
                colonne = Colonne.Creer(id);
            }
            return colonne;
        }

        /// <summary>
        /// The scenario suffix is added only when a new column is created; an existing column keeps
        /// its own Id.
        /// </summary>
        public static IColonne CreerSiNull(IColonne colonne, string id, int scenarioEnCours)
        {
            if (colonne == null)
            {
                string idScenario = FormatterId(id, scenarioEnCours);
                colonne = Colonne.Creer(idScenario);
            }
            return colonne;
        }

        public static IColonne CreerSiNull(int capacite, IColonne colonne, string id, int scenarioEnCours)
        {
            if (colonne == null)
            {
                string idScenario = FormatterId(id, scenarioEnCours);
                colonne = Colonne.Creer(capacite, idScenario);
            }
            return colonne;
        }

        /// <summary>
        /// The scenario number is appended after an underscore, for example "ABC" and 2 give
        /// "ABC_2".
        /// </summary>
        public static string FormatterId(string id, int scenarioEnCours)
        {
            return string.Format("{0}_{1}", id, scenarioEnCours);
        }

        public static Colonne Creer(string id)
        {
            return Colonne.Creer(id, "");
        }

        /// <summary>
        /// The id becomes "{id}_{scenarioEnCours}" with no initial capacity, and IAss is the empty
        /// string.
        /// </summary>
        public static Colonne Creer(string id, int scenarioEnCours)
        {
            return Colonne.Creer(null, id, scenarioEnCours);
        }

        public static Colonne Creer(int? capacite, string id, int scenarioEnCours)
        {
            string idScenario = FormatterId(id, scenarioEnCours);
            return Colonne.Creer(capacite, idScenario, string.Empty);
        }

        public static Colonne Creer(string id, string iAss)
        {
            return Colonne.Creer(null, id, iAss);
        }

        public static Colonne Creer(int capacite, string id)
        {
            return Colonne.Creer(capacite, id, "");
        }

        /// <summary>
        /// The capacity is reserved one element beyond the requested value, so capacite 10 reserves
        /// 11 elements; this reserves space only and adds no elements.
        /// </summary>
        public static Colonne Creer(int? capacite, string id, string iAss)
        {
            List<decimal> lstDecimal;
            if (capacite.HasValue)
            {
                lstDecimal = new List<decimal>(capacite.Value + 1);
            }
            else
            {
                lstDecimal = new List<decimal>();
            }

            Colonne colonne = new Colonne() { Id = id, IAss = iAss, Elements = lstDecimal };

            return colonne;
        }
    }
}
