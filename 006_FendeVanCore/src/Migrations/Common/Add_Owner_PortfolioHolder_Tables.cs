/*
 * Creates Common.tblOwner and Common.tblPortfolioHolder. Each holds only an int identity key, and
 * that key is also a foreign key to the primary key of Common.tblParticipant. Down drops both
 * tables.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class Add_Owner_PortfolioHolder_Tables : DbMigration
    {
        public override void Up()
        {
            // Both tables start with an identity key that is the participant's (the keys that
            // OwnerPortfolioHolderFK drops when it gives them a ParticipantId of their own).
            CreateTable(
                "Common.tblOwner",
                c => new
                    {
                        OwnerId = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.OwnerId)
                .ForeignKey("Common.tblParticipant", t => t.OwnerId, name: "FK_Common.tblOwner_Common.tblParticipant_ParticipantId");
            
            // Both foreign keys are given explicit names in the FK_{table}_{principal}_{column}
            // pattern, with ParticipantId as the column, even though they sit on OwnerId and
            // PortfolioHolderId. That is why DropForeignKey on ParticipantId in
            // OwnerPortfolioHolderFK resolves to these constraints.
            CreateTable(
                "Common.tblPortfolioHolder",
                c => new
                    {
                        PortfolioHolderId = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.PortfolioHolderId)
                .ForeignKey("Common.tblParticipant", t => t.PortfolioHolderId, name: "FK_Common.tblPortfolioHolder_Common.tblParticipant_ParticipantId");

        }
        
        public override void Down()
        {
            DropTable("Common.tblPortfolioHolder");
            DropTable("Common.tblOwner");
        }
    }
}
