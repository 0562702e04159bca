/*
 * Declares the asynchronous production of a policy's results table as an Excel export response,
 * built from a policy id and a display-rules flag.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Core.Workflows.Spreadsheets.Commands;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IObtenirExcelTableauResultat
    {
        Task<ExportToExcelCommandResponse> ObtenirTableauResultat(ObtenirExcelTableauResultatRequete requete);
    }
}
