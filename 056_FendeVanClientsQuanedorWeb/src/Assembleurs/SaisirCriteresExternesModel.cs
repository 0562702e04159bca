/*
 * Builds the model for the external criteria entry view. It copies the policy id and builds four
 * app-relative image paths, an enabled and a disabled one for each of two images, by inserting
 * langue into the file name. For langue "fr", the enabled eApp path is
 * "~/public/images/eApp_fr_enabled.png".
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class SaisirCriteresExternesModel : ISaisirCriteresExternesModel
    {
        public Models.SaisirCriteresExternesModel Assembler(int policyId, string langue)
        {
            return new Models.SaisirCriteresExternesModel
            {
                PolicyId = policyId,
                DsignIImgEnabledUrl = string.Format("~/public/images/DSign_I_{0}_enabled.png", langue),
                DsignIImgDisabledUrl = string.Format("~/public/images/DSign_I_{0}_disabled.png", langue),
                EAppImgEnabledUrl = string.Format("~/public/images/eApp_{0}_enabled.png", langue),
                EAppImgDisabledUrl = string.Format("~/public/images/eApp_{0}_disabled.png", langue)
            };
        }
    }
}
