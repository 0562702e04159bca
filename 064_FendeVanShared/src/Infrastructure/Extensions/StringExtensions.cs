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
    }
}
