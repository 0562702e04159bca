/*
 * Migration context that builds the common model under the CaseTemplate schema.
 */
namespace FendeVan.Core.Models.DatabaseContexts.Migrations
{
    public class CaseTemplateMigrationDbContext : CommonMigrationDbContext
    {
        public CaseTemplateMigrationDbContext() : base("CaseTemplate")
        {
        }
    }
}
