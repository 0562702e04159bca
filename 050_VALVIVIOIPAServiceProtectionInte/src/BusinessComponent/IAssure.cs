/*
 * Declares the asynchronous operation that modifies an insured from a modification request and
 * reports the outcome as a service response.
 */
using System.Threading.Tasks;
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using BusinessEntityResponse = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// This contract differs from the Assembleur IAssure, whose methods only convert between
    /// models.
    /// </summary>
    public interface IAssure
    {
        /// <summary>
        /// Methode pour modifier un assure
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        Task<ReponseService> ModifierAssure(BusinessEntity.Requete.IModifierAssureRequete requete);
    }
}
