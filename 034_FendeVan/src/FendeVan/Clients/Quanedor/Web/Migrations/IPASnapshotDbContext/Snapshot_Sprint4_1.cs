namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Snapshot_Sprint4_1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_Sprint4_1));
        
        public override void Up()
        {
            AddColumn("Snapshot.tblPolicy", "IPA_DernierNoPersonneMorale", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "IPA_DernierNoPersonneMorale");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201603101603333_Snapshot_Sprint4_1"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
