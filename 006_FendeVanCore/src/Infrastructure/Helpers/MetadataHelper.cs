/*
 * Maps between typed information objects and key/value metadata rows using reflection, matching
 * each property name to a row Key, optionally within one Group. Cast builds a new TInformation
 * from the rows and turns each stored string back into its property's type. SetValues goes the
 * other way: it writes every readable property as an invariant-culture string and adds any missing
 * row for the owning entity. Both directions use the invariant culture, so a decimal such as 1.5
 * is written and read as "1.5" whatever the thread culture is.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.Helpers
{
    [Bind]
    public class MetadataHelper : IMetadataHelper
    {
        /// <summary>
        /// Returns null for null metadata, and also when no writable property matched any row. A
        /// null group matches rows of any group, and when keys repeat, the first matching row wins.
        /// </summary>
        public TInformation Cast<TMetadata, TInformation>(ICollection<TMetadata> metadata, string group = null)
            where TMetadata : BaseMetadata
            where TInformation : class, new()
        {
            if (metadata == null)
            {
                return null;
            }

            var information = new TInformation();
            var found = false;

            foreach (var property in typeof(TInformation).GetProperties().Where(p => p.CanWrite))
            {
                var row = metadata.FirstOrDefault(m => m.Key == property.Name && (group == null || m.Group == group));
                if (row == null)
                {
                    continue;
                }

                found = true;
                // A matched row whose Value is null still counts as found; ToPropertyValue then
                // gives the property its default.
                property.SetValue(information, ToPropertyValue(row.Value, property.PropertyType));
            }

            return found ? information : null;
        }

        public void SetValues<TMetadata>(object information, ICollection<TMetadata> metadata, string entityIdPropertyName, object entityIdValue)
            where TMetadata : BaseMetadata, new()
        {
            // With a null group, existing rows of any group can match, and rows that have to be
            // added get a null Group.
            SetValues(information, metadata, null, entityIdPropertyName, entityIdValue);
        }

        public void SetValues<TMetadata>(object information, ICollection<TMetadata> metadata, string group, string entityIdPropertyName, object entityIdValue)
            where TMetadata : BaseMetadata, new()
        {
            foreach (var property in information.GetType().GetProperties().Where(p => p.CanRead))
            {
                var value = property.GetValue(information);
                var row = metadata.FirstOrDefault(m => m.Key == property.Name && (group == null || m.Group == group));

                if (row == null)
                {
                    // Nullable works out as follows: int gives false, while int? and string both
                    // give true.
                    row = new TMetadata
                    {
                        Type = MetadataType.Internal,
                        Group = group,
                        Key = property.Name,
                        Nullable = !property.PropertyType.IsValueType || Nullable.GetUnderlyingType(property.PropertyType) != null
                    };
                    // If TMetadata has no property with that name, the id is simply not set and no
                    // exception is raised.
                    typeof(TMetadata).GetProperty(entityIdPropertyName)?.SetValue(row, entityIdValue);
                    metadata.Add(row);
                }

                // A null value is stored as null; otherwise, for example, 1.5m is stored as "1.5"
                // and true as "True".
                row.Value = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private static object ToPropertyValue(string value, Type propertyType)
        {
            var type = Nullable.GetUnderlyingType(propertyType) ?? propertyType;

            if (value == null)
            {
                // For a non-nullable value type, a null value gives the type's default, such as 0
                // for int; for int? or a reference type it gives null.
                return propertyType.IsValueType && type == propertyType ? Activator.CreateInstance(propertyType) : null;
            }

            if (type.IsEnum)
            {
                // Enum.Parse accepts a member name or a numeric string, and it matches names
                // case-sensitively here.
                return Enum.Parse(type, value);
            }

            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
