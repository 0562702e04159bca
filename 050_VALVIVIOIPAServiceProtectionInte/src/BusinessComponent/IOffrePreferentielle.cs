using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface pour la validation de l'admissibilité de l'offre préférentielle
    /// </summary>
    public interface IOffrePreferentielle
    {
        /// <summary>
        /// Valider l'admissibilité de la couverture
        /// </summary>
        /// <param name="protection">La protection</param>
        /// <returns>Vrai si elle est admissible, faux sinon</returns>
        bool EstAdmissible(BusinessEntity.Protection protection);

        /// <summary>
        /// Valider l'admissibilité de la couverture
        /// </summary>
        /// <param name="protection">La protection</param>
        /// <returns>Vrai si elle est admissible, faux sinon</returns>
        bool EstAdmissible(IPACoverageEx protection);
    }
}
