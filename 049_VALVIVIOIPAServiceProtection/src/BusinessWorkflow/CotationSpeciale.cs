using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    /// <summary>
    /// Classe responsable de la gestion des cotations spéciales.
    /// Fournit des méthodes pour obtenir des cotations ajustées et modifier des cotations selon des critères spécifiques.
    /// </summary>
    public class CotationSpeciale : ICotationSpeciale
    {
        /// <summary>
        /// Composant Business Component responsable de la gestion des cotations spéciales.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.ICotationSpeciale bcCotationSpeciale;
        /// <summary>
        /// Constructeur de la classe CotationSpeciale.
        /// </summary>
        /// <param name="bcCotationSpeciale">Composant responsable de la gestion des cotations spéciales.</param>
        public CotationSpeciale(VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.ICotationSpeciale bcCotationSpeciale)
        {
            // The business component does all the work; this workflow only passes requests through
            // and awaits its result.
            this.bcCotationSpeciale = bcCotationSpeciale;
        }

        /// <summary>
        /// Obtient les cotations spéciales en fonction des critères de la requête.
        /// </summary>
        /// <param name="requete">Objet <see cref="IObtenirCotationSpecialeRequete"/> contenant les critères d'obtention des cotations spéciales.</param>
        /// <returns>La réponse du service contenant la liste des cotations spéciales.</returns>
        public async Task<ReponseService<IEnumerable<ObtenirCotationSpecialeReponse>>> ObtenirCotationsSpeciale(IObtenirCotationSpecialeRequete requete)
        {
            // The request goes through unchanged, so any filtering or validation happens in the
            // business component.
            return await bcCotationSpeciale.ObtenirCotations(requete);
        }
        /// <summary>
        /// Modifie une cotation spéciale en utilisant les informations spécifiées dans la requête.
        /// </summary>
        /// <param name="requete">Objet <see cref="IModifierCotationRequete"/> contenant les informations nécessaires pour modifier la cotation spéciale.</param>
        /// <returns>
        /// La réponse du service contenant les informations sur la cotation spéciale modifiée.
        /// </returns>
        public async Task<ReponseService<IModifierCotationSpecialeReponse>> ModifierCotationSpeciale(IModifierCotationRequete requete)
        {
            // The business component's response is returned as is, including its success flag and
            // messages.
            return await bcCotationSpeciale.ModifierCotation(requete);
        }

    }
}
