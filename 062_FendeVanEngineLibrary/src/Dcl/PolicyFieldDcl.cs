/*
 * Converts one AsPolicyField element into a key/value pair for PolicyDcl.Fields. The key holds
 * PolicyGuid and FieldName; the value holds the type code and the value read by DclXmlHelper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using FendeVan.Engine.Library.Dcl;

namespace FendeVan.Engine.Library.Dcl
{
    public class PolicyFieldDcl : BasePolicyFieldDcl
    {
        public override string ToString()
        {
            return "PolicyFieldDcl=" + FieldValue;
        }

        /// <summary>
        /// Reads named direct children through DclXmlHelper, whereas SegmentFieldDcl scans every
        /// descendant.
        /// </summary>
        internal static KeyValuePair<PolicyFieldPk, PolicyFieldDcl> BuildFromXml(XElement element)
        {
            PolicyFieldPk pk = new PolicyFieldPk();
            PolicyFieldDcl dcl = new PolicyFieldDcl();
            pk.PolicyGuid = DclXmlHelper.GetChildTextValue(element, "PolicyGuid");
            pk.FieldName = DclXmlHelper.GetChildTextValue(element, "FieldName");
            dcl.FieldTypeCode = DclXmlHelper.GetChildTextValue(element, "FieldTypeCode");
            dcl.FieldValue = DclXmlHelper.GetFieldValue(element);
            return new KeyValuePair<PolicyFieldPk, PolicyFieldDcl>(pk, dcl);
        }
    }
}
