using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Interface
{
    /// <summary>
    /// Interface de CotationViewModel
    /// </summary>
    public interface ICotationViewModel
    {
        /// <summary>
        /// Assembler pour Cotation
        /// </summary>
        /// <param name="cotationSpecialeObtenue">Objet Cotation speciale obtenu par le service.</param>
        /// <param name="famille">La famille du produit.</param>
        /// <returns>Object CotationViewModel</returns>
        Models.CotationViewModel AssemblerCotation(IObtenirCotationSpecialePoliceReponse cotationSpecialeObtenue, PolicyProductType? famille);

        /// <summary>
        /// Assembler pour liste de cotations obtenues.
        /// </summary>
        /// <param name="cotationSpecialePolice">The cotation speciale.</param>
        /// <param name="cotationsSpecialeObtenues">Liste de cotations speciales venant du service.</param>
        /// <param name="listesShortNameParProtectionId">La liste des motifs mappés par protection Id.</param>
        /// <returns></returns>
        IEnumerable<ProtectionCotationViewModel> AssemblerListeCotationsObtenues(IObtenirCotationSpecialePoliceReponse cotationSpecialePolice, IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.ObtenirCotationSpecialeReponse> cotationsSpecialeObtenues, Dictionary<int, IEnumerable<KeyValuePair<string, string>>> listesShortNameParProtectionId);

        /// <summary>
        /// Assembler pour CotationModifiee.
        /// </summary>
        /// <param name="cotationSpecialeModifiee">Objet Cotation speciale obtenu par le service.</param>
        /// <returns>Object CotationModifieeViewModel</returns>
        ProtectionCotationViewModel AssemblerCotationModifiee(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.IModifierCotationSpecialeReponse cotationSpecialeModifiee);
    }
}
