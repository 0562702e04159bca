/*
 * Declares the contract that maps a MontantRenteMaximumReponse from the calculation service
 * interfaces into this service's ObtenirMontantRenteMaximumReponse.
 */
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using BusinessEntityCalcul = VALVIVIO.IPA.Service.Calcul.Interfaces.Support;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface IMontantRenteMaximum
    {
        BusinessEntity.Reponse.ObtenirMontantRenteMaximumReponse AssemblerReponse(BusinessEntityCalcul.Responses.MontantRenteMaximumReponse source);
    }
}
