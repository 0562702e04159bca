namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Snapshot_LMG : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_LMG));
        
        string IMigrationMetadata.Id
        {
            get { return "201708291509410_Snapshot_LMG"; }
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
