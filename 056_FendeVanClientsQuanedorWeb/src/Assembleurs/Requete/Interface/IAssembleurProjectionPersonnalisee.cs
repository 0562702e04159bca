/*
 * Contract that merges two projection-service responses, the data columns and the chosen columns,
 * into one RapportProjectionPersonnaliseeViewModel. The result is shaped by a column limit, an
 * integer plateforme and the estCPP flag.
 */
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs.Requete.Interface
{
    public interface IAssembleurProjectionPersonnalisee
    {
        RapportProjectionPersonnaliseeViewModel AssemblerViewModel(
            ObtenirColonnesDonneesProjectionReponse colonnesProjection,
            ObtenirColonnesProjectionReponse colonnesChoisies,
            int limiteColonne,
            int plateforme,
            bool estCPP);
    }
}
