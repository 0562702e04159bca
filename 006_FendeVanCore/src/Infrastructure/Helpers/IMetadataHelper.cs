using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Reads and writes an information class through an entity's key/value metadata rows: each
    /// public property of the information class is one row whose Key is the property name.
    /// </summary>
    public interface IMetadataHelper
    {
        /// <summary>
        /// Builds the information class from the metadata rows (of the given group when one is
        /// given). Returns null when no row matches any of its properties.
        /// </summary>
        TInformation Cast<TMetadata, TInformation>(ICollection<TMetadata> metadata, string group = null)
            where TMetadata : BaseMetadata
            where TInformation : class, new();

        /// <summary>
        /// Writes each property of the information into the metadata rows, adding the rows that
        /// are missing; new rows get entityIdValue in their entityIdPropertyName property.
        /// </summary>
        void SetValues<TMetadata>(object information, ICollection<TMetadata> metadata, string entityIdPropertyName, object entityIdValue)
            where TMetadata : BaseMetadata, new();

        /// <summary>
        /// As SetValues, the rows being those of the given group.
        /// </summary>
        void SetValues<TMetadata>(object information, ICollection<TMetadata> metadata, string group, string entityIdPropertyName, object entityIdValue)
            where TMetadata : BaseMetadata, new();
    }
}
