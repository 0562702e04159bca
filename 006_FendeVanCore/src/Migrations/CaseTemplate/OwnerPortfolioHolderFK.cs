namespace FendeVan.Core.Migrations.CaseTemplate
{
using System.Data.Entity.Migrations;
    
    public partial class OwnerPortfolioHolderFK : DbMigration
    {
        public override void Up()
        {
            // Both tables gain a required ParticipantId first, because the new foreign keys and
            // the reversed primary keys in Down are built on it.
            AddColumn("CaseTemplate.tblOwner", "ParticipantId", c => c.Int(nullable: false));
            AddColumn("CaseTemplate.tblPortfolioHolder", "ParticipantId", c => c.Int(nullable: false));
            // The foreign keys are dropped before the primary keys, so the old keys are free to be
            // removed. Each table is then keyed on its own identifier and links to a participant
            // by ParticipantId.
            DropForeignKey("CaseTemplate.tblOwner", "ParticipantId", "CaseTemplate.tblParticipant");
            DropForeignKey("CaseTemplate.tblPortfolioHolder", "ParticipantId", "CaseTemplate.tblParticipant");
            DropPrimaryKey("CaseTemplate.tblOwner");
            DropPrimaryKey("CaseTemplate.tblPortfolioHolder");
            AddPrimaryKey("CaseTemplate.tblOwner", "OwnerId");
            AddPrimaryKey("CaseTemplate.tblPortfolioHolder", "PortfolioHolderId");
            AddForeignKey("CaseTemplate.tblOwner", "ParticipantId", "CaseTemplate.tblParticipant", "ParticipantId");
            AddForeignKey("CaseTemplate.tblPortfolioHolder", "ParticipantId", "CaseTemplate.tblParticipant", "ParticipantId");
        }
        
        public override void Down()
        {
            // The steps mirror Up in reverse order. ParticipantId becomes the primary key again,
            // so each participant can have at most one owner row and one portfolio-holder row.
            DropForeignKey("CaseTemplate.tblPortfolioHolder", "ParticipantId", "CaseTemplate.tblParticipant");
            DropForeignKey("CaseTemplate.tblOwner", "ParticipantId", "CaseTemplate.tblParticipant");
            DropPrimaryKey("CaseTemplate.tblPortfolioHolder");
            DropPrimaryKey("CaseTemplate.tblOwner");
            AddPrimaryKey("CaseTemplate.tblPortfolioHolder", "ParticipantId");
            AddPrimaryKey("CaseTemplate.tblOwner", "ParticipantId");
            AddForeignKey("CaseTemplate.tblPortfolioHolder", "ParticipantId", "CaseTemplate.tblParticipant", "ParticipantId");
            AddForeignKey("CaseTemplate.tblOwner", "ParticipantId", "CaseTemplate.tblParticipant", "ParticipantId");
        }
    }
}
