namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class AddPremiumOptionsPropertiesToCoverage : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblCoverage", "PremiumOptionDuration", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PremiumOptionToAge", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblCoverage", "PremiumOptionToAge");
            DropColumn("Snapshot.tblCoverage", "PremiumOptionDuration");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201505222042292_AddPremiumOptionsPropertiesToCoverage"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(AddPremiumOptionsPropertiesToCoverage));
    }
}
