using BCPlacement = VALVIVIO.IPA.Service.Placement.BusinessComponent.Placement;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Placement.BusinessWorkflow
{
    /// <summary>
    /// BusinessWorkflow of Placement.
    /// </summary>
    public class Placement : Interface.BusinessWorkflow.IPlacement
    {
        /// <summary>
        /// Holds the concrete business component type, not the interface, so Ninject resolves it as
        /// a self-bound concrete class here.
        /// </summary>
        private readonly BCPlacement _bcPlacement;

        /// <summary>
        /// Constructor of Placement.
        /// </summary>
        /// <param name="bcPlacement">Business Component of Placement injected by Ninject.</param>
        public Placement(BCPlacement bcPlacement)
        {
            // Ninject builds and passes in the component, so this workflow never creates it.
            _bcPlacement = bcPlacement;
        }

        /// <summary>
        /// Get funds placements associated to an IPA.
        /// </summary>
        /// <param name="requete">Entry parameters.</param>
        /// <returns>ReponseService containing the possible errors and the ObtenirFondsPlacementReponse. </returns>
        public ReponseService<ObtenirFondsPlacementReponse> ObtenirFondPlacement(ObtenirFondsPlacementRequete requete)
        {
            // Synchronous pass-through: errors come back inside the ReponseService, not as
            // exceptions raised here.
            return _bcPlacement.ObtenirFondsPlacement(requete);
        }

        /// <summary>
        /// Initialize the funds placements of an IPA.
        /// </summary>
        /// <param name="requete">Entry parameters.</param>
        /// <returns>ReponseService containing the possible errors and the InitialiserFondPlacementReponse.</returns>
        public async Task<ReponseService<InitialiserFondPlacementReponse>> InitialiserFondPlacement(InitialiserFondPlacementRequete requete)
        {
            // Awaits the component so the caller gets the same ReponseService, errors included.
            return await _bcPlacement.InitialiserFondPlacement(requete);
        }

        /// <summary>
        /// Delete a funds placements of an IPA.
        /// </summary>
        /// <param name="requete">Entry parameters.</param>
        /// <returns>ReponseService containing the possible errors and @SupprimerFondPlacementReponse.</returns> 
        public async Task<ReponseService<SupprimerFondPlacementReponse>> SupprimerFondPlacement(SupprimerFondPlacementRequete requete)
        {
            // Deletion rules are applied by the component; this layer adds no checks of its own.
            return await _bcPlacement.SupprimerFondPlacement(requete);
        }

        /// <summary>
        /// Update a funds placements of an IPA.
        /// </summary>
        /// <param name="requete">Entry parameters.</param>
        /// <returns>ReponseService containing the possible errors and @MettreAJourFondPlacementReponse.</returns> 
        public async Task<ReponseService<MettreAJourFondPlacementReponse>> MettreAJourFondPlacement(MettreAJourFondPlacementRequete requete)
        {
            // Update validation, such as IPA status and premium checks, happens in the component.
            return await _bcPlacement.MettreAJourFondPlacement(requete);
        }

        /// <summary>
        /// Get available funds for an IPA.
        /// </summary>
        /// <param name="requete">Entry parameters.</param>
        /// <returns>ReponseService containing the possible errors and @ObtenirFondDisponibleReponse.</returns>
        public ReponseService<ObtenirFondDisponibleReponse> ObtenirFondsDisponibles(ObtenirFondDisponibleRequete requete)
        {
            // Read-only lookup, left synchronous like the other retrieval methods.
            return _bcPlacement.ObtenirFondsDisponibles(requete);
        }

        /// <summary>
        /// Adds fund placements by delegating to the component, which applies the add rules.
        /// </summary>
        public async Task<ReponseService<AjouterFondPlacementReponse>> AjouterFondPlacement(AjouterFondPlacementRequete requete)
        {
            return await _bcPlacement.AjouterFondPlacement(requete);
        }

        /// <summary>
        /// Returns one response entry per portfolio-linked fund, as built by the component.
        /// </summary>
        public ReponseService<List<ObtenirFondLiePortefeuilleReponse>> ObtenirFondsLiePortefeuille(ObtenirFondLiePortefeuilleRequete requete)
        {
            return _bcPlacement.ObtenirFondsLiePortefeuille(requete);
        }
    }
}
