namespace FendeVan.Engine.Library.Dcl
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Linq;

    public class RoleDcl : BaseRoleDcl
    {
        #region Public Methods

        /// <summary>
        /// Gets a role field by role field name.
        /// </summary>
        /// <param name="fieldName">Field to return (case-insensitive).</param>
        /// <returns>Value of field.</returns>
        public object GetField(string fieldName)
        {
            // Iterate over fields to find matching field name.
            foreach (KeyValuePair<RoleFieldPk, RoleFieldDcl> field in this.Fields)
            {
                // Returns the first field whose name matches, in dictionary order; this throws if
                // Fields is null.
                if (field.Key.FieldName.ToLowerInvariant().Equals(fieldName.ToLowerInvariant()))
                {
                    return field.Value.FieldValue;
                }
            }

            // If there isn't a field by this name, return the role property of that name.
            return this.GetType().GetProperty(fieldName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).GetValue(this);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds a Role.dcl from XML.
        /// </summary>
        /// <param name="element">XML element to process.</param>
        /// <param name="parent">Plan to store the Role.dcl in.</param>
        /// <returns>Processed Role.dcl.</returns>
        internal static RoleDcl BuildFromXml(XElement element, BasePolicyDcl parent)
        {
            RoleDcl role = new RoleDcl();

            // Process new role element.
            foreach (XElement e in element.Descendants())
            {
                // Element names are compared exactly, including case and namespace.
                if (e.Name.ToString().Equals("RoleGuid"))
                {
                    role.RoleGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("PolicyGuid"))
                {
                    role.PolicyGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("RolePercent"))
                {
                    role.RolePercent = e.Value;
                }
                else if (e.Name.ToString().Equals("ClientGuid"))
                {
                    role.ClientGuid = e.Value;
                }
                else if (e.Name.ToString().Equals("RoleCode"))
                {
                    role.RoleCode = e.Value;
                }
            }

            return role;
        }

        #endregion
    }
}
