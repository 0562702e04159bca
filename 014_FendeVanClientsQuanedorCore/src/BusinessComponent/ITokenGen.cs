using System.Security.Claims;

namespace FendeVan.Clients.Quanedor.Core.BusinessComponent
{
    /// <summary>
    /// Exchanges the signed-in user's federated token for a service access token.
    /// </summary>
    public interface ITokenGen
    {
        /// <summary>
        /// Obtenir un token authentifiant le user pour faire des requêtes à des ressources sécurisées.
        /// </summary>
        string ObtenirJeton(ClaimsPrincipal user, string uri);
    }
}
