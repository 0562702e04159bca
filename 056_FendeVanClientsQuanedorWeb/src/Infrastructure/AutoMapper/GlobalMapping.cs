namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    using System;
    using System.Collections.Generic;
    using global::AutoMapper;
    using FendeVan.Core.Models;
    using FendeVan.Clients.Quanedor.Core.Types.Enums;
    using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
    using PeriodicitePrime = FendeVan.Clients.Quanedor.Web.Types.UIEnums.PeriodicitePrime;
    using Langue = FendeVan.Clients.Quanedor.Web.Types.UIEnums.Langue;
    using FendeVan.Core.Models.Constants;
    using System.Globalization;    // Informations sur les cultures.

    using System.Configuration; // Informations sur l'environnement de configuration.

    using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;

    using FendeVan.Clients.Quanedor.Web.Models;

    public static class GlobalMapping
    {

        /// <summary>
        /// Convert Gender
        /// </summary>
        /// <param name="genderCoreValue"></param>
        /// <returns></returns>
        public static FendeVan.Clients.Quanedor.Web.Types.UIEnums.Sexe ConvertirGenre(string genderCoreValue)
        {
            // Throws when genderCoreValue is null; this overload has no null guard, unlike
            // ConvertirGenreNullable.
            switch (genderCoreValue.ToUpper())
            {
                case "F":
                    {
                        return FendeVan.Clients.Quanedor.Web.Types.UIEnums.Sexe.F;
                    }
                case "M":
                // Any value other than "F", in any case, including empty, becomes M, so an unknown
                // code is shown as male rather than rejected.
                default:
                    {
                        return FendeVan.Clients.Quanedor.Web.Types.UIEnums.Sexe.M;
                    }
            }
        }

        /// <summary>
        /// Convert Gender NULLABLE
        /// </summary>
        /// <param name="genderCoreValue"></param>
        /// <returns></returns>
        public static FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg? ConvertirGenreNullable(this string genderCoreValue)
        {
            FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg? retVal = null;

            if (!string.IsNullOrWhiteSpace(genderCoreValue))
            {
                // Matching is explicit on both cases instead of ToUpper, so "f"/"F" and "m"/"M"
                // are the only accepted codes; anything else leaves the result null.
                switch (genderCoreValue)
                {
                    case "f":
                    case "F":
                        {
                            retVal = FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg.F;
                        }
                        break;
                    case "m":
                    // Male maps to SexeAbrg.H, not M, because the abbreviated enum uses its own
                    // letter for male.
                    case "M":
                    {
                        retVal = FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg.H;
                    }
                    break;
                    default:
                    break;
                }

            }

            return retVal;
        }

        /// <summary>
        /// Convert Gender NULLABLE
        /// </summary>
        /// <param name="genderCoreValue"></param>
        /// <returns></returns>
        public static FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg? ConvertirGenreNullable(this FendeVan.Clients.Quanedor.Core.Types.Enums.Gender? genderCoreValue)
        {
            FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg? retVal = null;

                // A null Gender or any member other than M and F falls through with no case and
                // returns null.
                switch (genderCoreValue)
                {
                    case FendeVan.Clients.Quanedor.Core.Types.Enums.Gender.M:
                        {
                            retVal = FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg.H;
                        }
                        break;
                    case FendeVan.Clients.Quanedor.Core.Types.Enums.Gender.F:
                        {
                            retVal = FendeVan.Clients.Quanedor.Web.Types.UIEnums.SexeAbrg.F;
                        }
                        break;
                }

            return retVal;
        }


        public static int ConvertirTobaccoUse(bool? TobaccoUseValue)
        {
            // Null means unknown and yields 1, the same value as false; true yields 2 (true
            // converts to 1, plus 1).
            int smoker = 1;
            if ((TobaccoUseValue != null))
                smoker =System.Convert.ToInt32(TobaccoUseValue.Value) + 1;

            return smoker;
        }

        public static FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg ConvertirStatut(bool? estFumeur)
        {
            // A null input returns P rather than null, so an unknown status is shown as P.
            var retVal = FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg.P;

            if (estFumeur != null)
            {
                // Relies on StatutFumeurAbrg having underlying values 1 and 2 for non-smoker and
                // smoker; the cast does not check that those members exist.
                retVal = (FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg)(estFumeur.Value ? 2 : 1);
            }

            return retVal;
        }

        internal static FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg? StatutEquivalent(this bool? statutEquivalent)
        {
            FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg? retVal = null;
            // Null stays null; true maps to R and false to P, and the overload below reverses this
            // mapping.
            if (statutEquivalent != null)
            {
                if (statutEquivalent.Value == true)
                {
                    retVal = (FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg?)(FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg.R);
                }
                else
                {
                    retVal = (FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg?)(FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg.P);
                }
            }
            return retVal;
        }

        internal static bool? StatutEquivalent(this FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg? statutEquivalent)
        {
            bool? retVal = null;
            if (statutEquivalent != null)
            {
                // Only R and P convert back; any other StatutFumeurAbrg value returns null, so a
                // round trip through the bool overload keeps only R and P.
                switch (statutEquivalent)
                {
                    case FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg.R:
                        {
                            retVal = true;
                        }
                        break;

                    case FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg.P:
                        {
                            retVal = false;
                        }
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Convert Statut Fumeur
        /// </summary>
        /// <param name="statutValue"></param>
        /// <returns></returns>
        public static bool ConvertirStatutFumeur(FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeur statutValue)
        {
            // Every status other than Fumeur, including any added later, converts to false.
            if (statutValue == FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeur.Fumeur)
                return true;
            else
                return false;
        }

        public static string ConvertirGender(FendeVan.Clients.Quanedor.Web.Types.UIEnums.Sexe genrer)
        {
            string retVal = string.Empty;

            switch (genrer)
            {
                case FendeVan.Clients.Quanedor.Web.Types.UIEnums.Sexe.M:
                    {
                        retVal = "M";
                    }
                    break;
                case FendeVan.Clients.Quanedor.Web.Types.UIEnums.Sexe.F:
                    {
                        retVal = "F";
                    }
                    break;
                // An unmatched Sexe value returns an empty string, not null.
                default:
                    {
                    }
                    break;
            }

            return retVal;
        }

        public static ClientsViewModel ConvertirInsureds(ICollection<Insured> insureds)
        {
            ClientsViewModel retVal = new ClientsViewModel();
            // Throws if insureds is null; null elements are skipped, so the result can hold fewer
            // clients than the input.
            foreach (var something in insureds)
            {
                if (something != null)
                {
                    // Requires an Insured to ClientViewModel map to be registered before this
                    // runs.
                    retVal.Clients.Add(Mapper.Map<Insured, ClientViewModel>(something));
                }
            }

            return retVal;
        }

        public static string GetEnumLabel<T>(int value) where T : struct, IConvertible
        {
            // The generic constraint cannot require an enum, so this runtime check rejects other
            // struct types.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }


            Type type = typeof(T);
            // Returns null when value is not a defined member, giving a key such as "TypeName_"
            // that has no enum name after the underscore.
            string enumName = Enum.GetName(type, value);

            // Label keys take the form "<enum type name>_<member name>", for example
            // "PeriodicitePrime_Annuelle".
            return ResourceHelper.GetLabel(type.Name + "_" + enumName);
        }

        public static List<ClientViewModel> ConvertirCollection(ICollection<Insured> insured)
        {
            // Returns an empty list and ignores its argument.
            List<ClientViewModel> clients = new List<ClientViewModel>();
            return clients;
        }

        public static ICollection<Insured> ConvertirCollection(List<ClientViewModel> insured)
        {
            // Returns an empty collection and ignores its argument.
            ICollection<Insured> modele = new List<Insured>();
            return modele;
        }






        public static List<ClientViewModel> ConvertirCollection(List<Insured> insured)
        {
            // Returns an empty list and ignores its argument.
            List<ClientViewModel> clients = new List<ClientViewModel>();
            return clients;
        }

        public static PeriodicitePrime ConvertirPeriodicitePrime(PaymentMode modePaiement)
        {
            switch (modePaiement)
            {
                case PaymentMode.Annual:
                    return PeriodicitePrime.Annuelle;
                case PaymentMode.Monthly:
                // Monthly and every other payment mode map to Mensuelle.
                default:
                    return PeriodicitePrime.Mensuelle;
            }
        }


        public static Langue? ConvertirUILanguage(Language? language)
        {
            // With no stored language, the current culture decides the display language.
            if (!language.HasValue)
            {
                return LocalizationHelper.GetLanguageFromCulture();
            }
            else if (language.Value == Language.English)
            {
                return Langue.Anglais;
            }
            else if (language.Value == Language.French)
            {
                return Langue.Francais;
            }
            else
            {
                // A language other than English or French returns null even though the current
                // culture could have supplied one.
                return null;
            }
        }
    }
}
