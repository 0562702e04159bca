/*
 * Carries one fund field: its key, type code and untyped value.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class BaseFundFieldDcl
    {
        // Primary Key
        public FundFieldPk Id { get; set; }

        public string FieldTypeCode { get; set; }

        public object FieldValue { get; set; }
    }
}
