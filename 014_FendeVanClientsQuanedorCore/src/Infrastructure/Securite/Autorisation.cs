using System.Linq;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Securite
{
    /// <summary>
    /// Vérifie les fonctionnalités (DSIGN_...) du profil de l'utilisateur courant, celui que le
    /// contexte utilisateur lié au noyau fournit.
    /// </summary>
    public static class Autorisation
    {
        /// <summary>
        /// Indique si l'utilisateur courant possède la fonctionnalité donnée; un profil sans
        /// fonctionnalités n'a accès à rien.
        /// </summary>
        /// <param name="fonctionnalite">Code de la fonctionnalité</param>
        /// <returns>True si le profil contient la fonctionnalité</returns>
        public static bool AAcces(string fonctionnalite)
        {
            var profil = FendeVanStaticKernel.GetInstance<IContexteUtilisateur>().ObtenirProfilUtilisateur();
            return profil?.Fonctionnalites != null && profil.Fonctionnalites.Contains(fonctionnalite);
        }

        /// <summary>
        /// Indique si l'utilisateur courant appartient à l'un des réseaux donnés (le code réseau de
        /// son profil); un profil sans code réseau n'appartient à aucun.
        /// </summary>
        /// <param name="reseaux">Codes des réseaux</param>
        /// <returns>True si le code réseau du profil est l'un d'eux</returns>
        public static bool AppartientAuReseaux(params string[] reseaux)
        {
            var profil = FendeVanStaticKernel.GetInstance<IContexteUtilisateur>().ObtenirProfilUtilisateur();
            return profil?.CodeReseau != null && reseaux.Contains(profil.CodeReseau);
        }

        /// <summary>
        /// Indique si l'utilisateur courant est entré par l'accès invité.
        /// </summary>
        public static bool EstInvite => FendeVanStaticKernel.GetInstance<IContexteUtilisateur>().ObtenirProfilUtilisateur().EstInvite;
    }
}
