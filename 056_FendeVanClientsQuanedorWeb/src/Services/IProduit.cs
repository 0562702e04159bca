/*
 * WCF service contract for product settings. Each operation returns a ReponseService and carries
 * the ReferencePreservingDataContractFormat attribute.
 */
using System.ServiceModel;
using Attributes;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace FendeVan.Clients.Quanedor.Web.Services
{
    [ServiceContract]
    public interface IProduit
    {
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ReponseService ObtenirPlateformeParDefaut();
        
        /// <summary>
        /// Looks up limits by platform code only.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ReponseService ObtenirLimitesPlateforme(string codePlateforme);
        
        /// <summary>
        /// Looks up the transaction config by platform code and also by product type.
        /// </summary>
        [OperationContract]
        [ReferencePreservingDataContractFormat]
        ReponseService ObtenirConfigTransaction(string codePlateforme, PolicyProductType typeProduit);
    }
}
