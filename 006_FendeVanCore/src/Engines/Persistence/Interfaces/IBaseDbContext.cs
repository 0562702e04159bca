namespace FendeVan.Shared.Engines.Persistence.Interfaces
{
    /// <summary>
    /// A database context the persistence engine reads, copies and deletes entities through.
    /// </summary>
    public interface IBaseDbContext
    {
    }
}
