using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// Interface de la classe ConceptsViewModelAssembleur.
    /// </summary>
    public interface IConceptsViewModel
    {
        /// <summary>
        /// Assembleur de ConceptsViewModel
        /// </summary>
        /// <param name="policyId">The policy identifier.</param>
        /// <param name="donnees">Les donnees.</param>
        /// <param name="donneesObtenirTract">The donnees obtenir tract.</param>
        /// <param name="fichierComparaisonExiste"></param>
        /// <param name="listeClients">The liste clients.</param>
        /// <param name="IPAConfiguration">La configurationspécifique au produit utilisé pour la police</param>
        /// <returns>
        /// Retourne le ConceptViewModel.
        /// </returns>
        ConceptViewModel AssemblerConcepts(int policyId, IEnumerable<IRegroupementProduitsTypeProtection> donnees, IObtenirConceptEtTractReponse donneesObtenirTract, bool fichierComparaisonExiste, IList<IInfoClient> listeClients, IPAPolicyProductConfiguration IPAConfiguration);
    }
}
