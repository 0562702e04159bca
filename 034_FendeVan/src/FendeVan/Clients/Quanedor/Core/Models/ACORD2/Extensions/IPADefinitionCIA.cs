/*
 * Holds one CIA definition: its type, a sub-table number and a position as attributes, plus a list
 * of IPACodeCIA entries. Each entry carries codes, a sequence, default flags and optional minimum
 * and maximum bounds. IPAInvalidite keeps a list of these definitions.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPADefinitionCIA : AttributeValueItemsType<IPADefinitionCIA.Attributs>
    {
        public IPADefinitionCIA()
        {
            // The list starts empty rather than null, so callers can add codes at once without a
            // null check; the public setter can still replace it.
            IPAListeIPACodeCIA = new List<IPACodeCIA>();
        }

        public List<IPACodeCIA> IPAListeIPACodeCIA { get; set; }

        public class Attributs : AttributeItemsType<Attributs>
        {
            public string IPATypeCIA { get; set; }
            public int IPANumeroSousTable { get; set; }
            public int IPAPositionSousTable { get; set; }
        }
    }

    public class IPACodeCIA : AttributeValueItemsType<IPACodeCIA.Attributs>
    {
        public class Attributs : AttributeItemsType<Attributs>
        {
            public string IPACodeCapsil { get; set; }

            public string IPACodeACORD { get; set; }

            public string IPAValeurCapsil_IP { get; set; }

            public int Sequence { get; set; }

            public bool? IPAEstDefaut { get; set; }

            public bool? IPAEstDefautAEProtection1 { get; set; }

            public bool? IPAEstDefautAEProtection2 { get; set; }

            /// <summary>
            /// These bounds are nullable, so null means no bound was given, which is distinct from
            /// a bound of 0.
            /// </summary>
            public int? IPAMinSommeMntProtections { get; set; }

            public int? IPAMaxSommeMntProtections { get; set; }

            public int? IPAMinMontantProtection { get; set; }
            public int? IPAMaxMontantProtection { get; set; }

            public int? IPACodeACORDAttenteAcc { get; set; }
            public bool? IPAPremierJourHospitalisation { get; set; }
        }
    }
}
