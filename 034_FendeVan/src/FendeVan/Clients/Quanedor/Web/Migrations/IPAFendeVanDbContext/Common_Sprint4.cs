/*
 * Adds a Common.IPAPersonneMorale table tied to policies, and gives the participant, policy and
 * coverage tables a nullable IPA field plus a Discriminator column each. Down undoes every change.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint4 : DbMigration
    {
        public override void Up()
        {
            // Each row belongs to one policy through IPA_PolicyId. The index speeds lookups by
            // policy, and the foreign key rejects rows whose policy is missing from
            // Common.tblPolicy.
            CreateTable(
                "Common.IPAPersonneMorale",
                c => new
                    {
                        IPA_PersonneMoraleId = c.Int(nullable: false, identity: true),
                        IPA_PolicyId = c.Int(nullable: false),
                        IPA_RaisonSocialeNom = c.String(nullable: false, maxLength: 100),
                        IPA_TypeRaisonSociale = c.Int(nullable: false),
                        IPA_EstPreneur = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_PersonneMoraleId)
                .ForeignKey("Common.tblPolicy", t => t.IPA_PolicyId)
                .Index(t => t.IPA_PolicyId);
            
            // The IPA columns are nullable, so existing rows need no value. The required
            // Discriminator column is the one Entity Framework reads to tell which derived type a
            // row holds.
            AddColumn("Common.tblParticipant", "IPA_EstPreneur", c => c.Boolean());
            AddColumn("Common.tblParticipant", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            AddColumn("Common.tblPolicy", "IPA_CodeProvince", c => c.Int());
            AddColumn("Common.tblPolicy", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            AddColumn("Common.tblCoverage", "IPA_OffrePreferentielle", c => c.Boolean());
            AddColumn("Common.tblCoverage", "Discriminator", c => c.String(nullable: false, maxLength: 128));
        }
        
        public override void Down()
        {
            // Runs in the reverse order of Up, removing the key and index before the columns and
            // table they sit on.
            DropForeignKey("Common.IPAPersonneMorale", "IPA_PolicyId", "Common.tblPolicy");
            DropIndex("Common.IPAPersonneMorale", new[] { "IPA_PolicyId" });
            DropColumn("Common.tblCoverage", "Discriminator");
            DropColumn("Common.tblCoverage", "IPA_OffrePreferentielle");
            DropColumn("Common.tblPolicy", "Discriminator");
            DropColumn("Common.tblPolicy", "IPA_CodeProvince");
            DropColumn("Common.tblParticipant", "Discriminator");
            DropColumn("Common.tblParticipant", "IPA_EstPreneur");
            DropTable("Common.IPAPersonneMorale");
        }
    }
}
