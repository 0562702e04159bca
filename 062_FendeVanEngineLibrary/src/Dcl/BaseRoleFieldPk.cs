namespace FendeVan.Engine.Library.Dcl
{
    // This is the base of a class that is a unit of exchange (Role.dcl)
    // This class is expected to hold-data directly from a DCL that has-a relationship
    // with other classes - Ex: Role.dcl has-a Fields child 
    public class BaseRoleFieldPk
    {
        public string RoleGuid { get; set; }

        /// <summary>
        /// Keyed by name within a role.
        /// </summary>
        public string FieldName { get; set; }
    }
}
