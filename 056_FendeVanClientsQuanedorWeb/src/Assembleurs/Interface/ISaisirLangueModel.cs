using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// Interface du SaisirLangueModel
    /// </summary>
    public interface ISaisirLangueModel
    {
        /// <summary>
        /// Assemble le SaisirLangueModel
        /// </summary>
        /// <param name="langue">Le code de langue</param>
        /// <param name="policyId">Le Id de la policy</param>
        /// <returns>Retourne le modèle de SaisirLangueModel</returns>
        Models.SaisirLangueModel Assembler(Langue langue, int policyId);
    }
}
