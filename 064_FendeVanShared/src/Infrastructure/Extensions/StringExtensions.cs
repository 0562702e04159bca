using System.Linq;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The digits of the string, in order, without any other character: "Person_12" gives "12".
        /// </summary>
        public static string StripNonNumbers(this string value)
        {
            return new string(value.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// The string cut to at most maxLength characters: "Christopher Johnson" to 15 gives
        /// "Christopher Joh"; a shorter string is returned as it is.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
    }
}
