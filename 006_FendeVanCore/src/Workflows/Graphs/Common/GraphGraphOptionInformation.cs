/*
 * Transport form of one graph option value; the update command reads only Value from it.
 */
namespace FendeVan.Core.Workflows.Graphs.Common
{
    public class GraphGraphOptionInformation
    {
        public int GraphGraphOptionId { get; set; }
        public string Value { get; set; }
        public string GraphOptionKey { get; set; }
        public string ProductCode { get; set; }
    }
}
