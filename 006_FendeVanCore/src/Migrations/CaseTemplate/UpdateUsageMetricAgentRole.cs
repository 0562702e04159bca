/*
 * Empty migration: Up and Down change no schema and run no SQL, only recording this step.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class UpdateUsageMetricAgentRole : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
