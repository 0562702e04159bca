/*
 * Declares the special-quote operations, reading the quotes that match a request and modifying
 * one, each asynchronous and wrapped in a service response.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using BusinessEntityRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using BusinessEntityReponse = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Regroupe tous les services liés à la cotation spéciale
    /// </summary>
    public interface ICotationSpeciale
    {
        /// <summary>
        /// OperationContract from System.ServiceModel marks each of these methods as a WCF service
        /// operation.
        /// </summary>
        [OperationContract]
        Task<ReponseService<IEnumerable<BusinessEntityReponse.ObtenirCotationSpecialeReponse>>> ObtenirCotations(
            BusinessEntityRequete.IObtenirCotationSpecialeRequete requete);

        [OperationContract]
        Task<ReponseService<BusinessEntityReponse.IModifierCotationSpecialeReponse>> ModifierCotation(
            BusinessEntityRequete.IModifierCotationRequete requete);
    }
}
