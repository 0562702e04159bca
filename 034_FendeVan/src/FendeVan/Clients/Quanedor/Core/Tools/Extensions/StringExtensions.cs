using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace FendeVan.Clients.Quanedor.Core.Tools.Extensions
{
    /// <summary>
    /// Classe des extensions de strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Retire les caractères spéciaux d'une string.
        /// </summary>
        /// <param name="text">La string cible.</param>
        /// <returns>Retourne la string sans caractères spéciaux.</returns>
        public static string RetirerCaracteresSpeciaux(this string text)
        {
            // Null, empty or whitespace-only input returns string.Empty, never null. Accents are
            // removed before the regex so "é" is kept as "E" instead of being dropped. Example:
            // "Côté-Nord 2" gives "COTENORD2". ToUpper uses the current culture.
            if (!string.IsNullOrWhiteSpace(text))
                return Regex.Replace(text.RetirerAccents(), @"[^0-9a-zA-Z]+", "").ToUpper();
            else
                return string.Empty;
        }

        /// <summary>
        /// Retirer les accents.
        /// </summary>
        /// <param name="text">La string cible.</param>
        /// <returns>Retourne la string sans accents.</returns>
        private static string RetirerAccents(this string text)
        {
            // FormD splits each accented letter into a base letter and combining marks. Dropping
            // the NonSpacingMark characters keeps only the base letter, and FormC then recomposes
            // what is left. Letters that have no decomposition are kept here and are left for the
            // caller's regex to remove.
            return new string(
                text.Normalize(NormalizationForm.FormD)
                .Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
                .ToArray()
            ).Normalize(NormalizationForm.FormC);
        }
    }
}
