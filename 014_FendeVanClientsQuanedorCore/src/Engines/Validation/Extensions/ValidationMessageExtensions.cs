/*
 * Decides whether a set of validation messages passes. Information passes and special-rating
 * errors fail. Ordinary errors pass only in a special rating when they are not calculation errors,
 * and any other type throws.
 */
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Types.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Extensions
{
    public static class ValidationMessageExtensions
    {
        private static bool EstValide(ValidationMessage source, bool estCotationSpeciale)
        {
            if (source.Type == ValidationMessageType.Information)
            {
                return true;
            }
            else if (source.Type == ValidationMessageTypes.ErreurCotationSpeciale)
            {
                return false;
            }

            if (source.Type == ValidationMessageTypes.Error)
            {
                // Example: an Error with EstCalcul false passes when estCotationSpeciale is true,
                // but one with EstCalcul true fails either way.
                return estCotationSpeciale && !source.EstCalcul;
            }
            else
            {
                throw new Exception($"Le type {source.Type} est inconnu.");
            }
        }

        public static bool EstValide(this IEnumerable<ValidationMessage> source, bool estCotationSpeciale)
        {
            // An empty sequence is valid. All stops at the first failing message, so an unknown
            // type after it is never checked and does not throw.
            return source.All(x => EstValide(x, estCotationSpeciale));
        }
    }
}
