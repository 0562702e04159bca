using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface de détermination du code de sous-table
    /// </summary>
    public interface IDeterminationCodeSousTable
    {
        /// <summary>
        /// Déterminer le code de sous-table en fonction des paramètres fournis
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Un objet contenant le code de sous-table</returns>
        ReponseService<DeterminerCodeSousTableReponse> DeterminerCodesSousTable(DeterminerCodeSousTableRequete requete);
    }
}
