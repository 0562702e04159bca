namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Linq;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCaseTemplate201 : DbMigration, IMigrationMetadata
    {
        
        string IMigrationMetadata.Id
        {
            get { return "201602190644139_ElteVik_Migration_CaseTemplate_201"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return null; }
        }

        public override void Up()
        {
            CreateTable(
                "IEElementMapping",
                c => new
                {
                    IEElementMappingID = c.Int(nullable: false, identity: true),
                    SrcIEElementVerID = c.Int(nullable: false),
                    DestIEElementVerID = c.Int(nullable: false),
                    IsActive = c.Boolean(nullable: false),
                    Name = c.String(nullable: false, maxLength: 50),
                    Description = c.String(maxLength: 20),
                    PolicyTermID = c.Int(nullable: false),
                    ARSOccupancyID = c.Int(nullable: false),
                    ARSBuildingTypeID = c.Int(nullable: false),
                    IsDefault = c.Boolean(nullable: false),
                    CreateDate = c.DateTime(),
                    Obsolete = c.Boolean(nullable: false),
                    MinSumInsured = c.Decimal(nullable: false, precision: 18, scale: 2),
                    ARSCountryID = c.Int(nullable: false),
                    ARSProvinceID = c.Int(),
                    ARSDistrictID = c.Int(),
                    NodeMappingBranches = c.Int(nullable: false),
                    MustPassNotAllowed = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => t.IEElementMappingID)
                .ForeignKey("IEElement", t => t.DestIEElementVerID)
                .ForeignKey("IEElement", t => t.SrcIEElementVerID)
                .Index(t => t.SrcIEElementVerID)
                .Index(t => t.DestIEElementVerID);
            
            CreateTable(
                "IENodeMapping",
                c => new
                {
                    IENodeMappingID = c.Int(nullable: false, identity: true),
                    IEElementMappingID = c.Int(nullable: false),
                    IENodeMappingParentID = c.Int(nullable: false),
                    SrcIENodeVerID = c.Int(nullable: false),
                    DestIENodeVerID = c.Int(nullable: false),
                    MustCopy = c.Boolean(nullable: false),
                    IsCopyChild = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => t.IENodeMappingID)
                .ForeignKey("IENode", t => t.DestIENodeVerID)
                .ForeignKey("IEElementMapping", t => t.IEElementMappingID)
                .ForeignKey("IENode", t => t.SrcIENodeVerID)
                .Index(t => t.IEElementMappingID)
                .Index(t => t.SrcIENodeVerID)
                .Index(t => t.DestIENodeVerID);
            
            CreateTable(
                "IELookupMapping",
                c => new
                {
                    IELookupMappingID = c.Int(nullable: false, identity: true),
                    IENodeAttMappingID = c.Int(nullable: false),
                    ARSLookupItemID = c.Int(),
                    Weight = c.Decimal(precision: 5, scale: 2),
                    ARSBuildingTypeID = c.Int(),
                    ARSOccupancyID = c.Int(),
                    ARSCountryID = c.Int(),
                    ARSProvinceID = c.Int(),
                    ARSDistrictID = c.Int(),
                    BaseRate = c.Decimal(precision: 19, scale: 4),
                    CreditPct = c.Decimal(precision: 19, scale: 4),
                    CreditOrSurchargeTypeID = c.Int(),
                    CreditOrSurchargeDiscountPct = c.Decimal(precision: 19, scale: 4),
                    MinPremTypeID = c.Int(),
                    MinPremAmt = c.Decimal(precision: 19, scale: 4),
                    IntAgriPesticideCropChemModelTypeID = c.Int(),
                    ARSAgriCropUnitTypePriceRatioID = c.Int(),
                    ARSPaymodeID = c.Int(),
                    PopulateDefaultLookup = c.Boolean(nullable: false),
                })
                .PrimaryKey(t => t.IELookupMappingID)
                .ForeignKey("IENodeAttMapping", t => t.IENodeAttMappingID)
                .Index(t => t.IENodeAttMappingID);
            
            CreateTable(
                "CaseTemplate",
                c => new
                {
                    IEElementVerID = c.Int(nullable: false),
                    PolicyTermID = c.Int(nullable: false),
                    IsActive = c.Boolean(nullable: false),
                    Name = c.String(nullable: false, maxLength: 50),
                    Description = c.String(maxLength: 20),
                    ARSOccupancyID = c.Int(),
                    ARSBuildingTypeID = c.Int(),
                    IsDefault = c.Boolean(nullable: false),
                    CreateDate = c.DateTime(),
                    Obsolete = c.Boolean(nullable: false),
                    MinSumInsured = c.Decimal(nullable: false, precision: 18, scale: 2),
                    ARSCountryID = c.Int(nullable: false),
                    ARSProvinceID = c.Int(),
                    ARSDistrictID = c.Int(),
                    MustPassNotAllowed = c.Boolean(nullable: false),
                });
            
            CreateTable(
                "CaseTemplateNode",
                c => new
                {
                    CaseTemplateID = c.Int(nullable: false),
                    IEElementVerID = c.Int(nullable: false),
                    IENodeVerID = c.Int(nullable: false),
                    ParentIENodeVerID = c.Int(nullable: false),
                    NodeLevel = c.Int(nullable: false),
                    StructureID = c.Int(),
                    StructureNodeID = c.Int(),
                    SortOrder = c.Int(nullable: false),
                });
            
            CreateTable(
                "CaseTemplateAtt",
                c => new
                {
                    CaseTemplateID = c.Int(nullable: false),
                    IENodeAttVerID = c.Int(),
                    StructureAttVerID = c.Int(),
                    IENodeVerID = c.Int(nullable: false),
                    AttTypeID = c.Byte(),
                    ARSLookupItemID = c.Int(),
                    ValueAmt = c.Decimal(precision: 19, scale: 4),
                    ARSBuildingTypeID = c.Int(),
                    ARSOccupancyID = c.Int(),
                    ARSCountryID = c.Int(),
                    ARSProvinceID = c.Int(),
                    ARSDistrictID = c.Int(),
                    CreditOrSurchargeTypeID = c.Int(),
                    Weight = c.Decimal(precision: 5, scale: 2),
                    BaseRate = c.Decimal(precision: 19, scale: 4),
                    MinPremTypeID = c.Int(),
                    IntAgriPesticideCropChemModelTypeID = c.Int(),
                    ARSAgriCropUnitTypePriceRatioID = c.Int(),
                    ARSPaymodeID = c.Int(),
                    ParentCaseTemplateAttID = c.Int(),
                    ValueTypeID = c.Byte(),
                    ValueBool = c.Boolean(),
                    ValueInt = c.Int(),
                    SortOrder = c.Int(),
                    RowGuid = c.Guid(nullable: false),
                });
            
            CreateTable(
                "CaseTemplateStructure",
                c => new
                {
                    CaseTemplateID = c.Int(nullable: false),
                    ParentStructureNodeID = c.Int(),
                    StructureID = c.Int(nullable: false),
                    StructureNodeID = c.Int(nullable: false),
                    StructureVerID = c.Int(nullable: false),
                    StructureNodeName = c.String(maxLength: 50),
                    IENodeVerID = c.Int(),
                    IENodeAttVerID = c.Int(),
                    NodeLevel = c.Int(nullable: false),
                    MustCopy = c.Boolean(nullable: false),
                    IsCopyChild = c.Boolean(nullable: false),
                    ARSCountryID = c.Int(),
                    ARSProvinceID = c.Int(),
                    ARSDistrictID = c.Int(),
                });
            
            CreateTable(
                "CaseTemplatePolicyTerm",
                c => new
                {
                    CaseTemplateID = c.Int(nullable: false),
                    PolicyTermID = c.Int(nullable: false),
                    PaymentFrequencyID = c.Byte(nullable: false),
                });
            
            AddColumn("IENodeAtt", "MustMapLookup", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("IENodeMapping", "SrcIENodeVerID", "IENode");
            DropForeignKey("IENodeMapping", "IEElementMappingID", "IEElementMapping");
            DropForeignKey("IELookupMapping", "IENodeAttMappingID", "IENodeAttMapping");
            DropForeignKey("IENodeMapping", "DestIENodeVerID", "IENode");
            DropForeignKey("IEElementMapping", "SrcIEElementVerID", "IEElement");
            DropForeignKey("IEElementMapping", "DestIEElementVerID", "IEElement");
            DropIndex("IELookupMapping", new[] { "IENodeAttMappingID" });
            DropIndex("IENodeMapping", new[] { "DestIENodeVerID" });
            DropIndex("IENodeMapping", new[] { "SrcIENodeVerID" });
            DropIndex("IEElementMapping", new[] { "DestIEElementVerID" });
            DropIndex("IEElementMapping", new[] { "SrcIEElementVerID" });
            DropIndex("IENodeMapping", new[] { "IEElementMappingID" });
            DropColumn("IENodeAtt", "MustMapLookup");
            DropTable("CaseTemplatePolicyTerm");
            DropTable("CaseTemplateStructure");
            DropTable("CaseTemplateAtt");
            DropTable("CaseTemplateNode");
            DropTable("CaseTemplate");
            DropTable("IELookupMapping");
            DropTable("IENodeMapping");
            DropTable("IEElementMapping");
        }
    }
}
