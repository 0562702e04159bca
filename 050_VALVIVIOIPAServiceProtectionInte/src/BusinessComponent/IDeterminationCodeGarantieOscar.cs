/*
 * Declares the synchronous operation that determines an Oscar guarantee code from a request and
 * returns the result inside a service response, which callers check for success before reading its
 * data.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using BusinessEntityRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface pour service de determination de couverture
    /// </summary>
    public interface IDeterminationCodeGarantieOscar
    {
        ReponseService<DeterminerCodeGarantieOscarReponse> DeterminerCodeGarantieOscar(
            BusinessEntityRequete.DeterminerCodeGarantieOscarRequete requete);
    }
}
