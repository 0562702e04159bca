using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class InitialIPASnapshot : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitialIPASnapshot));
        
        string IMigrationMetadata.Id
        {
            get { return "201601251638561_InitialIPASnapshot"; }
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
        }
        
        public override void Down()
        {
        }
    }
}
