/*
 * Builds the current user's profile from the claims of the signed-in identity, reading each value
 * through a new claims provider. ObtenirProfilUtilisateur creates an empty profile and hands it to
 * AssignerInfosUtilisateur, which fills every field, while ObtenirRole reads only the role claim.
 * Each claim is read in its own try block, so a missing or failing claim gives a fallback value
 * instead of stopping the whole profile.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Clients.Quanedor.Web.Repositories.Services
{
    public class ContexteUtilisateur : IContexteUtilisateur
    {
        public IPAProfilUtilisateur ObtenirProfilUtilisateur()
        {
            var profil = new IPAProfilUtilisateur();
            AssignerInfosUtilisateur(profil);
            return profil;
        }

        public string ObtenirRole()
        {
            var claimsProvider = new VALVIVIOClaims();
            string roleUser = string.Empty;
           

            try
            {
                roleUser = claimsProvider.GetClaimValue(VALVIVIOClaimTypes.Role);
            }
            catch (Exception)
            {
                // A failing lookup gives an empty role instead of an exception, so callers must
                // treat an empty string as no role.
                roleUser = "";
            }
            return roleUser;
        }

        private void AssignerInfosUtilisateur(IPAProfilUtilisateur profil)
        {
            string nom = string.Empty;
            string prenom = string.Empty;
            string identificateur = string.Empty;
            string courriel = string.Empty;
            string codeReseau = string.Empty;
            string role = string.Empty;
            HashSet<string> fonctionnalites;

            var claimsProvider = new VALVIVIOClaims();

            // Each read is isolated: if one claim throws, the fields read before and after it
            // still get their values.
            try
            {
                nom = claimsProvider.GetClaimValue(VALVIVIOClaimTypes.NomFamilleUsager);
            }
            catch (Exception)
            {
                nom = "";
            }

            try
            {
                prenom = claimsProvider.GetClaimValue(VALVIVIOClaimTypes.PrenomUsager);
            }
            catch (Exception)
            {
                prenom = "";
            }

            try
            {
                identificateur = claimsProvider.CodeUsager;
            }
            catch (Exception)
            {
                identificateur = "";
            }

            try
            {
                codeReseau = claimsProvider.GetClaimValue(VALVIVIOClaimTypes.ReseauDistribution);
                // A blank or whitespace network code and a failing lookup both fall back to
                // network "1", so CodeReseau is never left empty here.
                if (string.IsNullOrWhiteSpace(codeReseau))
                {
                    codeReseau = "1";
                }
            }
            catch (Exception)
            {
                codeReseau = "1";
            }

            try
            {
                courriel = claimsProvider.GetClaimValue(VALVIVIOClaimTypes.AdresseElectronique);
            }
            catch (Exception)
            {
                courriel = "";
            }

            try
            {
                role = claimsProvider.GetClaimValue(VALVIVIOClaimTypes.Role);
            }
            catch (Exception)
            {
                role = "";
            }

            try
            {
                var adirectFonctions = claimsProvider.GetClaimValues(VALVIVIOClaimTypes.FonctionnalitesPermises);
                // Copying into a HashSet drops duplicate permission names; on failure the profile
                // still gets an empty set instead of none.
                fonctionnalites = new HashSet<string>(adirectFonctions);
            }
            catch (Exception)
            {
                fonctionnalites = new HashSet<string>();
            }

            profil.Nom = nom;
            profil.Prenom = prenom;
            profil.CodeUtilisateur = identificateur;
            profil.CodeReseau = codeReseau;
            profil.Courriel = courriel;
            profil.Fonctionnalites = fonctionnalites;
            // This read is not wrapped like the claims above; the guest flag is true when the
            // identity's authentication type equals "invite" ignoring case, so "Invite" or
            // "INVITE" also match.
            profil.EstInvite = Thread.CurrentPrincipal.Identity.AuthenticationType.Equals("invite", StringComparison.InvariantCultureIgnoreCase);
            profil.RoleJeton = role;
        }
    }
}
