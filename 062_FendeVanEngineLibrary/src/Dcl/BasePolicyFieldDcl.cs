/*
 * Holds one policy field: its composite key, type code and untyped value.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class BasePolicyFieldDcl
    {
        public PolicyFieldPk Id { get; set; }
        public string FieldTypeCode { get; set; }
        public object FieldValue { get; set; }
    }
}
