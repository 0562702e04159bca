namespace FendeVan.Engine.Library.Dcl
{
    // This is the base of a class that is a unit of exchange (Role.dcl)
    // This class is expected to hold-data directly from a DCL that has-a relationship
    // with other classes - Ex: Role.dcl has-a Fields child 
    public class BaseRoleFieldDcl
    {
        /// <summary>
        /// Only RoleGuid and FieldName identify the field.
        /// </summary>
        public RoleFieldPk Id { get; set; }

        public string FieldTypeCode { get; set; }

        public object FieldValue { get; set; }
    }
}
