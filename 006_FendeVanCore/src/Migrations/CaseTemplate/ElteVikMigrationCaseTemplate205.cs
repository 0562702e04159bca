/*
 * Up adds three stand-alone tables, CaseTreeMapping, CaseElementMapping and OccupancyBldType, and
 * Down drops them again. None of them declares a foreign key or an extra index, only an identity
 * primary key, so neither method has constraints to handle and the order of the steps carries no
 * dependency.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ElteVikMigrationCaseTemplate205 : DbMigration
    {
        public override void Up()
        {
            // SrcElementNodeAttID is the only nullable column here. A row with no source attribute
            // stores null there, but its destination attribute is still required.
            CreateTable(
                "CaseTreeMapping",
                c => new
                    {
                        CaseTreeMappingID = c.Int(nullable: false, identity: true),
                        SrcIEElementVerID = c.Int(nullable: false),
                        DestIEElementVerID = c.Int(nullable: false),
                        SrcElementNodeID = c.Int(nullable: false),
                        DestElementNodeID = c.Int(nullable: false),
                        SrcElementNodeAttID = c.Int(),
                        DestElementNodeAttID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CaseTreeMappingID);
            
            // Only the two element node IDs may be null. The element version, case version and
            // VerPropertyIDMapping columns are required on every row.
            CreateTable(
                "CaseElementMapping",
                c => new
                    {
                        CaseElementMappingID = c.Int(nullable: false, identity: true),
                        SrcIEElementVerID = c.Int(nullable: false),
                        DestIEElementVerID = c.Int(nullable: false),
                        SourceCaseVersionID = c.Int(nullable: false),
                        DestCaseVersionID = c.Int(nullable: false),
                        SrcElementNodeID = c.Int(),
                        DestElementNodeID = c.Int(),
                        VerPropertyIDMapping = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CaseElementMappingID);
            
            // Prefix may be null and holds at most 20 characters. ActiveInd is required.
            CreateTable(
                "OccupancyBldType",
                c => new
                    {
                        OccupancyBldTypeID = c.Int(nullable: false, identity: true),
                        ARSOccupancyID = c.Int(nullable: false),
                        ARSBuildingTypeID = c.Int(nullable: false),
                        ActiveInd = c.Boolean(nullable: false),
                        Prefix = c.String(maxLength: 20),
                    })
                .PrimaryKey(t => t.OccupancyBldTypeID);
            
        }
        
        public override void Down()
        {
            // Tables are dropped in the reverse of their creation order.
            DropTable("OccupancyBldType");
            DropTable("CaseElementMapping");
            DropTable("CaseTreeMapping");
        }
    }
}
