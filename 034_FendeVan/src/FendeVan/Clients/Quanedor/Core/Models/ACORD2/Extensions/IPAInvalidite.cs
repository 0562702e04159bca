using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Disability settings. Both lists start empty, never null. The scalar settings default to 0 or
    /// false, and the nullable ones to null, until they are assigned.
    /// </summary>
    public class IPAInvalidite
    {
        public IPAInvalidite()
        {
            IPAListeIPADefinitionCIA = new List<IPADefinitionCIA>();
            IPAListeGroupeProduit = new List<IPAGroupeProduit>();
        }

        public List<IPADefinitionCIA> IPAListeIPADefinitionCIA { get; set; }

        public List<IPAGroupeProduit> IPAListeGroupeProduit { get; set; }

        /// <summary>
        /// Today this value is always = 2
        /// This value is confirmed with IP
        /// GroupeProduit > Presition > NbPrestations_GPD
        /// </summary>
        public int IPANbMaxPrestations { get; set; }
        /// <summary>
        /// IPACL05 > Instruction > IPADefaut
        /// </summary>
        public int IPADefautChoixHeureSemaine { get; set; }
        /// <summary>
        /// IPACL09 > Instruction > Parental (Valeurs: O/N)
        /// IPACL17 > Instruction > IPADefaut_ParentalN (Valeurs: O/N)
        /// </summary>
        public bool IPADefautEstParental { get; set; }
        /// <summary>
        /// IPACL05 > Instruction > IPAMultiple
        /// </summary>
        public int IPAMultipleMontantProtection { get; set; }
        /// <summary>
        /// IPACL05 > Instruction > Taux_Majoration
        /// </summary>
        public int IPATauxMajoration { get; set; }
        /// <summary>
        /// IPACL05 > Instruction > Mnt_Maximal_Presation
        /// </summary>
        public int IPAMntMaxMajoration { get; set; }
        /// <summary>
        /// IPACL20 > Instruction > IPA_Revenu_Mensuel_Internet_Défaut
        /// </summary>
        public int IPARevenuDefaut { get; set; }
        /// <summary>
        /// IPACL20 > Instruction > IPA_Revenu_Mensuel_Internet_Min
        /// </summary>
        public int IPARevenuMinimum { get; set; }
        /// <summary>
        /// IPACL20 > Instruction > IPA_Revenu_Mensuel_Internet_Max
        /// </summary>
        public int IPARevenuMaximum { get; set; }
        /// <summary>
        /// IPACL05 > Instruction > IPA_Revenu_Mensuel_Internet_Défaut
        /// </summary>
        public int IPAEmploiDefaut { get; set; }
        /// <summary>
        /// IPACL21 > IPAChoix_Travail_Domicile_Défaut
        /// </summary>
        public int? IPAChoixTravailDomicileDefaut { get; set; }
        /// <summary>
        /// IPACL22 > IPARecoitClienteleDefaut
        /// </summary>
        public bool? IPARecoitClienteleDefaut { get; set; }
        /// <summary>
        /// IPACL23 > IPARegroupeContratDefaut
        /// </summary>
        public bool? IPARegroupeContratDefaut { get; set; }

        /// <summary>
        /// IPACL24 > IPACouvertAssuranceEmploiDefaut
        /// </summary>
        public bool? IPACouvertAssuranceEmploiDefaut { get; set; }

        /// <summary>
        /// IPACL25 > IPACouvertRegimeIndemnisationDefaut
        /// </summary>
        public bool? IPACouvertRegimeIndemnisationDefaut { get; set; }

        /// <summary>
        /// IPACL26 > IPAMajorationRevenuDefaut
        /// </summary>
        public bool? IPAMajorationRevenuDefaut { get; set; }

        /// <summary>
        /// IPACL27 > IPAChoixAdmissibiliteEssentielDefaut
        /// </summary>
        public int? IPAChoixAdmissibiliteEssentielDefaut { get; set; }
    }
}
