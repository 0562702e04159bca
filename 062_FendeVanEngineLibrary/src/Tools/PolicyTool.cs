/*
 * Reads and writes named policy values. GetPolicyField tries a public property matched
 * case-insensitively, then reads Fields under a key built from the policy's PolicyGuid and the
 * name. Every setter boxes into the Object overload, which writes only to Fields.
 */
using FendeVan.Engine.Library.Tools.Interface;
using System;
using FendeVan.Engine.Library.Dcl;
using System.Reflection;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.Engine.Library.Tools
{
    public class PolicyTool : IPolicyTool
    {
        public object GetPolicyField(IBasePolicyDcl policy, string fieldName)
        {
            var pi = policy.GetType().GetProperty(
                fieldName,
                BindingFlags.Public
                    | BindingFlags.Instance
                    | BindingFlags.IgnoreCase);
            // A name that is neither a property nor a key in Fields makes the dictionary indexer
            // throw KeyNotFoundException.
            if (pi != null)
                return pi.GetValue(policy, null);
            else
                return policy.Fields[new PolicyFieldPk{ PolicyGuid = policy.PolicyGuid, FieldName = fieldName}].FieldValue;
        }

        public void SetPolicyField(IBasePolicyDcl policy, string fieldName, Object value)
        {
            // The indexer reads before FieldValue is set, so a missing entry throws
            // KeyNotFoundException instead of being added; a field must exist before it is set.
            // Properties are never written here, so for a name that matches a property,
            // GetPolicyField keeps returning the property value.
            policy.Fields[new PolicyFieldPk { PolicyGuid = policy.PolicyGuid, FieldName = fieldName }].FieldValue = value;
        }

        public void SetPolicyField(IBasePolicyDcl policy, string fieldName, String value)
        {
            SetPolicyField(policy, fieldName, (Object)value);
        }

        public void SetPolicyField(IBasePolicyDcl policy, string fieldName, double value)
        {
            SetPolicyField(policy, fieldName, (Object)value);
        }

        public void SetPolicyField(IBasePolicyDcl policy, string fieldName, Int32 value)
        {
            SetPolicyField(policy, fieldName, (Object)value);
        }

        public void SetPolicyFieldDateTime(IBasePolicyDcl policy, string fieldName, DateTime value)
        {
            SetPolicyField(policy, fieldName, (Object)value);
        }
    }
}
