/*
 * Activity records and their fields are read from XML elements into plain objects. Each
 * BuildFromXml walks every descendant of the given element and copies the text of elements whose
 * names match exactly; when a name repeats, the last one in document order wins. An activity field
 * comes back as a key/value pair whose key joins the activity GUID and the field name, and whose
 * value holds the field type code and a value typed by which value element appeared.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;


namespace FendeVan.Engine.Library.Dcl
{
    public class BaseActivityDcl
    {
        public string ActivityGuid { get; set; }
        public string TransactionGuid { get; set; }
        public string PolicyGuid { get; set; }
        public string StatusCode { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public PolicyDcl Policy { get; set; }
        /// <summary>
        /// Neither BuildFromXml here sets this dictionary, so it stays null unless set elsewhere.
        /// </summary>
        public Dictionary<ActivityFieldPk, ActivityFieldDcl> Fields { get; set; }
    }

    public class ActivityDcl : BaseActivityDcl
    {
        /// <summary>
        /// The parent is cast to PolicyDcl, so a parent of another BasePolicyDcl type throws
        /// InvalidCastException, while null passes through as null.
        /// </summary>
        internal static ActivityDcl BuildFromXml(XElement element, BasePolicyDcl parent)
        {
            var act = new ActivityDcl();
            act.Policy = (PolicyDcl)parent;

            // Name.ToString() gives "{namespace}local" for namespaced elements, so only elements
            // without a namespace match these plain names; matching is case-sensitive.
            foreach (var e in element.Descendants())
            {
                if (e.Name.ToString().Equals("ActivityGuid"))
                {
                    act.ActivityGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("TransactionGuid"))
                {
                    act.TransactionGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("PolicyGuid"))
                {
                    act.PolicyGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("StatusCode"))
                {
                    act.StatusCode = e.Value;
                }
                else if (e.Name.ToString().Equals("EffectiveDate"))
                {
                    // DateTime.Parse follows the current culture and throws FormatException on an
                    // empty or malformed value.
                    act.EffectiveDate = DateTime.Parse(e.Value);
                }
            }

            return act;
        }
    }

    public class BaseActivityFieldDcl
    {
        public ActivityFieldPk Id { get; set; }
        public string FieldTypeCode { get; set; }
        public object FieldValue { get; set; }

        public override string ToString()
        {
            // FieldValue may be null, for example when the XML carried no value element; it then prints as empty.
            return "ActivityFieldValue: " + FieldValue;
        }
    }

    public class ActivityFieldDcl : BaseActivityFieldDcl
    {

        /// <summary>
        /// The element spelled "ActivityGUID" here differs in case from "ActivityGuid" in
        /// ActivityDcl, and the comparison is case-sensitive, so each builder needs its own
        /// spelling.
        /// </summary>
        internal static KeyValuePair<ActivityFieldPk, ActivityFieldDcl> BuildFromXml(XElement element)
        {
            var id = new ActivityFieldPk();
            var field = new ActivityFieldDcl();

            foreach (var e in element.Descendants())
            {
                if (e.Name.ToString().Equals("ActivityGUID"))
                {
                    id.ActivityGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("FieldName"))
                {
                    id.FieldName = e.Value;
                }
                else if (e.Name.ToString().Equals("FieldTypeCode"))
                {
                    field.FieldTypeCode = e.Value;
                }
                else if (e.Name.ToString().Equals("TextValue"))
                {
                    field.FieldValue = e.Value;
                }
                else if (e.Name.ToString().Equals("FloatValue"))
                {
                    // TryParse leaves 0 on failure, so "abc" yields 0.0 with no error, unlike
                    // IntValue and DateValue, which throw.
                    double temp = 0;
                    double.TryParse(e.Value, out temp);
                    field.FieldValue = temp;
                }
                else if (e.Name.ToString().Equals("IntValue"))
                {
                    // int.Parse throws for "2.5" (FormatException) and for "3000000000"
                    // (OverflowException).
                    field.FieldValue = int.Parse(e.Value);
                }
                else if (e.Name.ToString().Equals("DateValue"))
                {
                    field.FieldValue = DateTime.Parse(e.Value);
                }
            }

            // When several value elements are present, FieldValue holds the last one read, so its
            // runtime type follows that element.
            return new KeyValuePair<ActivityFieldPk, ActivityFieldDcl>(id, field);
        }
    }


}
