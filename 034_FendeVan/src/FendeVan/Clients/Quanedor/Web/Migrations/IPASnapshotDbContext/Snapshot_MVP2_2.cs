namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Snapshot_MVP2_2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_MVP2_2));

        string IMigrationMetadata.Id
        {
            get { return "201904102043473_Snapshot_MVP2_2"; }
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
            AddColumn("Snapshot.tblPolicy", "IdParcours", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "IdParcours");
        }
    }
}
