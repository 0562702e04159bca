/*
 * Entity Framework migration that creates the CaseTemplate.tblContact table, where each contact
 * row belongs to one participant through a required foreign key; Down removes it again.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddContactEntityForParticipant : DbMigration
    {
        public override void Up()
        {
            // ContactId is the primary key but is not declared as identity, so inserts must supply
            // its value; ParticipantId gets an index for the foreign key.
            CreateTable(
                "CaseTemplate.tblContact",
                c => new
                    {
                        ContactId = c.Int(nullable: false),
                        ParticipantId = c.Int(nullable: false),
                        ContactTypeCode = c.String(maxLength: 30),
                        AgentNumber = c.String(maxLength: 30),
                        ChannelRef = c.String(maxLength: 7),
                        ApplicationNumber = c.String(maxLength: 30),
                        ClientNumber = c.String(maxLength: 30),
                        Txt = c.String(maxLength: 200),
                    })
                .PrimaryKey(t => t.ContactId)
                .ForeignKey("CaseTemplate.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
        }
        
        public override void Down()
        {
            // Undoes Up in reverse order: foreign key first, then its index, then the table.
            DropForeignKey("CaseTemplate.tblContact", "ParticipantId", "CaseTemplate.tblParticipant");
            DropIndex("CaseTemplate.tblContact", new[] { "ParticipantId" });
            DropTable("CaseTemplate.tblContact");
        }
    }
}
