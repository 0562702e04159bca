using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// PartyRoleCode
    /// </summary>
    public class RoleCodeTypeOption
    {
        /// <summary>
        /// 屬性
        /// </summary>
        public RoleCodeType RoleCodeType { set; get; }

    }
}
