/*
 * Input shapes for saving documents. The base holds the policy, the document key and whether to
 * save at once. The binary variant adds name, type, illustration level and bytes; the XML variant
 * adds illustration level and text.
 */
namespace FendeVan.Core.Workflows.Documents.Common
{
    public class BaseDocumentInformation
    {
        public int PolicyId { get; set; }

        public string DocumentKey { get; set; }

        public bool SaveToDatabase { get; set; }
    }
    public class BinaryDocumentInformation : BaseDocumentInformation
    {
        public string DocumentName { get; set; }

        public Core.Models.Constants.BinaryDocumentType DocumentType { get; set; }

        public string IllustrationLevel { get; set; }

        public byte[] Content { get; set; }
    }
    public class XmlDocumentInformation : BaseDocumentInformation
    {
        public string IllustrationLevel { get; set; }

        public string Content { get; set; }
    }
}
