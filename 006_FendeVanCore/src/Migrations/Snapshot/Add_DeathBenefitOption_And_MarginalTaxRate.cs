namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class Add_DeathBenefitOption_And_MarginalTaxRate : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblPolicy", "DeathBenefitOption", c => c.Int(nullable: true));
            AddColumn("Snapshot.tblPolicy", "MarginalTaxRate", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "MarginalTaxRate");
            DropColumn("Snapshot.tblPolicy", "DeathBenefitOption");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201506091432092_Add_DeathBenefitOption_And_MarginalTaxRate"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(Add_DeathBenefitOption_And_MarginalTaxRate));
    }
}
