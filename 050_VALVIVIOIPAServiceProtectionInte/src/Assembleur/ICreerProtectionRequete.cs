/*
 * Declares the contract that builds a create-protection request from a policy id, a connection id,
 * a product code, a family and a notification flag.
 */
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Protection.Interface.Assembleur
{
    public interface ICreerProtectionRequete
    {
        BusinessEntity.Requete.ICreerProtectionRequete AssemblerCreerProtectionRequete(int policyId, string connectionId, string productCode, string famille, bool doitEffectuerNotification);


    }
}
