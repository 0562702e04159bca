namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class Removed_InsuredId_From_tblParticipant : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Removed_InsuredId_From_tblParticipant));
        
        string IMigrationMetadata.Id
        {
            get { return "201504131724427_Removed_InsuredId_From_tblParticipant"; }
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
            DropColumn("Snapshot.tblParticipant", "InsuredId");
        }
        
        public override void Down()
        {
            AddColumn("Snapshot.tblParticipant", "InsuredId", c => c.Int(nullable: false));
        }
    }
}
