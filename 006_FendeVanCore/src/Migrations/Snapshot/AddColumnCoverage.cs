namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class AddColumnCoverage : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddColumnCoverage));
        
        string IMigrationMetadata.Id
        {
            get { return "201507281955221_AddColumnCoverage"; }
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
            AddColumn("Snapshot.tblCoverage", "PremiumIncrease", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "MaturityBenefitOption", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblCoverage", "MaturityBenefitOption");
            DropColumn("Snapshot.tblCoverage", "PremiumIncrease");
        }
    }
}
