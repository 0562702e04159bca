/*
 * Adds a comparer that treats fund field keys as equal when their field names match, ignoring the
 * fund Guid.
 */
namespace FendeVan.Engine.Library.Dcl
{
    using System.Collections.Generic;
    
    public class FundFieldPk: BaseFundFieldPk
    {
        public class FundFieldPkComparer : IEqualityComparer<FundFieldPk>
        {
            // keys are equal when their field names are equal
            public bool Equals(FundFieldPk fundFieldPk1, FundFieldPk fundFieldPk2)
            {
                return (fundFieldPk1.FieldName == fundFieldPk2.FieldName);
            }

            /// <summary>
            /// Hashing the field name alone keeps hashes consistent with Equals, which compares
            /// names with case-sensitive ordinal equality.
            /// </summary>
            public int GetHashCode(FundFieldPk fundFieldPk)
            {
                return fundFieldPk.FieldName.GetHashCode();
            }
        }
    }
}
