/*
 * Pairs a policy guid with a field name to identify one policy field.
 */
namespace FendeVan.Engine.Library.Dcl
{
    public class BasePolicyFieldPk
    {
        public string PolicyGuid { get; set; }
        public string FieldName { get; set; }
    }
}
