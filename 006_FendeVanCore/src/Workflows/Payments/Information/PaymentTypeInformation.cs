/*
 * Holds a string key and value pair plus a flag that says whether it is enabled.
 */
namespace FendeVan.Core.Workflows.Payments.Information
{
    public class PaymentTypeInformation
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public bool IsEnabled { get; set; }
    }
}
