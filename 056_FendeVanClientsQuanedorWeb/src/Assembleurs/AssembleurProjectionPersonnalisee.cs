/*
 * Prepares the column picker for a custom projection. Columns already chosen are removed from the
 * available list, and the chosen columns are kept as returned. Every name in both lists is then
 * replaced with its display form for the given platform and CPP flag. The column limit is passed
 * through unchanged.
 */
using FendeVan.Clients.Quanedor.Web.Assembleurs.Requete.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    using System.Linq;


    using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;

    public class AssembleurProjectionPersonnalisee : IAssembleurProjectionPersonnalisee
    {
        public RapportProjectionPersonnaliseeViewModel AssemblerViewModel(ObtenirColonnesDonneesProjectionReponse colonnesProjection, ObtenirColonnesProjectionReponse colonnesChoisies, int limiteColonne, int plateforme, bool estCPP)
        {
            // This is a lazy sequence of chosen IDs, so the Where below re-enumerates it for each
            // available column.
            var listeColonnesChoisies = colonnesChoisies.ColonnesProjection.Select(x => x.Id);

            var rapportProjectionPersonnaliseeModel = new RapportProjectionPersonnaliseeViewModel
                                                        {
                                                            NombreColonnesMaximum = limiteColonne,
                                                            ColonnesProjectionPersonnalisees =
                                                                colonnesProjection.ColonnesProjectionPersonnalisees
                                                                .Where(w => !listeColonnesChoisies.Contains(w.Id))
                                                                .ToList(),
                                                            ColonnesProjectionPersonnaliseesChoisies = colonnesChoisies.ColonnesProjection
                                                        };

            // Names are overwritten on the same objects held by the service responses, so the
            // caller's response objects also carry the display names afterwards.
            foreach (var colonne in rapportProjectionPersonnaliseeModel.ColonnesProjectionPersonnalisees)
                colonne.Nom = ColonneHelper.ObtenirNomColonne(colonne.Nom, plateforme, estCPP);

            foreach (var colonneChoisie in rapportProjectionPersonnaliseeModel.ColonnesProjectionPersonnaliseesChoisies)
                colonneChoisie.Nom = ColonneHelper.ObtenirNomColonne(colonneChoisie.Nom, plateforme, estCPP);
            
            return rapportProjectionPersonnaliseeModel;
        }
    }
}
