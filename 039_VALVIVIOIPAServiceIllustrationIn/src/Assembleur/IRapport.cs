using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IRapport
    {
        /// <summary>
        /// Permet d'assembler le rapport avec les informations de l'entité EF.
        /// </summary>
        /// <param name="reportEntite">Le rapport dans l'entité EF.</param>
        /// <returns>Une instance de rapport.</returns>
        BusinessEntity.IRapport AssemblerRapport(Report reportEntite);

        /// <summary>
        /// Permet d'assembler les options du rapport avec les informations de l'entité EF.
        /// </summary>
        /// <param name="optionRapportEntite">L'option dans l'entité EF.</param>
        /// <returns>Une instance de option de rapport.</returns>
        BusinessEntity.IOptionRapport AssemblerOptionRapport(ReportReportOption optionRapportEntite);

        /// <summary>
        /// Wraps an already computed report name in a response.
        /// </summary>
        IObtenirNomRapportReponse AssemblerNomRapportReponse(string nomRapport);
    }
}
