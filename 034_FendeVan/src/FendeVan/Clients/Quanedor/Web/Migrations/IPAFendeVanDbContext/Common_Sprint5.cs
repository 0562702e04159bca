/*
 * Links dbo.tblAgent rows to dbo.IPAReseau and adds a coverage date and two report-option columns.
 * It also cuts IPA_RaisonSocialeNom from 100 to 50 characters. Down undoes each step in reverse
 * order.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint5 : DbMigration
    {
        public override void Up()
        {
            // Existing agents get the value 1, so the foreign key added below succeeds only if
            // dbo.IPAReseau has a row with IPA_ReseauId 1.
            AddColumn("dbo.tblAgent", "IPA_ReseauId", c => c.Int(nullable: false, defaultValue: 1));
            AddColumn("Common.tblCoverage", "IPA_DateTarification", c => c.DateTime());
            AddColumn("dbo.tblReportOption", "IPA_Groupe", c => c.String(maxLength: 50));
            AddColumn("dbo.tblReportOption", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            // Shrinking the column needs every stored name to fit in 50 characters. Down restores
            // the 100 limit.
            AlterColumn("Common.IPAPersonneMorale", "IPA_RaisonSocialeNom", c => c.String(nullable: false, maxLength: 50));
            CreateIndex("dbo.tblAgent", "IPA_ReseauId");
            AddForeignKey("dbo.tblAgent", "IPA_ReseauId", "dbo.IPAReseau", "IPA_ReseauId");
        }
        
        public override void Down()
        {
            // The key and index are removed before the column they cover is dropped.
            DropForeignKey("dbo.tblAgent", "IPA_ReseauId", "dbo.IPAReseau");
            DropIndex("dbo.tblAgent", new[] { "IPA_ReseauId" });
            AlterColumn("Common.IPAPersonneMorale", "IPA_RaisonSocialeNom", c => c.String(nullable: false, maxLength: 100));
            DropColumn("dbo.tblReportOption", "Discriminator");
            DropColumn("dbo.tblReportOption", "IPA_Groupe");
            DropColumn("Common.tblCoverage", "IPA_DateTarification");
            DropColumn("dbo.tblAgent", "IPA_ReseauId");
        }
    }
}
