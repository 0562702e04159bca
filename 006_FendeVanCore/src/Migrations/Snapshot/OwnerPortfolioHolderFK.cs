namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class OwnerPortfolioHolderFK : DbMigration
    {
        public override void Up()
        {
            // Existing rows get ParticipantId 0, then their participant's id, which their own key
            // held, so that the foreign key below holds.
            AddColumn("Snapshot.tblOwner", "ParticipantId", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("Snapshot.tblPortfolioHolder", "ParticipantId", c => c.Int(nullable: false, defaultValue: 0));
            Sql("UPDATE Snapshot.tblOwner SET ParticipantId = OwnerId");
            Sql("UPDATE Snapshot.tblPortfolioHolder SET ParticipantId = PortfolioHolderId");
            // The link to tblParticipant is dropped before the primary keys change, and is added
            // back only once the new keys exist.
            DropForeignKey("Snapshot.tblOwner", "ParticipantId", "Snapshot.tblParticipant");
            DropForeignKey("Snapshot.tblPortfolioHolder", "ParticipantId", "Snapshot.tblParticipant");
            DropPrimaryKey("Snapshot.tblOwner");
            DropPrimaryKey("Snapshot.tblPortfolioHolder");
            // Rows are now keyed by their own id, so one participant can hold several owner or
            // portfolio holder rows.
            AddPrimaryKey("Snapshot.tblOwner", "OwnerId");
            AddPrimaryKey("Snapshot.tblPortfolioHolder", "PortfolioHolderId");
            // Each row now points at the participant its own key pointed at.
            AddForeignKey("Snapshot.tblOwner", "ParticipantId", "Snapshot.tblParticipant", "ParticipantId");
            AddForeignKey("Snapshot.tblPortfolioHolder", "ParticipantId", "Snapshot.tblParticipant", "ParticipantId");
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.tblPortfolioHolder", "ParticipantId", "Snapshot.tblParticipant");
            DropForeignKey("Snapshot.tblOwner", "ParticipantId", "Snapshot.tblParticipant");
            DropPrimaryKey("Snapshot.tblPortfolioHolder");
            DropPrimaryKey("Snapshot.tblOwner");
            // Each table is keyed on its own identifier again, which links to a participant under
            // the key's former name, and the added ParticipantId columns are removed.
            AddPrimaryKey("Snapshot.tblPortfolioHolder", "PortfolioHolderId");
            AddPrimaryKey("Snapshot.tblOwner", "OwnerId");
            AddForeignKey("Snapshot.tblPortfolioHolder", "PortfolioHolderId", "Snapshot.tblParticipant", "ParticipantId", name: "FK_Snapshot.tblPortfolioHolder_Snapshot.tblParticipant_ParticipantId");
            AddForeignKey("Snapshot.tblOwner", "OwnerId", "Snapshot.tblParticipant", "ParticipantId", name: "FK_Snapshot.tblOwner_Snapshot.tblParticipant_ParticipantId");
            DropColumn("Snapshot.tblPortfolioHolder", "ParticipantId");
            DropColumn("Snapshot.tblOwner", "ParticipantId");
        }
    }
}
