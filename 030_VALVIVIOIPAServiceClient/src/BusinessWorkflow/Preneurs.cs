using IBCPreneurs = VALVIVIO.IPA.Service.Client.Interface.BusinessComponent.IPreneurs;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Client.BusinessWorkflow
{
    public class Preneurs : IPreneurs
    {
        private readonly IBCPreneurs bcPreneur;
        /// <summary>
        /// Receives the business component that does the actual lookup.
        /// </summary>
        public Preneurs(IBCPreneurs bcPreneur)
        {
            this.bcPreneur = bcPreneur;
        }

        /// <summary>
        /// Obtenir les information sur les preneurs
        /// </summary>
        /// <param name="requete">Requête contenant les informations pour obtenir les Preneurs</param>
        /// <returns>les informations des preneurs</returns>
        public async Task<ReponseService<IObtenirPreneursReponse>> ObtenirPreneurs(IObtenirPreneursRequete requete)
        {
            return await bcPreneur.ObtenirPreneurs(requete);
        }
    }
}
