/*
 * Both Up and Down are empty, so this migration alters no tables in either direction.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class AddedPolicyProductCodeInReportOptions : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
