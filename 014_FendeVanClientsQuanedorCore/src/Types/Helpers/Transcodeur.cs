/*
 * Maps between core enums and this client's own enums for policy product type, underwriting class,
 * age-calculation method and gender. The product-type and underwriting mappings throw
 * ArgumentException on unmapped values. The age-method and gender conversions return a sentinel or
 * null instead.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using System;
using CorePolicyProductType = FendeVan.Core.Models.Constants.PolicyProductType;
using Gender = FendeVan.Clients.Quanedor.Core.Types.Enums.Gender;

namespace FendeVan.Clients.Quanedor.Core.Types.Helpers
{
    public static class Transcodeur
    {
        /// <summary>
        /// Only Individual and Group map; any other core value throws.
        /// </summary>
        public static Enums.PolicyProductType Convertir(CorePolicyProductType type)
        {
            switch (type)
            {
                case CorePolicyProductType.Individual:
                    return Enums.PolicyProductType.Individual;
                case CorePolicyProductType.Group:
                    return Enums.PolicyProductType.Group;
                default:
                    throw new ArgumentException(string.Format("Conversion inconnue: {0}", type.ToString()));
            }
        }

        /// <summary>
        /// This mapping and the one below are inverses over the same three classes, so values
        /// round-trip between them.
        /// </summary>
        public static IPAUnderwritingClassType Convertir(UnderwritingClassType type)
        {
            switch (type)
            {
                case UnderwritingClassType.RegularIndividualSmoker:
                    return IPAUnderwritingClassType.FumeurReguliers;
                case UnderwritingClassType.RegularIndividualNonSmoker:
                    return IPAUnderwritingClassType.NonFumeurReguliers;
                case UnderwritingClassType.Group:
                    return IPAUnderwritingClassType.Groupe;
                default:
                    throw new ArgumentException(string.Format("Conversion inconnue: {0}", type.ToString()));
            }
        }

        public static UnderwritingClassType Convertir(IPAUnderwritingClassType type)
        {
            switch (type)
            {
                case IPAUnderwritingClassType.FumeurReguliers:
                    return UnderwritingClassType.RegularIndividualSmoker;
                case IPAUnderwritingClassType.NonFumeurReguliers:
                    return UnderwritingClassType.RegularIndividualNonSmoker;
                case IPAUnderwritingClassType.Groupe:
                    return UnderwritingClassType.Group;
                default:
                    throw new ArgumentException(string.Format("Conversion inconnue: {0}", type.ToString()));
            }
        }

        /// <summary>
        /// An unknown or null name gives int.MaxValue cast to the enum (Unknown), which a failed
        /// TryParse would otherwise overwrite with the default; callers get no exception.
        /// </summary>
        public static AgeCalculationMethod Convertir(string nomMethode)
        {
            // This Enum.TryParse overload is case-sensitive and also accepts numeric strings, so
            // "2" parses to value 2 even when no name matches, and an undefined number passes
            // through unchanged.
            AgeCalculationMethod methode = (AgeCalculationMethod)int.MaxValue;
            return Enum.TryParse(nomMethode, out methode) ? methode : (AgeCalculationMethod)int.MaxValue;
        }

        /// <summary>
        /// Accepts letter codes in either case and the numeric codes 1 and 2; null, empty or any
        /// other text yields null.
        /// </summary>
        public static Gender? ConvertirGenre(this string genderCoreValue)
        {
            Gender? genreIPA = null;

            switch (genderCoreValue)
            {
                case "f":
                case "F":
                case "2":
                    genreIPA = Gender.Female;
                    break;
                case "m":
                case "M":
                case "1":
                    genreIPA = Gender.Male;
                    break;
            }

            return genreIPA;
        }

        /// <summary>
        /// Numeric counterpart of the string version: 1 is Male and 2 is Female; null or any other
        /// number gives null.
        /// </summary>
        public static Gender? ConvertirGenre(this int? genderCoreValue)
        {
            Gender? genreIPA = null;

            switch (genderCoreValue)
            {
                case 2:
                    genreIPA = Gender.Female;
                    break;
                case 1:
                    genreIPA = Gender.Male;
                    break;
            }

            return genreIPA;
        }

        /// <summary>
        /// Always emits the upper-case letter, so a round trip normalises input: "f" or "2" becomes
        /// Female and then "F". Null gives null.
        /// </summary>
        public static string ConvertirGenre(this Gender? genre)
        {
            string genreId = null;

            switch (genre)
            {
                case Gender.Female:
                    genreId = "F";
                    break;
                case Gender.Male:
                    genreId = "M";
                    break;
            }

            return genreId;
        }

    }
}
