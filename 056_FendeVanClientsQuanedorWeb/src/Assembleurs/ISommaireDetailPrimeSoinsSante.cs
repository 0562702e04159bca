using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// L'interface pour assembler un viewModel pour le détail des primes pour les protections de soins de santé.
    /// </summary>
    public interface ISommaireDetailPrimeSoinsSante
    {
        /// <summary>
        /// Assemble le viewModel qui contiendra les détails de primes pour l'interface web
        /// sur les garanties des assurés pour les protections de soins de santé.
        /// </summary>
        /// <param name="coverages">Liste des données <see cref="CoverageSummaryInformation" /></param>
        /// <param name="coveragesOptions">Liste des données <see cref="CoverageOptionSummaryInformation" /></param>
        /// <param name="paymentMode">Le mode de paiement de la police</param>
        /// <param name="primesParIdAvenants">Les primes par id d'avenants</param>
        /// <param name="detailCaseSummaryQuery">La réponse de la requête des cas pour avoir les infos sur la police</param>
        /// <returns>Retourne la liste des viewModel à afficher sur l'interface web</returns>
        List<SommaireBlocViewModel> Assembler(IEnumerable<CoverageSummaryInformation> coverages, IEnumerable<CoverageOptionSummaryInformation> coveragesOptions, PaymentMode paymentMode, Dictionary<int, MontantPrime> primesParIdAvenants, CaseSummaryQueryResponse detailCaseSummaryQuery);
    }
}
