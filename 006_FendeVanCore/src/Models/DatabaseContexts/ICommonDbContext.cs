namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// The context of the Common schema, as the context factory hands it out.
    /// </summary>
    public interface ICommonDbContext : IFendeVanDbContext
    {
    }
}
