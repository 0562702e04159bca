/*
 * Holds named extended properties, each kept under a string key in a dictionary.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace FendeVan.Core.Workflows.V2.Common
{
    public class ExtendedProperties
    {
        public Dictionary<string, ExtendedProperty> Properties { get; set; }
    }
}
