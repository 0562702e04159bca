/*
 * Adds a string-keyed map of AttributeValueItem entries to the dynamic bag.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace FendeVan.Core.Models.Common
{
    public class DictionaryAttributeValueItem : AttributeItems
    {
        public Dictionary<string, AttributeValueItem> List { get; set; }
    }
}
