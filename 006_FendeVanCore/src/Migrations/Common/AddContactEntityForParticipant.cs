/*
 * Creates the Common.tblContact table, whose rows each belong to one Common.tblParticipant row,
 * and removes it again on rollback.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Linq;
namespace FendeVan.Core.Migrations.Common {
    public partial class AddContactEntityForParticipant : DbMigration {
        public override void Up() {
            // ContactId is an identity key, and ParticipantId is required, so every contact must
            // reference an existing participant; ParticipantId also gets its own index for lookups
            // by participant.
            CreateTable(
                "Common.tblContact",
                c => new {
                    ContactId = c.Int(nullable: false, identity: true),
                    ParticipantId = c.Int(nullable: false),
                    Title = c.String(maxLength: 30),
                    FirstName = c.String(maxLength: 30),
                    Initial = c.String(maxLength: 7),
                    LastName = c.String(maxLength: 30),
                    JobTitle = c.String(maxLength: 30),
                    EmailAddress = c.String(maxLength: 200)
                })
                .PrimaryKey(t => t.ContactId)
                .ForeignKey("Common.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
        }
        /// <summary>
        /// Undoes Up in reverse order, so the foreign key and the index are gone before the table
        /// itself is dropped.
        /// </summary>
        public override void Down() {
            DropForeignKey("Common.tblContact", "ParticipantId", "Common.tblParticipant");
            DropIndex("Common.tblContact", new[] {"ParticipantId"});
            DropTable("Common.tblContact");
        }
    }
}
