using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Assembleurs.Interface
{
    /// <summary>
    /// Builds the request sent to the service that deletes a protection.
    /// </summary>
    public interface IAssembleurRequeteServiceProtection
    {
        /// <summary>
        /// Assemble la requête pour le service de supprimer protection
        /// </summary>
        /// <param name="protection">La protection à supprimer</param>
        /// <param name="reinitialiserDuree">indique si la durée doit être réintialisée</param>
        /// <param name="doitEffectuerNotification">indique si une notification à homelife doit être envoyée</param>
        /// <returns>La requête service pour la suppression d'une protection</returns>
        SupprimerProtectionRequete AssemblerSupprimerProtectionRequete(Coverage protection,bool reinitialiserDuree, bool doitEffectuerNotification = true);
    }
}
