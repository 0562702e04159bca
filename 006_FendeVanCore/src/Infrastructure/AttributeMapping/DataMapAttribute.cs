using System;

namespace FendeVan.Core.Infrastructure.AttributeMapping
{
    /// <summary>
    /// Names the data column a model property maps to, with its data type and whether it may be
    /// null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DataMapAttribute : Attribute
    {
        public DataMapAttribute(string name, string dataType = null, bool nullable = false)
        {
            Name = name;
            DataType = dataType;
            Nullable = nullable;
        }

        public string Name { get; }

        public string DataType { get; }

        public bool Nullable { get; }
    }
}
