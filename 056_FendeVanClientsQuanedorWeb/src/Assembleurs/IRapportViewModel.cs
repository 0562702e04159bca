/*
 * Declares the mapping of a report into a RapportViewModel, given a numeric platform and a product
 * code.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Assembleur pour RapportViewModel
    /// </summary>
    public interface IRapportViewModel
    {
        Models.RapportViewModel AssemblerRapport(IRapport rapport, int plateforme, string codeProduit);

        /// <summary>
        /// A separate mapping that turns one report option into a ReportOptionInformation.
        /// </summary>
        ReportOptionInformation AssemblerReportOptionInformation(ReportReportOption option);
    }
}
