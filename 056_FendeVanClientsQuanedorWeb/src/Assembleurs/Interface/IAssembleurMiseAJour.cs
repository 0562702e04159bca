using FendeVan.Core.Workflows.UpdateService.Commands;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// assembleur pour les mises a jour 
    /// </summary>
    public interface IAssembleurMiseAJour
    {
        /// <summary>
        /// Assemblers the publish update command.
        /// </summary>
        /// <param name="model">Les élément de mise a jour</param>
        /// <returns></returns>
        PublishUpdateCommand AssemblerPublishUpdateCommande(MiseAJourViewModel model);
    }
}
