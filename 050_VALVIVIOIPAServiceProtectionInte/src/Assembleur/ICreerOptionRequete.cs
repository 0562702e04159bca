/*
 * Declares the contract that builds an add-option request from a policy, a parent protection, a
 * product code, an insured, a premium schedule value and two flags.
 */
using FendeVan.Core.Models.Constants;
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface ICreerOptionRequete
    {
        BusinessEntity.Requete.AjouterOptionRequete AssemblerCreerOptionRequete(int policyId, int protectionParentId, CoverageProductCode CodeProduit, int assureId,int EcheancePaiementPrime, bool executerNotification, bool estCotationSpeciale);

    }
}
