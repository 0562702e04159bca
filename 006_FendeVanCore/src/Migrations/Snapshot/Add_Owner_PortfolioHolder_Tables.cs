namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class Add_Owner_PortfolioHolder_Tables : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Add_Owner_PortfolioHolder_Tables));
        
        string IMigrationMetadata.Id
        {
            get { return "201504132023081_Add_Owner_PortfolioHolder_Tables"; }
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
            CreateTable(
                "Snapshot.tblOwner",
                c => new
                    {
                        OwnerId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.OwnerId)
                // The participant's key, which OwnerPortfolioHolderFK drops when it gives the
                // table a ParticipantId of its own.
                .ForeignKey("Snapshot.tblParticipant", t => t.OwnerId, name: "FK_Snapshot.tblOwner_Snapshot.tblParticipant_ParticipantId");
            
            CreateTable(
                "Snapshot.tblPortfolioHolder",
                c => new
                    {
                        PortfolioHolderId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioHolderId)
                .ForeignKey("Snapshot.tblParticipant", t => t.PortfolioHolderId, name: "FK_Snapshot.tblPortfolioHolder_Snapshot.tblParticipant_ParticipantId");
            
        }
        
        public override void Down()
        {
            DropTable("Snapshot.tblPortfolioHolder");
            DropTable("Snapshot.tblOwner");
        }
    }
}
