/*
 * Adds a comparer that treats role field keys as equal when their field names match, ignoring the
 * role Guid.
 */
namespace FendeVan.Engine.Library.Dcl
{
    using System.Collections.Generic;
    
    public class RoleFieldPk:BaseRoleFieldPk
    {
        public class RoleFieldPkComparer : IEqualityComparer<RoleFieldPk>
        {
            // keys are equal when their field names are equal
            public bool Equals(RoleFieldPk roleFieldPk1, RoleFieldPk roleFieldPk2)
            {
                return (roleFieldPk1.FieldName == roleFieldPk2.FieldName);
            }

            /// <summary>
            /// Hashing the field name alone keeps hashes consistent with Equals, which compares
            /// names case-sensitively.
            /// </summary>
            public int GetHashCode(RoleFieldPk roleField)
            {
                return roleField.FieldName.GetHashCode();
            }
        }
    }
}
