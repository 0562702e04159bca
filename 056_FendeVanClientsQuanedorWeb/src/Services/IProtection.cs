/*
 * Defines the WCF service contract for managing protections (coverages) and their insured persons
 * under a policy. Each operation is asynchronous and returns a ReponseService envelope, generic
 * when data comes back. The ServiceKnownType attributes name concrete types the data contract
 * serializer must accept where a declared type is an interface or base type.
 */
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using Attributes;
using FendeVan.Core.Workflows.Coverages.Commands;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Services
{
    /// <summary>
    /// Every operation is marked OperationContract, so each one is exposed to clients of the
    /// service.
    /// </summary>
    [ServiceContract]
    public interface IProtection
    {
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        [ServiceKnownType(typeof(Assure))]
        Task<ReponseService> ModifierProtection(BEModifier requete);

        [OperationContract]
        [ReferencePreservingDataContractFormat]
        [ServiceKnownType(typeof(Assure))]
        Task<ReponseService> RemplacerAssure(int policeId, int protectionId, int assureRetireId, int assureAjouteId);

        /// <summary>
        /// The result is declared as IAssure, so the Assure known type lets the serializer write
        /// the concrete Assure instances.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        [ServiceKnownType(typeof(Assure))]
        Task<ReponseService<IEnumerable<IAssure>>> ObtenirAssures(IObtenirAssuresRequete requete);

        [OperationContract]
        [ReferencePreservingDataContractFormat]
        Task<ReponseService> ModifierAssure(int policeId, int protectionId, int assureId, Assure assure);

        [OperationContract]
        [ReferencePreservingDataContractFormat]
        Task<ReponseService> AjouterAssure(IAjouterAssureRequete requete);

        [OperationContract]
        [ReferencePreservingDataContractFormat]
        [ServiceKnownType(typeof(IPACoverageEx))]
        Task<ReponseService<IPACoverageEx>> CreerProtection(ICreerProtectionRequete requete);

        /// <summary>
        /// The global:: qualified name fixes Protection to the Interface.BusinessEntity type, and
        /// three known types cover the concrete objects the returned graph may hold.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        [ServiceKnownType(typeof(global::VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection))]
        [ServiceKnownType(typeof(Assure))]
        [ServiceKnownType(typeof(IPACoverageEx))]
        Task<ReponseService<IEnumerable<global::VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>> ObtenirProtections(int police);

        /// <summary>
        /// The argument order here is assure then protection, the reverse of RemplacerAssure and
        /// ModifierAssure, so positional callers must not swap them.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        Task<ReponseService> SupprimerAssure(int assureId, int protectionId);

        [OperationContract]
        [ReferencePreservingDataContractFormat]
        [ServiceKnownType(typeof(DeleteCoverageCommand))]
        Task<ReponseService> SupprimerProtection(SupprimerProtectionRequete requete);
    }
}
