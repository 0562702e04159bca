namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Snapshot_Sprint5 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_Sprint5));
        
        public override void Up()
        {
            AddColumn("Snapshot.tblCoverage", "IPA_DateTarification", c => c.DateTime());
            AlterColumn("Snapshot.IPAPersonneMorale", "IPA_RaisonSocialeNom", c => c.String(nullable: false, maxLength: 50));
        }
        
        public override void Down()
        {
            AlterColumn("Snapshot.IPAPersonneMorale", "IPA_RaisonSocialeNom", c => c.String(nullable: false, maxLength: 100));
            DropColumn("Snapshot.tblCoverage", "IPA_DateTarification");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201603310050269_Snapshot_Sprint5"; }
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
