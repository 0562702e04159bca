/*
 * One employment value entry: an optional value, ACORD code and sequence, each null when not
 * given.
 */
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
	public class IPAValeurEmploi : AttributeValueItemsType<IPAValeurEmploi.Attributs>
	{
		public class Attributs : AttributeItemsType<Attributs>
		{
			public int? valeur { get; set; }
			public int? IPACodeACORD { get; set; }
			public int? sequence { get; set; }

        }
    }
}
