/*
 * An Entity Framework 6 code-first migration. Up creates eight tables, each with an identity
 * primary key, plus foreign keys and an index on every foreign key column. It then adds seven
 * nullable columns to tblBusinessCard and limits IPA_AdresseLigne1 to 100 characters. Down undoes
 * all of this in dependency order: foreign keys first, then indexes, then the tblBusinessCard
 * changes, then the tables. The partial class is completed by the designer file, which supplies
 * the migration Id and reads the Target model from resources.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class IPA_ContextSprint1 : DbMigration
    {
        /// <summary>
        /// Creating a table also registers its foreign keys and the indexes on the referencing
        /// columns. Child rows therefore need existing parent rows in tblAgent, tblRole, IPAReseau,
        /// IPACentreFinancier or IPADesignationPro.
        /// </summary>
        public override void Up()
        {
            // Columns carry the IPA_ prefix that Common_Sprint8Initial removes.
            CreateTable(
                "dbo.IPAAgentAssureur",
                c => new
                    {
                        IPA_AgentAssureurId = c.Int(nullable: false, identity: true),
                        IPA_Nom = c.String(maxLength: 100),
                        AgentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_AgentAssureurId)
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .Index(t => t.AgentId);
            
            // IPA_CodeSiteAdmin and IPA_CodeProvince are required integers, so every insert must
            // supply them.
            CreateTable(
                "dbo.IPACentreFinancier",
                c => new
                    {
                        IPA_CentreFinancierId = c.Int(nullable: false, identity: true),
                        IPA_ReseauId = c.Int(nullable: false),
                        IPA_CodeSiteAdmin = c.Int(nullable: false),
                        IPA_AdresseLigne1 = c.String(maxLength: 100),
                        IPA_AdresseLigne2 = c.String(maxLength: 100),
                        IPA_Ville = c.String(maxLength: 50),
                        IPA_CodePostal = c.String(maxLength: 7),
                        IPA_CodeProvince = c.Int(nullable: false),
                        IPA_Telephone = c.String(maxLength: 15),
                        IPA_Telecopieur = c.String(maxLength: 15),
                        IPA_Courriel = c.String(maxLength: 150),
                        IPA_CodeCentreFinancier = c.String(maxLength: 5),
                    })
                .PrimaryKey(t => t.IPA_CentreFinancierId)
                .ForeignKey("dbo.IPAReseau", t => t.IPA_ReseauId)
                .Index(t => t.IPA_ReseauId);
            
            // IPAReseau is the parent of IPACentreFinancier, IPADesignationPro, IPAReseauNom and
            // IPARoleReseau. IPA_CodeReseau is required but has no unique index, so two rows may
            // carry the same code.
            CreateTable(
                "dbo.IPAReseau",
                c => new
                    {
                        IPA_ReseauId = c.Int(nullable: false, identity: true),
                        IPA_CodeReseau = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_ReseauId);
            
            // One row per centre and language. No unique index on (IPA_CentreFinancierId,
            // IPA_CodeLangue) exists, so duplicate languages for one centre are accepted.
            CreateTable(
                "dbo.IPACentreFinancierNom",
                c => new
                    {
                        IPA_CentreFinancierNomId = c.Int(nullable: false, identity: true),
                        IPA_CodeLangue = c.String(maxLength: 2),
                        IPA_Nom = c.String(maxLength: 50),
                        IPA_CentreFinancierId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_CentreFinancierNomId)
                .ForeignKey("dbo.IPACentreFinancier", t => t.IPA_CentreFinancierId)
                .Index(t => t.IPA_CentreFinancierId);
            
            // Nothing here limits IPA_EstDefaut to a single true row per IPAReseau. Several
            // designations of one network can all be marked as default.
            CreateTable(
                "dbo.IPADesignationPro",
                c => new
                    {
                        IPA_DesignationProId = c.Int(nullable: false, identity: true),
                        IPA_EstDefaut = c.Boolean(nullable: false),
                        IPA_ReseauId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_DesignationProId)
                .ForeignKey("dbo.IPAReseau", t => t.IPA_ReseauId)
                .Index(t => t.IPA_ReseauId);
            
            // This table follows the same per-language name pattern as IPACentreFinancierNom, with
            // a two-character IPA_CodeLangue. The name here may hold up to 100 characters instead
            // of 50.
            CreateTable(
                "dbo.IPADesignationProNom",
                c => new
                    {
                        IPA_DesignationProNomId = c.Int(nullable: false, identity: true),
                        IPA_CodeLangue = c.String(maxLength: 2),
                        IPA_Nom = c.String(maxLength: 100),
                        IPA_DesignationProId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_DesignationProNomId)
                .ForeignKey("dbo.IPADesignationPro", t => t.IPA_DesignationProId)
                .Index(t => t.IPA_DesignationProId);
            
            // This table holds per-language names for IPAReseau. Deleting a network row needs its
            // name rows removed first, because the foreign key is added without cascade delete.
            CreateTable(
                "dbo.IPAReseauNom",
                c => new
                    {
                        IPA_ReseauNomId = c.Int(nullable: false, identity: true),
                        IPA_CodeLangue = c.String(maxLength: 2),
                        IPA_Nom = c.String(maxLength: 100),
                        IPA_ReseauId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_ReseauNomId)
                .ForeignKey("dbo.IPAReseau", t => t.IPA_ReseauId)
                .Index(t => t.IPA_ReseauId);
            
            // This table links IPAReseau to tblRole, and each foreign key column gets its own
            // index. No unique index covers the pair, so the same role can be linked to the same
            // network more than once.
            CreateTable(
                "dbo.IPARoleReseau",
                c => new
                    {
                        IPA_RoleReseauId = c.Int(nullable: false, identity: true),
                        IPA_CodeRoleIXRARIX = c.String(maxLength: 25),
                        RoleId = c.Int(nullable: false),
                        IPA_ReseauId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_RoleReseauId)
                .ForeignKey("dbo.IPAReseau", t => t.IPA_ReseauId)
                .ForeignKey("dbo.tblRole", t => t.RoleId)
                .Index(t => t.IPA_ReseauId)
                .Index(t => t.RoleId);
            
            // Every added column is nullable, since strings are nullable by default and c.Int()
            // lacks nullable: false. Existing tblBusinessCard rows therefore get NULL and need no
            // default value.
            AddColumn("dbo.tblBusinessCard", "IPA_AdresseLigne2", c => c.String(maxLength: 100));
            AddColumn("dbo.tblBusinessCard", "IPA_Ville", c => c.String(maxLength: 50));
            AddColumn("dbo.tblBusinessCard", "IPA_CodePostal", c => c.String(maxLength: 7));
            // IPA_CodeProvince is optional here but required in IPACentreFinancier, so copying a
            // card's address into a centre needs a value supplied.
            AddColumn("dbo.tblBusinessCard", "IPA_CodeProvince", c => c.Int());
            // The length limits here differ from IPACentreFinancier. The phone number may be 100
            // characters instead of 15, and fax and email have no limit. A card value can exceed
            // what a centre column accepts.
            AddColumn("dbo.tblBusinessCard", "IPA_Telephone", c => c.String(maxLength: 100));
            AddColumn("dbo.tblBusinessCard", "IPA_Telecopieur", c => c.String());
            AddColumn("dbo.tblBusinessCard", "IPA_Courriel", c => c.String());
            AlterColumn("dbo.tblBusinessCard", "IPA_AdresseLigne1", c => c.String(maxLength: 100));
        }
        
        /// <summary>
        /// Down must run in this order. A table still referenced by a foreign key constraint cannot
        /// be dropped, so every constraint is removed before any table.
        /// </summary>
        public override void Down()
        {
            // EF derives the constraint name from the dependent table, the principal table and the
            // column. Here it resolves to FK_dbo.IPARoleReseau_dbo.tblRole_RoleId, so the
            // arguments must match those used in Up.
            DropForeignKey("dbo.IPARoleReseau", "RoleId", "dbo.tblRole");
            DropForeignKey("dbo.IPARoleReseau", "IPA_ReseauId", "dbo.IPAReseau");
            DropForeignKey("dbo.IPAReseauNom", "IPA_ReseauId", "dbo.IPAReseau");
            DropForeignKey("dbo.IPADesignationProNom", "IPA_DesignationProId", "dbo.IPADesignationPro");
            DropForeignKey("dbo.IPADesignationPro", "IPA_ReseauId", "dbo.IPAReseau");
            DropForeignKey("dbo.IPACentreFinancierNom", "IPA_CentreFinancierId", "dbo.IPACentreFinancier");
            DropForeignKey("dbo.IPACentreFinancier", "IPA_ReseauId", "dbo.IPAReseau");
            DropForeignKey("dbo.IPAAgentAssureur", "AgentId", "dbo.tblAgent");
            // Index names follow the IX_ plus column convention, so this removes IX_RoleId on
            // IPARoleReseau.
            DropIndex("dbo.IPARoleReseau", new[] { "RoleId" });
            DropIndex("dbo.IPARoleReseau", new[] { "IPA_ReseauId" });
            DropIndex("dbo.IPAReseauNom", new[] { "IPA_ReseauId" });
            DropIndex("dbo.IPADesignationProNom", new[] { "IPA_DesignationProId" });
            DropIndex("dbo.IPADesignationPro", new[] { "IPA_ReseauId" });
            DropIndex("dbo.IPACentreFinancierNom", new[] { "IPA_CentreFinancierId" });
            DropIndex("dbo.IPACentreFinancier", new[] { "IPA_ReseauId" });
            DropIndex("dbo.IPAAgentAssureur", new[] { "AgentId" });
            // This restores IPA_AdresseLigne1 to an unbounded string, reversing the 100-character
            // limit set in Up. Rows written while the limit was in place are not affected.
            AlterColumn("dbo.tblBusinessCard", "IPA_AdresseLigne1", c => c.String());
            DropColumn("dbo.tblBusinessCard", "IPA_Courriel");
            DropColumn("dbo.tblBusinessCard", "IPA_Telecopieur");
            DropColumn("dbo.tblBusinessCard", "IPA_Telephone");
            DropColumn("dbo.tblBusinessCard", "IPA_CodeProvince");
            DropColumn("dbo.tblBusinessCard", "IPA_CodePostal");
            DropColumn("dbo.tblBusinessCard", "IPA_Ville");
            DropColumn("dbo.tblBusinessCard", "IPA_AdresseLigne2");
            // Child tables are dropped before their parents. Because the foreign keys are already
            // gone, the order no longer decides success.
            DropTable("dbo.IPARoleReseau");
            DropTable("dbo.IPAReseauNom");
            DropTable("dbo.IPADesignationProNom");
            DropTable("dbo.IPADesignationPro");
            DropTable("dbo.IPACentreFinancierNom");
            // IPAReseau can go before IPACentreFinancier only because that table's foreign key to
            // IPAReseau was already dropped.
            DropTable("dbo.IPAReseau");
            DropTable("dbo.IPACentreFinancier");
            DropTable("dbo.IPAAgentAssureur");
        }
    }
}
