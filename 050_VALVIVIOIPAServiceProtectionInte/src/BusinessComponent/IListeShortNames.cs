using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Service permettant d'obtenir la liste des shortname des protection
    /// </summary>
    public interface IListeShortNames
    {
        /// <summary>
        /// Récupérer les short name CSP
        /// </summary>
        /// <param name="protectionId">Identifiant unique de la protection</param>
        Task<IEnumerable<ShortNameInfo>> Obtenir(int protectionId);
    }
}
