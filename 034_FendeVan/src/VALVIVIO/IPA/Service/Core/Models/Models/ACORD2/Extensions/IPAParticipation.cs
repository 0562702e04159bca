using System;
using System.ComponentModel.DataAnnotations;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
    /// <summary>
    /// Nothing here has a default of its own. Every value reads as 0, false or null until the
    /// object is populated.
    /// </summary>
    public class IPAParticipation
    {
        /// <summary>
        /// Paramètre cotation PARTICIPATION - Type de participation
        /// Residuel DividendsOption
        /// </summary>
        public int IPAOptionParticipationDefaut { get; set; }

        /// <summary>
        /// A duration held as a string, unlike the int age and duration bounds below.
        /// </summary>
        public string IPASupplementDureeDefaut { get; set; }

        /// <summary>
        /// Parametre associé a la case: paramètre de comportement defaut option supplementaire du montant des dividendes
        /// </summary>
        public bool IPASupplementIndMaximum { get; set; }

        public decimal IPASupplementMntMin { get; set; }

        /// <summary>
        /// Paramètre : indique qui paie les taxes déductibles soit:
        /// 0-Aucun
        /// 1-Participant
        /// 2-Taxable
        /// </summary>
        public int IPAPaiementAbregeDefaut { get; set; }

        /// <summary>
        /// Paramètre : indique qui paie les taxes déductibles soit:
        /// 0-Aucun
        /// 1-Participant
        /// 2-Taxable
        /// </summary>
        public int IPAPaiementAbregeSpecifieDefaut { get; set; }

        /// <summary>
        /// The age bounds and minimum duration are whole numbers.
        /// </summary>
        public int IPAPaiementAbregeAgeMin { get; set; }

        public int IPAPaiementAbregeAgeMax { get; set; }

        public int IPAPaiementAbregeDureeMin { get; set; }

        /// <summary>
        /// Paramètre : pourcentage d'impôt minimum indiqué dans les écrans de participation.
        /// </summary>
        public decimal IPATauxImpotMin { get; set; }

        /// <summary>
        /// Paramètre : pourcentage d'impôt maximum indiqué dans les écrans de participation.
        /// </summary>
        public decimal IPATauxImpotMax { get; set; }

        /// <summary>
        /// Paramètre : pourcentage d'impôt à la référence indiqué dans les écrans de participation. Il varie en fonction de l'age de l'assuré.
        /// </summary>
        public decimal IPATauxImpotDefaut { get; set; }

        public decimal IPATauxCapitalisation { get; set; }
    }
}
