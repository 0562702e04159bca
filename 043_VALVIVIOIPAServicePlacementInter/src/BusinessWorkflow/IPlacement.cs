/*
 * Declares the workflow-layer IPlacement. It is a separate interface from the component-layer one
 * but uses the same request and response types and the same return shapes. Its reads return
 * ReponseService directly, while InitialiserFondPlacement, SupprimerFondPlacement,
 * MettreAJourFondPlacement and AjouterFondPlacement return Task-wrapped results.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow
{
    public interface IPlacement
    {
        /// <summary>
        /// Named ObtenirFondPlacement here, whereas the component-layer interface calls this
        /// operation ObtenirFondsPlacement.
        /// </summary>
        ReponseService<ObtenirFondsPlacementReponse> ObtenirFondPlacement(ObtenirFondsPlacementRequete requete);

        Task<ReponseService<InitialiserFondPlacementReponse>> InitialiserFondPlacement(InitialiserFondPlacementRequete requete);

        Task<ReponseService<SupprimerFondPlacementReponse>> SupprimerFondPlacement(SupprimerFondPlacementRequete requete);

        Task<ReponseService<MettreAJourFondPlacementReponse>> MettreAJourFondPlacement(MettreAJourFondPlacementRequete requete);

        ReponseService<ObtenirFondDisponibleReponse> ObtenirFondsDisponibles(ObtenirFondDisponibleRequete requete);

        Task<ReponseService<AjouterFondPlacementReponse>> AjouterFondPlacement(AjouterFondPlacementRequete requete);

        ReponseService<List<ObtenirFondLiePortefeuilleReponse>> ObtenirFondsLiePortefeuille(ObtenirFondLiePortefeuilleRequete requete);
    }
}
