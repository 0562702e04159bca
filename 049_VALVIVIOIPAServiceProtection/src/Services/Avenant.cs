/*
 * Exposes amendment (avenant) operations as a service by passing each request straight to a lower
 * layer and returning its response unchanged. Creation, modification and deletion go to the
 * business workflow, while reading the list of amendments goes to the business component. No
 * method checks the request or changes the result, so every validation and error outcome comes
 * from the delegates.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Protection.Services
{
    public class Avenant : Interface.Services.IAvenant
    {
        private readonly Interface.BusinessComponent.IAvenant _avenantBC;
        private readonly Interface.BusinessWorkflow.IAvenant _avenantBW;

        /// <summary>
        /// Neither dependency is null-checked, so a missing one only fails with a
        /// NullReferenceException when a method first uses it.
        /// </summary>
        public Avenant(Interface.BusinessComponent.IAvenant avenantBC, Interface.BusinessWorkflow.IAvenant avenantBW)
        {
            _avenantBC = avenantBC;
            _avenantBW = avenantBW;
        }

        public async Task<ReponseService<CreerAvenantReponse>> CreerAvenant(CreerAvenantRequete requete)
        {
            return await _avenantBW.CreerAvenant(requete);
        }

        public async Task<ReponseService<ObtenirAvenantsReponse>> ObtenirAvenants(ObtenirAvenantsRequete requete)
        {
            // This is the only read operation here, and it skips the workflow layer.
            return await _avenantBC.ObtenirAvenants(requete);
        }

        public async Task<ReponseService> ModifierAvenant(ModifierAvenantRequete requete)
        {
            return await _avenantBW.ModifierAvenant(requete);
        }

        public async Task<ReponseService> SupprimerAvenant(SupprimerAvenantRequete requete)
        {
            return await _avenantBW.SupprimerAvenant(requete);
        }
    }
}
