namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// The context of the CaseTemplate schema, as the context factory hands it out.
    /// </summary>
    public interface ICaseTemplateDbContext : IFendeVanDbContext
    {
    }
}
