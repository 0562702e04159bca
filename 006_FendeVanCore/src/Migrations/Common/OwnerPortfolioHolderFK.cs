/*
 * Gives Common.tblOwner and Common.tblPortfolioHolder a ParticipantId column filled from each
 * row's own key, then moves their foreign key to Common.tblParticipant onto that column. Down
 * moves both tables' primary keys onto ParticipantId and rebuilds the foreign keys there.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class OwnerPortfolioHolderFK : DbMigration
    {
        public override void Up()
        {
            // Non-nullable columns on tables that already have rows get the column default, then
            // their participant's id, which their own key held, so the foreign keys below hold.
            AddColumn("Common.tblOwner", "ParticipantId", c => c.Int(nullable: false));
            AddColumn("Common.tblPortfolioHolder", "ParticipantId", c => c.Int(nullable: false));
            // For example, an owner row with OwnerId 7 gets ParticipantId 7.
            Sql("UPDATE Common.tblOwner SET ParticipantId = OwnerId");
            Sql("UPDATE Common.tblPortfolioHolder SET ParticipantId = PortfolioHolderId");

            // These calls resolve to FK_Common.tblOwner_Common.tblParticipant_ParticipantId and
            // the matching tblPortfolioHolder name, which are the constraints that
            // Add_Owner_PortfolioHolder_Tables created on the old key columns.
            DropForeignKey("Common.tblOwner", "ParticipantId", "Common.tblParticipant");
            DropForeignKey("Common.tblPortfolioHolder", "ParticipantId", "Common.tblParticipant");

            DropPrimaryKey("Common.tblOwner");
            DropPrimaryKey("Common.tblPortfolioHolder");

            AddPrimaryKey("Common.tblOwner", "OwnerId");
            AddPrimaryKey("Common.tblPortfolioHolder", "PortfolioHolderId");

            AddForeignKey("Common.tblOwner", "ParticipantId", "Common.tblParticipant", "ParticipantId");
            AddForeignKey("Common.tblPortfolioHolder", "ParticipantId", "Common.tblParticipant", "ParticipantId");
        }
        
        public override void Down()
        {
            DropForeignKey("Common.tblPortfolioHolder", "ParticipantId", "Common.tblParticipant");
            DropForeignKey("Common.tblOwner", "ParticipantId", "Common.tblParticipant");

            DropPrimaryKey("Common.tblPortfolioHolder");
            DropPrimaryKey("Common.tblOwner");

            // This step fails if two rows share a ParticipantId; rows that came through Up start
            // out distinct because each one copied its unique key.
            AddPrimaryKey("Common.tblPortfolioHolder", "ParticipantId");
            AddPrimaryKey("Common.tblOwner", "ParticipantId");

            AddForeignKey("Common.tblPortfolioHolder", "ParticipantId", "Common.tblParticipant", "ParticipantId");
            AddForeignKey("Common.tblOwner", "ParticipantId", "Common.tblParticipant", "ParticipantId");
        }
    }
}
