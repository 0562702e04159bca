/*
 * Defines the component-layer contract for reading and changing the placements tied to an
 * IdPolice, and for listing funds. Each operation takes one request object and returns its
 * response inside ReponseService. Reads are synchronous, while InitialiserFondPlacement,
 * SupprimerFondPlacement, MettreAJourFondPlacement and AjouterFondPlacement return a Task to
 * await.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using FendeVan.Clients.Quanedor.Core.Types.Services;

using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessComponent
{
    public interface IPlacement
    {
        ReponseService<ObtenirFondsPlacementReponse> ObtenirFondsPlacement(ObtenirFondsPlacementRequete requete);

        Task<ReponseService<InitialiserFondPlacementReponse>> InitialiserFondPlacement(InitialiserFondPlacementRequete requete);

        Task<ReponseService<SupprimerFondPlacementReponse>> SupprimerFondPlacement(SupprimerFondPlacementRequete requete);

        Task<ReponseService<MettreAJourFondPlacementReponse>> MettreAJourFondPlacement(MettreAJourFondPlacementRequete requete);

        ReponseService<ObtenirFondDisponibleReponse> ObtenirFondsDisponibles(ObtenirFondDisponibleRequete requete);

        Task<ReponseService<AjouterFondPlacementReponse>> AjouterFondPlacement(AjouterFondPlacementRequete requete);

        /// <summary>
        /// Unlike the other operations, the payload here is a bare list: one
        /// ObtenirFondLiePortefeuilleReponse per fund, each with an IdFond and a Repartition.
        /// </summary>
        ReponseService<List<ObtenirFondLiePortefeuilleReponse>> ObtenirFondsLiePortefeuille(ObtenirFondLiePortefeuilleRequete requete);
    }
}
