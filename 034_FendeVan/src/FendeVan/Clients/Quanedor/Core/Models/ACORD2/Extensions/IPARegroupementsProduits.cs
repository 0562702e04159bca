/*
 * Wraps one sequence of attribute value items, which the constructor starts as an empty list so
 * that a new instance never holds null.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Common;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPARegroupementsProduits
    {
        public IPARegroupementsProduits()
        {
            IPARegroupementProduits = new List<AttributeValueItem>();
        }

        public IEnumerable<AttributeValueItem> IPARegroupementProduits { get; set; }
    }
}
