/*
 * One family-situation choice for health care: an optional code, a sequence and a default flag,
 * all nullable, so an absent value stays null rather than 0 or false.
 */
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPASituationFamilliale : AttributeValueItemsType<IPASituationFamilliale.Attributs>
    {
        public class Attributs : AttributeItemsType<Attributs>
        {
            public int? IPACodeSF { get; set; }

            public int? Sequence { get; set; }

            public bool? IPAEstDefaut { get; set; }
        }
    }
}
