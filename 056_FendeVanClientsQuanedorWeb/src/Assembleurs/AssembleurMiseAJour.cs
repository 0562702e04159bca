using System.IO;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Workflows.UpdateService.Commands;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Turns the update form (MiseAJour) into the command that publishes the update.
    /// </summary>
    public class AssembleurMiseAJour : IAssembleurMiseAJour
    {
        /// <summary>
        /// The form's fields are carried as they are; the uploaded file becomes the update's content.
        /// </summary>
        public PublishUpdateCommand AssemblerPublishUpdateCommande(MiseAJourViewModel model)
        {
            using (var contenu = new MemoryStream())
            {
                model.Content.InputStream.CopyTo(contenu);
                return new PublishUpdateCommand
                {
                    ApplicationTag = model.ApplicationTag,
                    Comment = model.Comment,
                    Creator = model.Creator,
                    ExternalContentUri = model.ExternalContentUri,
                    IsMandatory = model.IsMandatory,
                    Content = contenu.ToArray()
                };
            }
        }
    }
}
