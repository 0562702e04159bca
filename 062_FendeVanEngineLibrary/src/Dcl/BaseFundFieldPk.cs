/*
 * Keys a fund field by the fund's Guid string and the field name.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class BaseFundFieldPk
    {
        // Primary Key
        public string FundGuid { get; set; }

        // Primary Key
        public string FieldName { get; set; }
    }
}
