/*
 * Splits a stored binary document into a definition and its data. BinaryDocumentDef holds the key,
 * type, name, policy id, dates and illustration level, and BinaryDocumentData holds the raw bytes.
 */
using System;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class BinaryDocumentData
    {
        /// <summary>
        /// Both classes carry a DocumentId and reference each other, pairing one data row with one
        /// definition.
        /// </summary>
        public int DocumentId { get; set; }
        public byte[] DocumentData { get; set; }

        #region Navigation properties
        public virtual BinaryDocumentDef BinaryDocumentDef { get; set; }
        #endregion
    }

    public class BinaryDocumentDef
    {
        public int DocumentId { get; set; }
        public string DocumentKey { get; set; }
        public BinaryDocumentType DocumentType { get; set; }
        public string DocumentName { get; set; }
        public int PolicyId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string IllustrationLevel { get; set; }
        #region Navigation properties
        public virtual BinaryDocumentData BinaryDocumentData { get; set; }
        public virtual Policy Policy { get; set; }
        #endregion
    }
}
