/*
 * Pairs an XML request template with the product group code and product code it belongs to, plus a
 * flag marking the default template; Template is null until set.
 */
using FendeVan.Core.Models.Constants;
using System.Xml.Linq;

namespace FendeVan.Core.Models.ACORD2.Extensions.RequestTemplate
{
    public class IllustrationRequestTemplate
    {
        public PolicyProductGroupCode PolicyProductGroupCode { get; set; }
        public string ProductCode { get; set; }
        public bool IsDefaultTemplate { get; set; }
        public XDocument Template { get; set; }
    }
}
