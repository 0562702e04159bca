using System.Globalization;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow
{
    /// <summary>
    /// Crée le fichier ZIP DSign_P de la proposition.
    /// </summary>
    public interface ICreerFichierZIP
    {
        Task<ReponseService<ICreerZipReponse>> CreerZIP_DSIGN_P(int policyId, CultureInfo currentCulture);
    }
}
