/*
 * Holds a block of XML content tagged with one of four scopes, from transaction up to global, plus
 * a name and a Guid string.
 */
namespace FendeVan.Engine.Library.Copybook
{
    using System;
    using System.Xml.Linq;

    public class Copybook
    {
        #region Inner Types

        public enum CopybookScope
        {
            TRANSACTION,
            PLAN,
            PLANGROUP,
            GLOBAL
        }

        #endregion

        #region Public Properties

        public CopybookScope Scope { get; set; }
        public XDocument Content { get; set; }

        // Virtual Names
        public string Name { get; set; }
        public string Guid { get; set; }

        #endregion
    }
}
