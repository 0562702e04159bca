/*
 * Key type for policy field dictionaries. Its nested comparer treats two keys as equal whenever
 * FieldName matches exactly, ignoring PolicyGuid, and hashes FieldName alone, so a null FieldName
 * makes GetHashCode throw.
 */
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;

namespace FendeVan.Engine.Library.Dcl
{
    public class PolicyFieldPk : BasePolicyFieldPk
    {
        public override string ToString()
        {
            return "PolicyFieldPk=" + FieldName;
        }

        public class PolicyFieldPkComparer : IEqualityComparer<PolicyFieldPk>
        {
            public int GetHashCode(PolicyFieldPk policyFieldPk)
            {
                return policyFieldPk.FieldName.GetHashCode();
            }

            public bool Equals(PolicyFieldPk policyFieldPk1, PolicyFieldPk policyFieldPk2)
            {
                return policyFieldPk1.FieldName == policyFieldPk2.FieldName;
            }
        }
    }
}
