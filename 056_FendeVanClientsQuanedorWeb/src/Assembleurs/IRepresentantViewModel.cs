using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Interface du RepresentantViewModel
    /// </summary>
    public interface IRepresentantViewModel
    {
        /// <summary>
        /// Assembler pour Page similaire a t accueil : Representant
        /// </summary>
        /// <param name="businessCardInformation">reponseObtenirRepresentant sérialisée du service</param>
        /// <param name="reseaux">Les reseaux.</param>
        /// <returns>Carte d'affaire</returns>
        Models.RepresentantViewModel AssemblerRepresentant(ICoordonneesRepresentant businessCardInformation, IEnumerable<IReseau> reseaux);

        /// <summary>
        /// Assembler pour MAJ d'une carte d'affaire
        /// </summary>
        /// <param name="viewModel">RepresentantViewModel venant de l'interface</param>
        /// <returns>Object RepresentantViewModel contenant les modifications</returns>
        ICoordonneesRepresentant AssemblerRepresentant(Models.RepresentantViewModel viewModel);
    }
}
