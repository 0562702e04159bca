/*
 * Contract for reading and writing named policy fields. DateTime values go through
 * SetPolicyFieldDateTime; SetPolicyField has no DateTime overload, so a DateTime passed to it
 * binds to the Object overload.
 */
using System;
using FendeVan.Engine.Library.Dcl;

namespace FendeVan.Engine.Library.Tools.Interface
{
    public interface IPolicyTool
    {
        Object GetPolicyField(IBasePolicyDcl policy, String fieldName);
        void SetPolicyField(IBasePolicyDcl policy, String fieldName, Object value);
        void SetPolicyField(IBasePolicyDcl policy, String fieldName, String value);
        void SetPolicyField(IBasePolicyDcl policy, String fieldName, double value);
        void SetPolicyField(IBasePolicyDcl policy, String fieldName, Int32 value);
        void SetPolicyFieldDateTime(IBasePolicyDcl policy, String fieldName, DateTime value);
    }
}
