namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class Update_Coverage_Columns : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Update_Coverage_Columns));
        
        string IMigrationMetadata.Id
        {
            get { return "201508051621363_Update_Coverage_Columns"; }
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
            DropColumn("Snapshot.tblCoverage", "MaturityBenefitOption");
            AddColumn("Snapshot.tblCoverage", "MaturityBenefitOption", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblCoverage", "MaturityBenefitOption");
            AddColumn("Snapshot.tblCoverage", "MaturityBenefitOption", c => c.String());
        }
    }
}
