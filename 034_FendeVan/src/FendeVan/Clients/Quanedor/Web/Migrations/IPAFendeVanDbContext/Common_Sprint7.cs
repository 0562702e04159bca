namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_Sprint7 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Common_Sprint7));
        
        string IMigrationMetadata.Id
        {
            get { return "201605181317353_Common_Sprint7"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("Common.tblInsuredCoverage", "IPA_UWClass", c => c.Int(nullable: false));
            AddColumn("Common.tblInsuredCoverage", "IPA_TobaccoUse", c => c.Boolean());
            AddColumn("Common.tblInsuredCoverage", "IPA_InsuredHasRating", c => c.Boolean());
            AddColumn("Common.tblInsuredCoverage", "IPA_PermTableRating", c => c.Int(nullable: false));
            AddColumn("Common.tblInsuredCoverage", "IPA_TempFlatExtra", c => c.Decimal(precision: 19, scale: 4, storeType: "money"));
            AddColumn("Common.tblInsuredCoverage", "IPA_TempFlatExtraDuration", c => c.Int(nullable: false));
            AddColumn("Common.tblInsuredCoverage", "Discriminator", c => c.String(nullable: false, maxLength: 128));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblInsuredCoverage", "Discriminator");
            DropColumn("Common.tblInsuredCoverage", "IPA_TempFlatExtraDuration");
            DropColumn("Common.tblInsuredCoverage", "IPA_TempFlatExtra");
            DropColumn("Common.tblInsuredCoverage", "IPA_PermTableRating");
            DropColumn("Common.tblInsuredCoverage", "IPA_InsuredHasRating");
            DropColumn("Common.tblInsuredCoverage", "IPA_TobaccoUse");
            DropColumn("Common.tblInsuredCoverage", "IPA_UWClass");
        }
    }
}
