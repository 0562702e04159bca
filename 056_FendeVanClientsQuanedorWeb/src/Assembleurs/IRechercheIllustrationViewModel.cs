using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Interface du RechercheIllustrationViewModel
    /// </summary>
    public interface IRechercheIllustrationViewModel
    {
        /// <summary>
        /// Assembler pour Recherche Illustration
        /// </summary>
        /// <param name="rechercheInfos">Les informations sur les recherches d'illustrations</param>
        /// <param name="idAgentCourant">Id de l'agent courant</param>
        /// <returns>Liste des illustrations</returns>
        IEnumerable<Models.RechercheIllustrationViewModel> AssemblerRechercheIllustration(IEnumerable<RechercherIllustrationsInfo> rechercheInfos, int idAgentCourant);

        /// <summary>
        /// Assembler pour Recherche Illustration
        /// </summary>
        /// <param name="rechercheInfos">Les informations sur les recherches d'illustrations</param>
        /// <returns>Liste des illustrations</returns>
        IEnumerable<Models.RechercheIllustrationViewModel> AssemblerRechercheIllustrationSA(IEnumerable<IObtenirPortfolioReponse> rechercheInfos);
    }
}
