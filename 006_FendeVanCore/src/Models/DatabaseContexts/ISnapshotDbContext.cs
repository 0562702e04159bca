namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// The context of the Snapshot schema, as the context factory hands it out.
    /// </summary>
    public interface ISnapshotDbContext : IFendeVanDbContext
    {
    }
}
