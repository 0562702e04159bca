/*
 * Entity Framework 6 code-based migration that adds industry and profession reference tables, each
 * with a per-language name table, plus a professional-information table that points to a
 * profession. It then links policy rows to that information and adds two one-character columns to
 * coverage rows. Up builds the schema, and Down removes it in reverse. The other half of this
 * partial class, in the designer file, supplies the migration Id and reads the target model from
 * resources.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_L4 : DbMigration
    {
        /// <summary>
        /// New tables are created first, then the new columns on existing tables. On tblPolicy the
        /// index is created before the foreign key that uses the same column.
        /// </summary>
        public override void Up()
        {
            // IdProfession is nullable, so a record may exist without a profession. Revenu is
            // decimal(7,2), so its largest value is 99999.99.
            CreateTable(
                "Common.IEBT2008_RenseignementProfessionnel",
                c => new
                    {
                        IdRenseignementProfessionnel = c.Int(nullable: false, identity: true),
                        IdProfession = c.Int(),
                        Classe = c.String(maxLength: 2),
                        EstClasseRelevee = c.Boolean(nullable: false),
                        Revenu = c.Decimal(precision: 7, scale: 2),
                    })
                .PrimaryKey(t => t.IdRenseignementProfessionnel)
                .ForeignKey("dbo.IEBT1020_Profession", t => t.IdProfession)
                .Index(t => t.IdProfession);
            
            // CodeProfession is required and at most 5 characters. Rente is decimal(5,2), which
            // caps it at 999.99. A null DateExpiration leaves a row open-ended after
            // DateEffective.
            CreateTable(
                "dbo.IEBT1020_Profession",
                c => new
                    {
                        IdProfession = c.Int(nullable: false, identity: true),
                        CodeProfession = c.String(nullable: false, maxLength: 5),
                        IdIndustrie = c.Int(nullable: false),
                        Classe = c.String(maxLength: 2),
                        EstRelevable = c.Boolean(nullable: false),
                        Rente = c.Decimal(precision: 5, scale: 2),
                        DateEffective = c.DateTime(nullable: false),
                        DateExpiration = c.DateTime(),
                        RegleIndemnisation = c.Int(),
                    })
                .PrimaryKey(t => t.IdProfession)
                .ForeignKey("dbo.IEBT1018_Industrie", t => t.IdIndustrie)
                .Index(t => t.IdIndustrie);
            
            // Industrie is the parent of both Profession and IndustrieNom, and each of them
            // references it with a required IdIndustrie.
            CreateTable(
                "dbo.IEBT1018_Industrie",
                c => new
                    {
                        IdIndustrie = c.Int(nullable: false, identity: true),
                        CodeIndustrie = c.String(nullable: false, maxLength: 5),
                    })
                .PrimaryKey(t => t.IdIndustrie);
            
            // Each row gives an industry's name in one language, identified by a required code of
            // up to 2 characters.
            CreateTable(
                "dbo.IEBT1019_IndustrieNom",
                c => new
                    {
                        IdIndustrieNom = c.Int(nullable: false, identity: true),
                        IdIndustrie = c.Int(nullable: false),
                        CodeLangue = c.String(nullable: false, maxLength: 2),
                        Nom = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.IdIndustrieNom)
                .ForeignKey("dbo.IEBT1018_Industrie", t => t.IdIndustrie)
                .Index(t => t.IdIndustrie);
            
            // MotsCles is nullable and has no length limit, unlike the required Nom.
            CreateTable(
                "dbo.IEBT1021_ProfessionNom",
                c => new
                    {
                        IdProfessionNom = c.Int(nullable: false, identity: true),
                        IdProfession = c.Int(nullable: false),
                        CodeLangue = c.String(nullable: false, maxLength: 2),
                        Nom = c.String(nullable: false),
                        MotsCles = c.String(),
                    })
                .PrimaryKey(t => t.IdProfessionNom)
                .ForeignKey("dbo.IEBT1020_Profession", t => t.IdProfession)
                .Index(t => t.IdProfession);
            
            // The new column is nullable, so existing policy rows stay valid without a value.
            AddColumn("Common.tblPolicy", "IdRenseignementProfessionnel", c => c.Int());
            AddColumn("Common.tblCoverage", "PeriodeAttente", c => c.String(maxLength: 1));
            AddColumn("Common.tblCoverage", "PeriodeIndemnisation", c => c.String(maxLength: 1));
            CreateIndex("Common.tblPolicy", "IdRenseignementProfessionnel");
            AddForeignKey("Common.tblPolicy", "IdRenseignementProfessionnel", "Common.IEBT2008_RenseignementProfessionnel", "IdRenseignementProfessionnel");
        }
        
        /// <summary>
        /// Foreign keys are dropped first, because a referenced table cannot be dropped while a
        /// constraint still points at it.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.IEBT1021_ProfessionNom", "IdProfession", "dbo.IEBT1020_Profession");
            DropForeignKey("dbo.IEBT1019_IndustrieNom", "IdIndustrie", "dbo.IEBT1018_Industrie");
            DropForeignKey("Common.tblPolicy", "IdRenseignementProfessionnel", "Common.IEBT2008_RenseignementProfessionnel");
            DropForeignKey("Common.IEBT2008_RenseignementProfessionnel", "IdProfession", "dbo.IEBT1020_Profession");
            DropForeignKey("dbo.IEBT1020_Profession", "IdIndustrie", "dbo.IEBT1018_Industrie");
            DropIndex("dbo.IEBT1021_ProfessionNom", new[] { "IdProfession" });
            DropIndex("dbo.IEBT1019_IndustrieNom", new[] { "IdIndustrie" });
            DropIndex("dbo.IEBT1020_Profession", new[] { "IdIndustrie" });
            DropIndex("Common.IEBT2008_RenseignementProfessionnel", new[] { "IdProfession" });
            DropIndex("Common.tblPolicy", new[] { "IdRenseignementProfessionnel" });
            // Dropping these columns discards any values stored in them since Up ran.
            DropColumn("Common.tblCoverage", "PeriodeIndemnisation");
            DropColumn("Common.tblCoverage", "PeriodeAttente");
            DropColumn("Common.tblPolicy", "IdRenseignementProfessionnel");
            // Industrie can be dropped before Profession here because the constraint between them
            // was already removed earlier in Down.
            DropTable("dbo.IEBT1021_ProfessionNom");
            DropTable("dbo.IEBT1019_IndustrieNom");
            DropTable("dbo.IEBT1018_Industrie");
            DropTable("dbo.IEBT1020_Profession");
            DropTable("Common.IEBT2008_RenseignementProfessionnel");
        }
    }
}
