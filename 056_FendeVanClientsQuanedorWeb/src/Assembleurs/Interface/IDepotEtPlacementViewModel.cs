using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// Builds the investment portfolio screen. Each placement is matched against the list of
    /// available funds, and the language code is passed along with them.
    /// </summary>
    public interface IDepotEtPlacementViewModel
    {
        /// <summary>
        /// Assemblers the portefeuille.
        /// </summary>
        /// <param name="listePlacement">The liste placement.</param>
        /// <param name="listeFondsDisponibles">The liste fonds disponibles.</param>
        /// <param name="codeLangue">Le code langue</param>
        /// <returns></returns>
        PortefeuilleViewModel AssemblerPortefeuille(List<IPAPlacement> listePlacement, List<IPAFonds> listeFondsDisponibles, string codeLangue);

        /// <summary>
        /// Assemblers the fond.
        /// </summary>
        /// <param name="placement">The placement.</param>
        /// <param name="listeFondsDisponibles">The liste fonds disponibles.</param>
        /// <param name="codeLangue">Le code langue</param>
        /// <returns></returns>
        FondViewModel AssemblerFond(IPAPlacement placement, List<IPAFonds> listeFondsDisponibles, string codeLangue);
    }
}
