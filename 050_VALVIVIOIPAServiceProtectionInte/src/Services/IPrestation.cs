/*
 * WCF service contract for benefits, exposing each operation as an async OperationContract wrapped
 * in ReponseService. Besides the four operations matching BusinessWorkflow.IPrestation, it adds
 * reading benefits and changing the premium structure.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;

using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

using System.ServiceModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.Services
{
    [ServiceContract]
    public interface IPrestation
    {
        [OperationContract]
        Task<ReponseService<IEnumerable<BusinessEntity.Protection>>> ObtenirPrestations(ObtenirPrestationsRequete requete);

        [OperationContract]
        Task<ReponseService<IEnumerable<BusinessEntity.Protection>>> ReinitialiserPrestations(ReinitialiserPrestationsRequete requete);

        [OperationContract]
        Task<ReponseService<CreerPrestationReponse>> CreerPrestation(CreerPrestationRequete requete);

        /// <summary>
        /// Absent from the BusinessWorkflow.IPrestation interface; its response type is
        /// ModifierStructurePrimeReponse.
        /// </summary>
        [OperationContract]
        Task<ReponseService<ModifierStructurePrimeReponse>> ModifierStructurePrime(ModifierStructurePrimeRequete requete);

        /// <summary>
        /// Returns one Protection entity, while the reset above returns a sequence.
        /// </summary>
        [OperationContract]
        Task<ReponseService<BusinessEntity.Protection>> ModifierSurprime(ModifierSurprimePrestationRequete requete);

        [OperationContract]
        Task<ReponseService<DefinirProtectionsAccidentMaladieReponse>> DefinirProtectionsAccidentMaladie(DefinirProtectionsAccidentMaladieRequete requete);
    }
}
