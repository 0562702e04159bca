using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    /// <summary>
    /// Names one report value: its header key, the key of the value in the calculation response,
    /// its scenario and owning entity, and how it is shown.
    /// </summary>
    public class DataItemHeader
    {
        public string HeaderKey { get; set; }
        public string CalcResponseKey { get; set; }
        public string Scenario { get; set; }
        public int? EntityId { get; set; }
        public EntityType EntityType { get; set; }
        public bool IsPercentage { get; set; }
        public bool IsFixed { get; set; }
    }
}
