/*
 * Creates StructureTransfer, which pairs source and destination structure nodes under an
 * IEElementMapping row. It also adds two required booleans, ResetSourceValue on
 * StructureAttMapping and HasStructRestrictedAtt on IEElementMapping. Down removes the three
 * foreign keys, then their indexes, then the two columns, and drops the table last.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ElteVikMigrationCaseTemplate303 : DbMigration
    {
        public override void Up()
        {
            // Only IEElementMappingID and the two structure IDs get foreign keys and indexes. The
            // node, version and name columns are plain values that the database does not check
            // against other tables. Both node name columns are required and limited to 50
            // characters.
            CreateTable(
                "StructureTransfer",
                c => new
                    {
                        StructureTransferID = c.Int(nullable: false, identity: true),
                        IEElementMappingID = c.Int(nullable: false),
                        SrcStructureID = c.Int(nullable: false),
                        SrcStructureNodeID = c.Int(nullable: false),
                        SrcStructureVerID = c.Int(nullable: false),
                        SrcParentStructureNodeID = c.Int(nullable: false),
                        SrcParentStructureNodeName = c.String(nullable: false, maxLength: 50),
                        DestStructureID = c.Int(nullable: false),
                        DestStructureNodeID = c.Int(nullable: false),
                        DestStructureVerID = c.Int(nullable: false),
                        DestStructureNodeName = c.String(nullable: false, maxLength: 50),
                        MustTransfer = c.Boolean(nullable: false),
                        IsTransferChild = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.StructureTransferID)
                .ForeignKey("Structure", t => t.DestStructureID)
                .ForeignKey("Structure", t => t.SrcStructureID)
                .ForeignKey("IEElementMapping", t => t.IEElementMappingID)
                .Index(t => t.IEElementMappingID)
                .Index(t => t.SrcStructureID)
                .Index(t => t.DestStructureID);
            
            // StructureAttMapping is created by the CaseTemplate301 migration, which EF applies
            // earlier because migrations run in the order of their Id.
            AddColumn("StructureAttMapping", "ResetSourceValue", c => c.Boolean(nullable: false));
            AddColumn("IEElementMapping", "HasStructRestrictedAtt", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Constraints are removed before the indexes on the same columns, and the table is
            // dropped only after both are gone.
            DropForeignKey("StructureTransfer", "IEElementMappingID", "IEElementMapping");
            DropForeignKey("StructureTransfer", "SrcStructureID", "Structure");
            DropForeignKey("StructureTransfer", "DestStructureID", "Structure");
            DropIndex("StructureTransfer", new[] { "DestStructureID" });
            DropIndex("StructureTransfer", new[] { "SrcStructureID" });
            DropIndex("StructureTransfer", new[] { "IEElementMappingID" });
            // The columns are dropped in the reverse of the order Up adds them.
            DropColumn("IEElementMapping", "HasStructRestrictedAtt");
            DropColumn("StructureAttMapping", "ResetSourceValue");
            DropTable("StructureTransfer");
        }
    }
}
