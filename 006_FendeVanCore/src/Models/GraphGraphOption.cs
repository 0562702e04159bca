/*
 * Joins a graph to a graph option and stores the chosen Value for that option as a string.
 */
namespace FendeVan.Core.Models
{
    public class GraphGraphOption
    {
        public int GraphGraphOptionId { get; set; }
        public int GraphOptionId { get; set; }
        public string Value { get; set; }
        public int GraphId { get; set; }

        public virtual GraphOption GraphOption { get; set; }
        public virtual Graph Graph { get; set; }
    }
}
