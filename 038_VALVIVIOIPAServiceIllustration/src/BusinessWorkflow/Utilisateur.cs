/*
 * Workflow wrapper that passes user searches to the business-component IUtilisateur and returns
 * its ReponseService result unchanged. It keeps no state other than that injected component.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
    public class Utilisateur : Interface.BusinessWorkflow.IUtilisateur
    {
        /// <summary>
        /// Business component that does the search; it is the only dependency.
        /// </summary>
        private readonly Interface.BusinessComponent.IUtilisateur utilisateur;

        public Utilisateur(Interface.BusinessComponent.IUtilisateur utilisateur)
        {
            this.utilisateur = utilisateur;
        }

        /// <summary>
        /// The request goes through without validation, so any checks on MaxResultats or names
        /// happen in the component.
        /// </summary>
        public async Task<ReponseService<IEnumerable<Interface.BusinessEntity.IUtilisateur>>> RechercherUtilisateurs(IRechercheUtilisateursRequete requete)
        {
            return await utilisateur.RechercherUtilisateurs(requete);
        }
    }
}
