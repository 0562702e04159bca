/*
 * Builds the request that creates a protection on a policy, turning the family text into the
 * Quanedor PolicyProductType enum.
 */
using BE = VALVIVIO.IPA.Service.Protection.BusinessEntity;
using EntiteExt = FendeVan.Clients.Quanedor.Core.Models;
using DI = VALVIVIO.IPA.Service.Protection.Interface;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class CreerProtectionRequete : DI.Assembleur.ICreerProtectionRequete
    {
        /// <summary>
        /// An empty famille gives a null Famille. Any other text must be an integer: for example,
        /// "12" becomes (PolicyProductType)12, while null or non-numeric text makes int.Parse
        /// throw. The parsed number is not checked against the enum's defined values.
        /// </summary>
        public DI.BusinessEntity.Requete.ICreerProtectionRequete AssemblerCreerProtectionRequete(int policyId, string connectionId, string productCode,
            string famille, bool doitEffectuerNotification)
        {
            var requete = new BE.Requete.CreerProtetionRequete
            {
                PoliceId = policyId,
                ConnectionId = connectionId,
                ProductCode = productCode,
                Famille = famille == "" ? (PolicyProductType?)null : (PolicyProductType?)int.Parse(famille),
                DoitEffectuerNotification = doitEffectuerNotification
            };

            return requete;
        }
    }
}
