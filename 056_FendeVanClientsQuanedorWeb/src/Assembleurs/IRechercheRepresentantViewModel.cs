using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Interface du RechercheRepresentantViewModel
    /// </summary>
    public interface IRechercheRepresentantViewModel
    {
        /// <summary>
        /// Assembler pour Responsable(s) financier(s) : Recherche representant
        /// </summary>
        /// <param name="utilisateurs">La reponse sérialisée du service</param>
        /// <returns>Liste des representants</returns>
        IEnumerable<ResultatRepresentantViewModel> AssemblerRepresentant(IEnumerable<IUtilisateur> utilisateurs);
    }
}
