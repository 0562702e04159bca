namespace FendeVan.Engine.Library.Dcl
{
    using System.Collections.Generic;

    // This is the base of a class that is a unit of exchange (Role.dcl)
    // This class is expected to hold-data directly from a DCL that has-a relationship
    // with other classes - Ex: Role.dcl has-a Fields child 
    public class BaseRoleDcl
    {
        /// <summary>
        /// Every member is a string, including RolePercent, and is left unparsed.
        /// </summary>
        public string RoleGuid { get; set; }
        public string PolicyGuid { get; set; }
        public string RolePercent { get; set; }
        public string ClientGuid { get; set; }
        public string RoleCode { get; set; }
        /// <summary>
        /// Keys can be compared with RoleFieldPkComparer, which matches on field name only.
        /// </summary>
        public Dictionary<RoleFieldPk, RoleFieldDcl> Fields { get; set; }
    }
}
