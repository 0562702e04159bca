/*
 * Translates entity-type enum values into IPAEntityType values and builds display names from name
 * parts. Each overload of GetnIllustrationEntityTypeFromEntityType is a stateless switch over one
 * source enum, and GetFullName is a string extension, so nothing is shared between calls and they
 * can be used in any order. A source value without a case raises an Exception instead of returning
 * a fallback.
 */
#region Usings

using System;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Infrastructure.Types.Enums;

#endregion

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping
{
    public static class GlobalMapping
    {
        /// <summary>
        /// Maps the unqualified EntityType with one case per value. Illustration becomes Projet and
        /// Representant becomes Rep, while the other ten keep the same member name. Any value
        /// outside these twelve reaches the default branch and throws.
        /// </summary>
        public static IPAEntityType GetnIllustrationEntityTypeFromEntityType(EntityType source)
        {
            switch (source)
            {
                case EntityType.Illustration:
                    return IPAEntityType.Projet;
                case EntityType.RAPI:
                    return IPAEntityType.RAPI;
                case EntityType.Client:
                    return IPAEntityType.Client;
                case EntityType.Representant:
                    return IPAEntityType.Rep ;
                case EntityType.Conceptrice:
                    return IPAEntityType.Conceptrice;
                case EntityType.GestionnaireCompte:
                    return IPAEntityType.GestionnaireCompte;
                case EntityType.DirecteurServices:
                    return IPAEntityType.DirecteurServices;
                case EntityType.AS:
                    return IPAEntityType.AS;
                case EntityType.Superviseur:
                    return IPAEntityType.Superviseur;
                case EntityType.Courtier:
                    return IPAEntityType.Courtier;
                case EntityType.WholesalerRCD:
                    return IPAEntityType.WholesalerRCD;
                case EntityType.WholesalerRCAPD:
                    return IPAEntityType.WholesalerRCAPD;
                // Because of this throw, a value added to the source enum fails at run time until
                // a case is written for it.
                default:
                    throw new Exception("Unmapped entity type");
            }

        }

        /// <summary>
        /// Overload for the EntityType qualified by Core.Infrastructure.Types.Enums. It covers the
        /// same twelve values as the overload above, plus SVPPlacement, DirigeantDistributeur,
        /// DirecteurPlacementContrat and WholesalerRA, so callers holding this enum can also map
        /// those four.
        /// </summary>
        public static IPAEntityType GetnIllustrationEntityTypeFromEntityType(Core.Infrastructure.Types.Enums.EntityType source)
        {
            switch (source)
            {
                case Core.Infrastructure.Types.Enums.EntityType.Illustration:
                    return IPAEntityType.Projet;
                case Core.Infrastructure.Types.Enums.EntityType.RAPI:
                    return IPAEntityType.RAPI;
                case Core.Infrastructure.Types.Enums.EntityType.Client:
                    return IPAEntityType.Client;
                case Core.Infrastructure.Types.Enums.EntityType.Representant:
                    return IPAEntityType.Rep;
                case Core.Infrastructure.Types.Enums.EntityType.Conceptrice:
                    return IPAEntityType.Conceptrice;
                case Core.Infrastructure.Types.Enums.EntityType.GestionnaireCompte:
                    return IPAEntityType.GestionnaireCompte;
                case Core.Infrastructure.Types.Enums.EntityType.DirecteurServices:
                    return IPAEntityType.DirecteurServices;
                case Core.Infrastructure.Types.Enums.EntityType.AS:
                    return IPAEntityType.AS;
                case Core.Infrastructure.Types.Enums.EntityType.Superviseur:
                    return IPAEntityType.Superviseur;
                case Core.Infrastructure.Types.Enums.EntityType.Courtier:
                    return IPAEntityType.Courtier;
                case Core.Infrastructure.Types.Enums.EntityType.WholesalerRCD:
                    return IPAEntityType.WholesalerRCD;
                case Core.Infrastructure.Types.Enums.EntityType.WholesalerRCAPD:
                    return IPAEntityType.WholesalerRCAPD;
                case Core.Infrastructure.Types.Enums.EntityType.SVPPlacement:
                    return IPAEntityType.SVPPlacement;
                case Core.Infrastructure.Types.Enums.EntityType.DirigeantDistributeur:
                    return IPAEntityType.DirigeantDistributeur;
                case Core.Infrastructure.Types.Enums.EntityType.DirecteurPlacementContrat:
                    return IPAEntityType.DirecteurPlacementContrat;
                case Core.Infrastructure.Types.Enums.EntityType.WholesalerRA:
                    return IPAEntityType.WholesalerRA;
                default:
                    throw new Exception("Unmapped entity type");
            }
        }

        /// <summary>
        /// Extension on the first name. A null first or last name becomes empty, and Trim removes
        /// the outer gap left when one is missing. Example: ("X", "Y", "Z") gives "X Z. Y", ("X",
        /// "Y", null) gives "X Y", and (null, "Y", "") gives "Y".
        /// </summary>
        public static string GetFullName(this string firstName, string lastName, string initiale)
        {
            // Only a null or empty initiale takes the two-part form. A whitespace initiale still
            // gets the period, so ("X", "Y", " ") gives "X  . Y".
            if (string.IsNullOrEmpty(initiale))
                return $"{firstName ?? string.Empty} {lastName ?? string.Empty}".Trim();

            return $"{firstName ?? string.Empty} {initiale}. {lastName ?? string.Empty}".Trim();
        }
    }
}
