namespace FendeVan.Core.Migrations.CaseTemplate
{
using System.Data.Entity.Migrations;
    
    public partial class OwnerPortfolioHolderFK : DbMigration
    {
        public override void Up()
        {
            // Both tables gain a required ParticipantId first, because the new foreign keys are
            // built on it.
            AddColumn("CaseTemplate.tblOwner", "ParticipantId", c => c.Int(nullable: false));
            AddColumn("CaseTemplate.tblPortfolioHolder", "ParticipantId", c => c.Int(nullable: false));
            // Existing rows get their participant's id, which their own key held.
            Sql("UPDATE CaseTemplate.tblOwner SET ParticipantId = OwnerId");
            Sql("UPDATE CaseTemplate.tblPortfolioHolder SET ParticipantId = PortfolioHolderId");
            // The tables were made without foreign keys (Add_Owner_PortfolioHolder_Tables), so
            // there is none to drop. Each table is then keyed on its own identifier and links to a
            // participant by ParticipantId.
            DropPrimaryKey("CaseTemplate.tblOwner");
            DropPrimaryKey("CaseTemplate.tblPortfolioHolder");
            AddPrimaryKey("CaseTemplate.tblOwner", "OwnerId");
            AddPrimaryKey("CaseTemplate.tblPortfolioHolder", "PortfolioHolderId");
            AddForeignKey("CaseTemplate.tblOwner", "ParticipantId", "CaseTemplate.tblParticipant", "ParticipantId");
            AddForeignKey("CaseTemplate.tblPortfolioHolder", "ParticipantId", "CaseTemplate.tblParticipant", "ParticipantId");
        }
        
        public override void Down()
        {
            // The steps mirror Up in reverse order. Each table is keyed on its own identifier with
            // no foreign key, as before Up, and the added ParticipantId columns are removed.
            DropForeignKey("CaseTemplate.tblPortfolioHolder", "ParticipantId", "CaseTemplate.tblParticipant");
            DropForeignKey("CaseTemplate.tblOwner", "ParticipantId", "CaseTemplate.tblParticipant");
            DropPrimaryKey("CaseTemplate.tblPortfolioHolder");
            DropPrimaryKey("CaseTemplate.tblOwner");
            AddPrimaryKey("CaseTemplate.tblPortfolioHolder", "PortfolioHolderId");
            AddPrimaryKey("CaseTemplate.tblOwner", "OwnerId");
            DropColumn("CaseTemplate.tblPortfolioHolder", "ParticipantId");
            DropColumn("CaseTemplate.tblOwner", "ParticipantId");
        }
    }
}
