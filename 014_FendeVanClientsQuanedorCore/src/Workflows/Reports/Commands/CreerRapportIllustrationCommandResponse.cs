using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    /// <summary>
    /// Classe de la réponse utilisée lors de l'utilisation de la commande servant à générer le rapport d'illustration.
    /// </summary>
    public class CreerRapportIllustrationCommandResponse : CommandResponse
    {
        /// <summary>
        /// Le fichier PDF à rendre dispnible pour téléchargement.
        /// </summary>
        public byte[] FichierPDF { get; set; }
    }
}
