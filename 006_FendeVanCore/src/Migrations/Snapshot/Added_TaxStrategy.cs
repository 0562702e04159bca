namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class Added_TaxStrategy : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Added_TaxStrategy));
        
        string IMigrationMetadata.Id
        {
            get { return "201507101939141_Added_TaxStrategy"; }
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
            AddColumn("Snapshot.tblPolicy", "TaxStrategy", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "TaxStrategy");
        }
    }
}
