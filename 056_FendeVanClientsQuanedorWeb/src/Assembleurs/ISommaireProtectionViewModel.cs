using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// L'interface pour assembler un viewModel pour le sommaire des protections
    /// </summary>
    public interface ISommaireProtectionViewModel
    {
        /// <summary>
        /// Summary rows are built for one platform and one payment mode. periodeProlongation is
        /// used only when assembling options.
        /// </summary>
        Models.SommaireProtectionViewModel AssemblerOption(CoverageOptionSummaryInformation covOptionsInfo, bool estCpp, Types.UIEnums.PlateFormeProduit plateforme, PaymentMode paymentMode, string periodeProlongation = null);
        Models.SommaireProtectionViewModel AssemblerGarantie(CoverageSummaryInformation covOptionsInfo, Types.UIEnums.PlateFormeProduit plateforme, PaymentMode paymentMode);
        /// <summary>
        /// Builds the summary directly from the case summary reply.
        /// </summary>
        SommaireTradViewModel AssemblerSommaireTrad(CaseSummaryQueryResponse reponseService);
        /// <summary>
        /// Assemblers the sommaire vie universelle.
        /// </summary>
        /// <param name="reponseService">La reponse du service.</param>
        /// <param name="periodicitePrime">La périodicité de la prime.</param>
        /// <returns>Le sommaire du produit vie universelle</returns>
        SommaireVieUniverselleViewModel AssemblerSommaireVieUniverselle(CaseSummaryQueryResponse reponseService, Types.UIEnums.PeriodicitePrime periodicitePrime);

    }
}
