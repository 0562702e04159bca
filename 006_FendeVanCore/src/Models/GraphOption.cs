/*
 * Defines a graph option key with a string default value, scoped by product code.
 */
namespace FendeVan.Core.Models
{
    public class GraphOption
    {
        public int GraphOptionId { get; set; }
        public string GraphOptionKey { get; set; }
        public string DefaultValue { get; set; }
        public string ProductCode { get; set; }
    }
}
