using System;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    /// <summary>
    /// One report value with its header text, owning entity and value type.
    /// </summary>
    public class DataItem
    {
        public string HeaderKey { get; set; }
        public string HeaderValue { get; set; }
        public int? EntityId { get; set; }
        public EntityType EntityType { get; set; }
        public Type TypeOfValue { get; set; }
        public object Value { get; set; }
        public string Scenario { get; set; }
        public bool IsPercentage { get; set; }
        public bool IsFixed { get; set; }
        /// <summary>
        /// The resource key of the column header, when it is not the header key itself.
        /// </summary>
        public string HeaderLabelKey { get; set; }
        /// <summary>
        /// The calculation response the value was read from, and which side of a comparison
        /// ("Source" or "Target") it stands for.
        /// </summary>
        public string CalcResponseKey { get; set; }
        public string Source { get; set; }
    }
}
