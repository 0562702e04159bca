/*
 * Holds one named, typed field of an illustration transaction, keyed by the transaction guid.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class BaseIllustrationTransactionFieldDcl
    {
        public string IllustrationTransactionGuid { get; set; }
        public string FieldName { get; set; }
        public string FieldTypeCode { get; set; }
        public object FieldValue { get; set; }
    }
}
