/*
 * Extends the schema used by this context. Up adds a user-preference table that ties an agent to a
 * report option with a free-text value, search-name columns on agents, financial-centre and
 * network links on business cards, premium and commission adjustment columns on coverage, and a
 * network link and default flag on financial centres. Up then removes the agent's own
 * financial-centre column. Down undoes these steps in reverse dependency order.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint8 : DbMigration
    {
        public override void Up()
        {
            // The agent's foreign key and index on IdCentreFinancier must go before that column
            // can be dropped at the end of Up; SQL Server refuses to drop a column still
            // referenced by a constraint or index. The key keeps the name IPA_Rectification gave
            // it (Common_Sprint8Initial renamed the table and column, not the constraint).
            DropForeignKey("dbo.tblAgent", "IPA_CentreFinancierId", "dbo.IPACentreFinancier");
            DropIndex("dbo.tblAgent", new[] { "IdCentreFinancier" });
            // Each preference row points at one agent and one report option, and both foreign keys
            // are indexed. Valeur has no length limit and accepts null.
            CreateTable(
                "dbo.IEBT1009_PreferenceUtilisateur",
                c => new
                    {
                        IdPreferenceUtilisateur = c.Int(nullable: false, identity: true),
                        IdAgent = c.Int(nullable: false),
                        IdOptionRapport = c.Int(nullable: false),
                        Valeur = c.String(),
                    })
                .PrimaryKey(t => t.IdPreferenceUtilisateur)
                .ForeignKey("dbo.tblAgent", t => t.IdAgent)
                .ForeignKey("dbo.tblReportOption", t => t.IdOptionRapport)
                .Index(t => t.IdOptionRapport)
                .Index(t => t.IdAgent);
            
            AddColumn("dbo.tblAgent", "NomRecherche", c => c.String(maxLength: 200));
            AddColumn("dbo.tblAgent", "PrenomRecherche", c => c.String(maxLength: 200));
            AddColumn("dbo.tblBusinessCard", "IdCentreFinancier", c => c.Int());
            AddColumn("dbo.tblBusinessCard", "IdReseau", c => c.Int());
            AddColumn("Common.tblCoverage", "EcheancePrime", c => c.Int());
            AddColumn("Common.tblCoverage", "EstRMC", c => c.Boolean());
            // With precision 8 and scale 5, three digits remain before the decimal point, so the
            // largest value is 999.99999, and 12.5 is stored as 12.50000.
            AddColumn("Common.tblCoverage", "PourcentageAjustementPrime", c => c.Decimal(precision: 8, scale: 5));
            AddColumn("Common.tblCoverage", "DureeAjustementPrime", c => c.Int());
            // With precision 5 and scale 3, the largest value is 99.999, and 7.25 is stored as
            // 7.250.
            AddColumn("Common.tblCoverage", "PoucentageAjustementCommission", c => c.Decimal(precision: 5, scale: 3));
            AddColumn("Common.tblCoverage", "EstCotationSpeciale", c => c.Boolean());
            AddColumn("dbo.IEBT1002_CentreFinancier", "IdReseau", c => c.Int());
            // The column is non-nullable and the table may already hold rows, so existing rows
            // need a value; EF's SQL Server generator fills them with false.
            AddColumn("dbo.IEBT1002_CentreFinancier", "EstDefaut", c => c.Boolean(nullable: false));
            // The indexes and foreign keys must come after the AddColumn calls, because they can
            // only reference columns that already exist.
            CreateIndex("dbo.tblBusinessCard", "IdCentreFinancier");
            CreateIndex("dbo.tblBusinessCard", "IdReseau");
            CreateIndex("dbo.IEBT1002_CentreFinancier", "IdReseau");
            AddForeignKey("dbo.IEBT1002_CentreFinancier", "IdReseau", "dbo.IEBT1006_Reseau", "IdReseau");
            AddForeignKey("dbo.tblBusinessCard", "IdCentreFinancier", "dbo.IEBT1002_CentreFinancier", "IdCentreFinancier");
            AddForeignKey("dbo.tblBusinessCard", "IdReseau", "dbo.IEBT1006_Reseau", "IdReseau");
            // Any values held in this column are discarded here; nothing in Up copies them into
            // the new business-card column.
            DropColumn("dbo.tblAgent", "IdCentreFinancier");
        }
        
        public override void Down()
        {
            // The column comes back as a nullable int, and every existing agent gets null; the
            // values dropped by Up are not restored.
            AddColumn("dbo.tblAgent", "IdCentreFinancier", c => c.Int());
            // Foreign keys are removed before the indexes, columns and table they depend on, since
            // SQL Server blocks those drops while a constraint still references them.
            DropForeignKey("dbo.IEBT1009_PreferenceUtilisateur", "IdOptionRapport", "dbo.tblReportOption");
            DropForeignKey("dbo.IEBT1009_PreferenceUtilisateur", "IdAgent", "dbo.tblAgent");
            DropForeignKey("dbo.tblBusinessCard", "IdReseau", "dbo.IEBT1006_Reseau");
            DropForeignKey("dbo.tblBusinessCard", "IdCentreFinancier", "dbo.IEBT1002_CentreFinancier");
            DropForeignKey("dbo.IEBT1002_CentreFinancier", "IdReseau", "dbo.IEBT1006_Reseau");
            DropIndex("dbo.IEBT1009_PreferenceUtilisateur", new[] { "IdAgent" });
            DropIndex("dbo.IEBT1009_PreferenceUtilisateur", new[] { "IdOptionRapport" });
            DropIndex("dbo.IEBT1002_CentreFinancier", new[] { "IdReseau" });
            DropIndex("dbo.tblBusinessCard", new[] { "IdReseau" });
            DropIndex("dbo.tblBusinessCard", new[] { "IdCentreFinancier" });
            DropColumn("dbo.IEBT1002_CentreFinancier", "EstDefaut");
            DropColumn("dbo.IEBT1002_CentreFinancier", "IdReseau");
            DropColumn("Common.tblCoverage", "EstCotationSpeciale");
            DropColumn("Common.tblCoverage", "PoucentageAjustementCommission");
            DropColumn("Common.tblCoverage", "DureeAjustementPrime");
            DropColumn("Common.tblCoverage", "PourcentageAjustementPrime");
            DropColumn("Common.tblCoverage", "EstRMC");
            DropColumn("Common.tblCoverage", "EcheancePrime");
            DropColumn("dbo.tblBusinessCard", "IdReseau");
            DropColumn("dbo.tblBusinessCard", "IdCentreFinancier");
            DropColumn("dbo.tblAgent", "PrenomRecherche");
            DropColumn("dbo.tblAgent", "NomRecherche");
            DropTable("dbo.IEBT1009_PreferenceUtilisateur");
            // The index and key for the restored column are recreated last, once the column exists
            // again. The key name is built from these table and column names.
            CreateIndex("dbo.tblAgent", "IdCentreFinancier");
            AddForeignKey("dbo.tblAgent", "IdCentreFinancier", "dbo.IEBT1002_CentreFinancier", "IdCentreFinancier");
        }
    }
}
