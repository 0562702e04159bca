namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// The context that holds the tables shared by all schemas (agents, roles, desktop tokens...),
    /// as the factory hands it out for SchemaName.Shared.
    /// </summary>
    public interface ISharedDbContext : IFendeVanDbContext
    {
    }
}
