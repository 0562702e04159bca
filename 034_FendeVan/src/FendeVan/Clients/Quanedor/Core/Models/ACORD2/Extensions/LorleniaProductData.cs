/*
 * Defines a product-group entry held by IPAInvalidite: IPAGroupeProduit carries a tc code and a
 * sequence as attributes, plus a list of IPAProductCode items, each an AttributeValueItem with an
 * int product code; the list starts empty.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPAProductCode : AttributeValueItem
    {
        public int ProductCode { get; set; }
    }

    public class IPAGroupeProduit : AttributeValueItemsType<IPAGroupeProduit.Attributs>
    {
        public IPAGroupeProduit()
        {
            IPAListeProductCode = new List<IPAProductCode>();
        }

        public List<IPAProductCode> IPAListeProductCode { get; set; }

        public class Attributs : AttributeItemsType<Attributs>
        {           
            public int tc { get; set; }
            public int Sequence { get; set; }
        }
    }
}
