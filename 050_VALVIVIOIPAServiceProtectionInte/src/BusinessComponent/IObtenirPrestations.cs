/*
 * Contract for asynchronously obtaining benefits as Protection entities for a request, through a
 * caller-supplied database context.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    public interface IObtenirPrestations
    {
        /// <summary>
        /// The result is wrapped in ReponseService, unlike the options lookup.
        /// </summary>
        Task<ReponseService<IEnumerable<BusinessEntity.Protection>>> Obtenir(ObtenirPrestationsRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}
