/*
 * Wraps a single XML document template, which is null until set.
 */
using System.Xml.Linq;

namespace FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate
{
    public class IllustrationNewBusinessRequestTemplate
    {
        public XDocument Template { get; set; }
    }
}
