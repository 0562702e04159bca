/*
 * Splits an XML document the same way as the binary documents. XmlDocumentDef carries the key,
 * policy id, dates and illustration level, and XmlDocumentData holds the XML text as a string.
 */
using System;

namespace FendeVan.Core.Models
{
    public class XmlDocumentData
    {
        /// <summary>
        /// DocumentId here matches the DocumentId of the XmlDocumentDef it references.
        /// </summary>
        public int DocumentId { get; set; }
        public string DocumentXml { get; set; }

        #region Navigation properties
        public virtual XmlDocumentDef XmlDocumentDef { get; set; }
        #endregion
    }

    public class XmlDocumentDef
    {
        public int DocumentId { get; set; }
        public string DocumentKey { get; set; }
        public int PolicyId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string IllustrationLevel { get; set; }
        #region Navigation properties
        public virtual XmlDocumentData XmlDocumentData { get; set; }

        public virtual Policy Policy { get; set; }
        #endregion
    }
}
