/*
 * One extended property, holding its name, its declared type and an untyped value.
 */
using System;

namespace FendeVan.Core.Workflows.V2.Common
{
    public class ExtendedProperty
    {
        public string Name { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
    }
}
