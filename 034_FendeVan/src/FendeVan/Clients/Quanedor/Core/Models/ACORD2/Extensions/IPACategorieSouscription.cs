/*
 * Describes an element with a text value and four attributes. Every attribute is a string, so
 * assignments through the indexer store value.ToString() without converting it.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPACategorieSouscription : AttributeValueItemsType<IPACategorieSouscription.Attributs>
    {
        public IPACategorieSouscription()
        { }

        /// <summary>
        /// Attributs passes itself as T, which lets the base indexer find these properties and set
        /// them on this instance.
        /// </summary>
        public class Attributs : AttributeItemsType<Attributs>
        {
            public string Type { get; set; }
            public string Admissible { get; set; }
            public string InvaliditePreneur { get; set; }
            public string MontantMax { get; set; }
        }
    }
}
