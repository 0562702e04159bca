/*
 * WCF service contract exposing the short-name info of a protection and the age-driven processing
 * trigger.
 */
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.Services
{
    [ServiceContract]
    public interface IProtection
    {
        [OperationContract]
        Task<ReponseService<IEnumerable<ShortNameInfo>>> ObtenirListeShortNameInfo(int protectionId);

        /// <summary>
        /// Both ids are nullable and passed as raw parameters, unlike the request object taken by
        /// the workflow's DeclencherTraitementsSelonAge.
        /// </summary>
        [OperationContract]
        Task<ReponseService> DeclencherTraitementsSelonAge(int? policeId,int? insuredId);
    }
}
