/*
 * Maps user search results to representative result rows and adds a display name in the form "Nom,
 * Prenom"; a null input yields an empty array.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class RechercheRepresentantViewModel : IRechercheRepresentantViewModel
    {
        public IEnumerable<ResultatRepresentantViewModel> AssemblerRepresentant(IEnumerable<IUtilisateur> utilisateurs)
        {
            return utilisateurs?.Select(u => new ResultatRepresentantViewModel
            {
                IdRepresentant = u.Id,
                Nom = u.Nom,
                Prenom = u.Prenom,
                NomComplet = $"{u.Nom}, {u.Prenom}",
                Reseau = u.DescriptionReseau,
                Courriel = u.Courriel,
                CentreFinancier = u.DescriptionCentreFinancier
            })
            .ToArray() ?? new ResultatRepresentantViewModel[0];
        }
    }
}
