/*
 * Creates StructureAttMapping, which links a source structure, node and attribute to a destination
 * one under an IEElementMapping row. It also adds eleven columns to six existing tables. Down
 * undoes all of this in reverse: first the new table's seven foreign keys, then its seven indexes,
 * then the added columns, and the table itself last.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ElteVikMigrationCaseTemplate301 : DbMigration
    {
        public override void Up()
        {
            // Each of the seven foreign keys has its own index. Structure, StructureNode and
            // StructureAtt are each referenced twice, once for the source side and once for the
            // destination. Those tables and IEElementMapping must exist before Up runs, since a
            // foreign key needs its target table. SrcLookupType and DestLookupType are required
            // strings of up to 50 characters.
            CreateTable(
                "StructureAttMapping",
                c => new
                    {
                        StructureAttMappingID = c.Int(nullable: false, identity: true),
                        IEElementMappingID = c.Int(nullable: false),
                        SrcStructureID = c.Int(nullable: false),
                        SrcStructureNodeID = c.Int(nullable: false),
                        SrcStructureAttID = c.Int(nullable: false),
                        SrcStrcutureVerID = c.Int(nullable: false),
                        DestStructureID = c.Int(nullable: false),
                        DestStructureNodeID = c.Int(nullable: false),
                        DestStructureAttID = c.Int(nullable: false),
                        DestStructureVerID = c.Int(nullable: false),
                        MustMapLookup = c.Boolean(nullable: false),
                        SrcLookupType = c.String(nullable: false, maxLength: 50),
                        DestLookupType = c.String(nullable: false, maxLength: 50),
                        AttMustCopy = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.StructureAttMappingID)
                .ForeignKey("Structure", t => t.DestStructureID)
                .ForeignKey("StructureAtt", t => t.DestStructureAttID)
                .ForeignKey("StructureNode", t => t.DestStructureNodeID)
                .ForeignKey("Structure", t => t.SrcStructureID)
                .ForeignKey("StructureAtt", t => t.SrcStructureAttID)
                .ForeignKey("StructureNode", t => t.SrcStructureNodeID)
                .ForeignKey("IEElementMapping", t => t.IEElementMappingID)
                .Index(t => t.IEElementMappingID)
                .Index(t => t.SrcStructureID)
                .Index(t => t.SrcStructureNodeID)
                .Index(t => t.SrcStructureAttID)
                .Index(t => t.DestStructureID)
                .Index(t => t.DestStructureNodeID)
                .Index(t => t.DestStructureAttID);
            
            // Rows already in these tables must receive a value for each new non-nullable column.
            // No default is given here, so that value depends on the SQL the migration provider
            // generates.
            AddColumn("IEElement", "Obsolete", c => c.Boolean(nullable: false));
            AddColumn("IEElementVer", "IsDefault", c => c.Boolean(nullable: false));
            AddColumn("IENode", "MustCopy", c => c.Boolean(nullable: false));
            // Precision 5 with scale 2 holds at most 999.99, three digits before the point and two
            // after, so a weight of 1000 does not fit.
            AddColumn("IENodeAtt", "Weight", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            AddColumn("IENodeAtt", "CopyLookupSelection", c => c.Boolean(nullable: false));
            AddColumn("IENodeAttMapping", "ResetWeight", c => c.Boolean(nullable: false));
            AddColumn("IENodeAttMapping", "ResetCopyLookupSelection", c => c.Boolean(nullable: false));
            // Precision 18 with scale 2 leaves sixteen digits before the decimal point.
            AddColumn("IEElementMapping", "MinSumInsured", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("IEElementMapping", "ARSCountryID", c => c.Int(nullable: false));
            // ARSProvinceID and ARSDistrictID are nullable, so existing rows can hold null in
            // them. ARSCountryID, added just above, is required.
            AddColumn("IEElementMapping", "ARSProvinceID", c => c.Int());
            AddColumn("IEElementMapping", "ARSDistrictID", c => c.Int());
        }
        
        /// <summary>
        /// Removes the seven foreign keys before the indexes on the same columns, and drops the
        /// table only after both.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("StructureAttMapping", "IEElementMappingID", "IEElementMapping");
            DropForeignKey("StructureAttMapping", "SrcStructureNodeID", "StructureNode");
            DropForeignKey("StructureAttMapping", "SrcStructureAttID", "StructureAtt");
            DropForeignKey("StructureAttMapping", "SrcStructureID", "Structure");
            DropForeignKey("StructureAttMapping", "DestStructureNodeID", "StructureNode");
            DropForeignKey("StructureAttMapping", "DestStructureAttID", "StructureAtt");
            DropForeignKey("StructureAttMapping", "DestStructureID", "Structure");
            DropIndex("StructureAttMapping", new[] { "DestStructureAttID" });
            DropIndex("StructureAttMapping", new[] { "DestStructureNodeID" });
            DropIndex("StructureAttMapping", new[] { "DestStructureID" });
            DropIndex("StructureAttMapping", new[] { "SrcStructureAttID" });
            DropIndex("StructureAttMapping", new[] { "SrcStructureNodeID" });
            DropIndex("StructureAttMapping", new[] { "SrcStructureID" });
            DropIndex("StructureAttMapping", new[] { "IEElementMappingID" });
            // The added columns are dropped in the reverse of the order Up adds them. No
            // constraint here refers to them, so they can go before the table drop.
            DropColumn("IEElementMapping", "ARSDistrictID");
            DropColumn("IEElementMapping", "ARSProvinceID");
            DropColumn("IEElementMapping", "ARSCountryID");
            DropColumn("IEElementMapping", "MinSumInsured");
            DropColumn("IENodeAttMapping", "ResetCopyLookupSelection");
            DropColumn("IENodeAttMapping", "ResetWeight");
            DropColumn("IENodeAtt", "CopyLookupSelection");
            DropColumn("IENodeAtt", "Weight");
            DropColumn("IENode", "MustCopy");
            DropColumn("IEElementVer", "IsDefault");
            DropColumn("IEElement", "Obsolete");
            // StructureAttMapping is dropped last, once every foreign key and index on it has been
            // removed.
            DropTable("StructureAttMapping");
        }
    }
}
