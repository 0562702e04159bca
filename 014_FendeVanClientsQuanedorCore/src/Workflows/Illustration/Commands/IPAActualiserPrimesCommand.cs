using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands
{
    /// <summary>
    /// Demande d'actualiser les primes d'une police : validation, calcul au besoin, puis
    /// validation post-calcul.
    /// </summary>
    public class IPAActualiserPrimesCommand : IAsyncRequest<IPAActualiserPrimesCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        /// <summary>
        /// Si <c>True</c>, le calcul est refait même si les résultats sont à jour.
        /// </summary>
        public bool ForceRecalc { get; set; }
        /// <summary>
        /// Si <c>True</c>, seule la validation post-calcul est faite.
        /// </summary>
        public bool PostCalculSeulement { get; set; }
        /// <summary>
        /// Indique au calcul s'il doit produire les projections.
        /// </summary>
        public bool CalculProjection { get; set; }
        /// <summary>
        /// Si <c>True</c>, tous les résultats seront sauvegardés en base de donnée. Sinon, seul le sommaire sera sauvegardé.
        /// </summary>
        public bool ForceSauvegarde { get; set; }
    }
}
