/*
 * Contract for asynchronously obtaining options for a request through a database context supplied
 * by the caller.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    public interface IObtenirOption
    {
        /// <summary>
        /// Returns the response type directly, not wrapped in ReponseService.
        /// </summary>
        Task<ObtenirOptionsReponse> ObtenirOptions(ObtenirOptionsRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}
