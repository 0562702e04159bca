/*
 * Assigns one role code to an insured; an insured can hold several through its
 * InsuredRoleCodeTypes collection.
 */
using System.Web;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class InsuredRoleCodeType
    {
        public int InsuredId { get; set; }
        public RoleCodeType RoleCodeType { get; set; }

        public virtual Insured Insured { get; set; }
    }
}
