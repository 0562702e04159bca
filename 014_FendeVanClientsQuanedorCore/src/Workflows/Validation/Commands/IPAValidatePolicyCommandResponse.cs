using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands
{    
    /// <summary>
    /// Contient les résultats de validation d'une demande
    /// </summary>
    public class IPAValidatePolicyCommandResponse : IPACommandResponseWithValidation
    {
        /// <summary>
        /// Identifiant de la police aux fins de rapprochement (entrée)
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Indique que la demande est valide
        /// </summary>
        public bool IsValid { get; set; }
    }
}
