/*
 * Declares the contract that turns projection column data returned by the service into a
 * ResultatViewModel.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;


namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Interface de IAssembleurTableauResultat
    /// </summary>
    public interface IAssembleurTableauResultat
    {
        /// <summary>
        /// The abbreviated-payment flag, platform and CPP flag are passed alongside the columns.
        /// </summary>
        ResultatViewModel AssemblerViewModel(bool estPaiementAbrege, string plateforme, ObtenirColonnesDonneesProjectionReponse colonnes, bool estCPP);
    }
}
