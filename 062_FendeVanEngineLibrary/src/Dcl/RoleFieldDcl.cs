/*
 * Builds a role field key and its record from an XML element by scanning every descendant, at any
 * depth, for known element names, and returns them as a dictionary-ready pair.
 */
namespace FendeVan.Engine.Library.Dcl
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    public class RoleFieldDcl:BaseRoleFieldDcl
    {
        #region Internal Methods

        #region Build Local Methods

        #region XML

        /// <summary>
        /// Builds a Role.dcl field.dcl from XML.
        /// </summary>
        /// <param name="element">XML element to process.</param>
        /// <returns>Processed field.dcl.</returns>
        internal static KeyValuePair<RoleFieldPk, RoleFieldDcl> BuildFromXml(XElement element)
        {
            // Both objects start empty, so any expected element that is absent leaves its property
            // null; a missing FieldName, for example, leaves the key's FieldName null.
            RoleFieldPk fieldId = new RoleFieldPk();
            RoleFieldDcl field = new RoleFieldDcl();

            // The last matching value element wins; float values parse with the invariant culture, others with the current culture.
            foreach (XElement e in element.Descendants())
            {
                // Names compare case-sensitively against the full XName string, so an element in
                // an XML namespace, whose name prints as {uri}Local, matches none of these
                // branches.
                if (e.Name.ToString().Equals("RoleGuid"))
                {
                    fieldId.RoleGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("FieldName"))
                {
                    fieldId.FieldName = e.Value;
                }
                else if (e.Name.ToString().Equals("FieldTypeCode"))
                {
                    field.FieldTypeCode = e.Value;
                }
                else if (e.Name.ToString().Equals("TextValue"))
                {
                    // The raw element text is stored as is, so an empty TextValue element sets
                    // FieldValue to an empty string rather than being skipped as the row builder
                    // does.
                    field.FieldValue = e.Value;
                }
                else if (e.Name.ToString().Equals("FloatValue"))
                {
                    field.FieldValue = double.Parse(e.Value, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (e.Name.ToString().Equals("IntValue"))
                {
                    // int.Parse rejects fractions, so an IntValue of 2.5 throws a FormatException
                    // instead of truncating.
                    field.FieldValue = int.Parse(e.Value);
                }
                else if (e.Name.ToString().Equals("DateValue"))
                {
                    field.FieldValue = System.DateTime.Parse(e.Value);
                }
            }

            return new KeyValuePair<RoleFieldPk, RoleFieldDcl>(fieldId, field);
        }

        #endregion
        #endregion
        #endregion
    }
}
