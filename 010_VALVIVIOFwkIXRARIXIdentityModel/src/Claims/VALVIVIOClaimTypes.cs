/*
 * Holds the claim type names as constants, each built from one namespace prefix and a short
 * suffix.
 */
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims
{
    /// <summary>
    /// Claim type URIs that the token service issues for a VALVIVIO user.
    /// </summary>
    public static class VALVIVIOClaimTypes
    {
        /// <summary>
        /// Every type below is this prefix plus its suffix; Role, for example, is the prefix
        /// followed by "role". Because these are const, their values are copied into callers at
        /// compile time, so changing the prefix requires those callers to be rebuilt.
        /// </summary>
        private const string Espace = "http://schemas.valvivio.ca/ixrarix/2010/01/identity/claims/";

        public const string AdresseElectronique = Espace + "adresseElectronique";
        public const string Branding = Espace + "branding";
        public const string DomaineOrigine = Espace + "domaineOrigine";
        public const string FonctionnalitesPermises = Espace + "fonctionnalitesPermises";
        public const string InformationSupplementaire = Espace + "informationSupplementaire";
        public const string NomDomaineAccesWeb = Espace + "nomDomaineAccesWeb";
        public const string NomFamilleUsager = Espace + "nomFamilleUsager";
        public const string PreferredLanguage = Espace + "preferredLanguage";
        public const string PrenomUsager = Espace + "prenomUsager";
        public const string ReseauDistribution = Espace + "reseauDistribution";
        public const string Role = Espace + "role";
    }
}
