using System.Diagnostics;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Reponse d'une selection de colonnes de projection du client
    /// </summary>
    [DebuggerDisplay("Colonne {Nom,nq}")]
    public class ColonneProjectionPersonnalisee
    {
        public int Id { get; set; }
        /// <summary>
        /// Le nom de la colonne
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// L'ordre de la colonne 
        /// </summary>
        public int Ordre { get; set; }

        /// <summary>
        /// Integer code that ObtenirFormat turns into a value format string.
        /// </summary>
        public int Format { get; set; }

        /// <summary>
        /// Marks columns whose values depend on a scenario.
        /// </summary>
        public bool AvecScenario { get; set; }

        public int? RegleAffichage { get; set; }

        public int? RegleNote { get; set; }

        public int? RegleRapport { get; set; }

        /// <summary>
        /// Nullable, so a column may have no report width.
        /// </summary>
        public decimal? LargeurColonneRapport { get; set; }

        /// <summary>
        /// valeurs retournées par la colonne
        /// </summary>
        public object Valeurs { get; set; }
    }
}
