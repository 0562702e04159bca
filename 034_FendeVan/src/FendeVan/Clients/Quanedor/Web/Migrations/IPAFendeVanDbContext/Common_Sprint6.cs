/*
 * Adds a required IPA_Rapport column of up to 50 characters to dbo.tblReportOption, with its
 * default given as SQL. Down drops it again.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint6 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.tblReportOption", "IPA_Rapport", c => c.String(nullable: false, maxLength: 50, defaultValueSql: ""));
        }
        
        public override void Down()
        {
            DropColumn("dbo.tblReportOption", "IPA_Rapport");
        }
    }
}
