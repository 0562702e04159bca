/*
 * Holds integer limits and two lists that extend the shared LimitConfiguration. The constructor
 * creates both lists empty, so a new instance never exposes them as null. The public setters can
 * still replace either list with null afterwards.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPALimitConfiguration : FendeVan.Core.Models.ACORD2.Extensions.LimitConfiguration
    {
        /// <summary>
        /// Both lists are created here so that code adding entries to a new instance needs no null
        /// check of its own.
        /// </summary>
        public IPALimitConfiguration()
        {
            IPAMaxAssuresTypeProtectionList = new List<IPAMaxAssuresTypeProtection>();
            IPASouscriptionAcceleree = new List<IPACategorieSouscription>();
        }
        /// <summary>
        /// These are plain integers with no validation, and unset ones default to zero. Nothing
        /// here keeps a Min value at or below its Max partner, so any such rule belongs to the code
        /// that reads these limits.
        /// </summary>
        public int MaxNbEntreprise { get; set; }
        public int MaxNbTotal { get; set; }
        public int MinNbPreneur { get; set; }
        public int MaxNbPreneur { get; set; }
        public int MinPrimeModale { get; set; }
        public int MinPrimeAnnuelle { get; set; }

        public int IPAPourcentageMinSurprime { get; set; }
        public int IPAPourcentageMaxSurprime { get; set; }
        public int IPAMontantMinSurprime { get; set; }
        public int IPAMontantMaxSurprime { get; set; }
        public int IPADureeMinSurprime { get; set; }
        public int IPADureeMaxSurprime { get; set; }
        public int IPADureeIllustrationValide { get; set; }

        public int IPAMaxSommeMntProtections { get; set; }
        public int IPAMaxIllustrationsOuvertes { get; set; }
        public int IPAMaxNbResultRecherche { get; set; }
        public int IPAMaxIllustrationsComparer { get; set; }

        public List<IPAMaxAssuresTypeProtection> IPAMaxAssuresTypeProtectionList { get; set; }

        public int IPAMaxSommeMntMGAssureMineur { get; set; }
        public int IPAMaxSommeMntMGAssureMajeur { get; set; }

        public int IPAMinMontantOSParAssure { get; set; }
        public int IPAMaxMontantOSParAssure { get; set; }

        public List<IPACategorieSouscription> IPASouscriptionAcceleree { get; set; }
    }
}
