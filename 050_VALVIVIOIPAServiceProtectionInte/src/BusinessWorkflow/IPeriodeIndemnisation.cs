/*
 * Changes the indemnity period of a given IPACoverageEx, passed as a free-form string, and reports
 * a ReponseService status.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IPeriodeIndemnisation
    {
        Task<ReponseService> Modifier(IPACoverageEx protection, string periodeIndemnisation);
    }
}
