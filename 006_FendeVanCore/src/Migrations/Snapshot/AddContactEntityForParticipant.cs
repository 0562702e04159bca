/*
 * Creates the Snapshot.tblContact table, tied to Snapshot.tblParticipant by a foreign key on
 * ParticipantId, and drops it on rollback.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddContactEntityForParticipant : DbMigration
    {
        public override void Up()
        {
            // ContactId is the primary key but is not declared as identity, so each insert must
            // supply its value; all string columns are nullable with length caps, such as 7 for
            // Position.
            CreateTable(
                "Snapshot.tblContact",
                c => new
                    {
                        ContactId = c.Int(nullable: false),
                        ParticipantId = c.Int(nullable: false),
                        FirstName = c.String(maxLength: 30),
                        LastName = c.String(maxLength: 30),
                        Position = c.String(maxLength: 7),
                        Mail = c.String(maxLength: 30),
                        Tel = c.String(maxLength: 30),
                        Contact = c.String(maxLength: 200),
                    })
                .PrimaryKey(t => t.ContactId)
                .ForeignKey("Snapshot.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
        }
        
        public override void Down()
        {
            // The foreign key and index are removed before the table, the reverse of the order Up
            // created them in.
            DropForeignKey("Snapshot.tblContact", "ParticipantId", "Snapshot.tblParticipant");
            DropIndex("Snapshot.tblContact", new[] { "ParticipantId" });
            DropTable("Snapshot.tblContact");
        }
    }
}
