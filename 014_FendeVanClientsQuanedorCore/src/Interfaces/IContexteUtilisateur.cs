using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Interfaces
{
    /// <summary>
    /// Interface pour obtenir les infos de l'utilisateur
    /// </summary>
    public interface IContexteUtilisateur
    {
        /// <summary>
        /// This returns the profile of the current user, as opposed to the role string from the
        /// next method.
        /// </summary>
        IPAProfilUtilisateur ObtenirProfilUtilisateur();
        string ObtenirRole();
    }
}
