using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands
{
    /// <summary>
    /// Résultat de l'actualisation des primes. CodeRetour vaut 0 quand les primes ont pu être
    /// calculées, 1 quand l'illustration est invalide (validation pré-calcul ou calcul en erreur).
    /// </summary>
    public class IPAActualiserPrimesCommandResponse : IPACommandResponseWithValidation
    {
        public int CodeRetour { get; set; }
    }
}
