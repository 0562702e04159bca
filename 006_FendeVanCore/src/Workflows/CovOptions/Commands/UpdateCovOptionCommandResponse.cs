using FendeVan.Core.Infrastructure.Types.Enums;

// ReSharper disable once CheckNamespace
namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    /// <summary>
    /// Result of a cov option update. EntityAction says whether the handler created, deleted or
    /// updated, and the handler fills EntityId only on create.
    /// </summary>
    public class UpdateCovOptionCommandResponse
    {
        public int? EntityId { get; set; }
        public EntityAction EntityAction { get; set; }
        public int ClientId { get; set; }
        public string CovOption { get; set; }
    }
}
