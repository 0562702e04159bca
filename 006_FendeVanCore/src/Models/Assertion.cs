using System;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Argument checks used by the entity maps.
    /// </summary>
    public static class Assertion
    {
        /// <summary>
        /// Throws an ArgumentException with the given message when the value is null or empty.
        /// </summary>
        public static void NotNullOrEmpty(string value, string message)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(message);
            }
        }
    }
}
