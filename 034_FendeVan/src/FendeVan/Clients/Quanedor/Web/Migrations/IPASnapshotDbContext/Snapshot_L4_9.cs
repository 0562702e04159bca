/*
 * Creates the Snapshot.IEBT2009_ReferenceAppariement table and links Snapshot.tblPolicy to it
 * through a new indexed foreign key, also adding a NumeroAbf column.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L4_9 : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "Snapshot.IEBT2009_ReferenceAppariement",
                c => new
                    {
                        IdReferenceAppariement = c.Int(nullable: false),
                        ReferenceAppariement = c.String(nullable: false, maxLength: 15),
                        Message1 = c.String(),
                        Message2 = c.String(),
                        Message3 = c.String(maxLength: 2),
                    })
                .PrimaryKey(t => t.IdReferenceAppariement);
            
            // Existing policy rows receive a value in this non-nullable key column, so the foreign
            // key below needs a matching row.
            AddColumn("Snapshot.tblPolicy", "IdReferenceAppariement", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblPolicy", "NumeroAbf", c => c.Int(nullable: false));
            // A row with key 0 and an empty reference is inserted only when policies exist,
            // letting the foreign key be created over existing rows; an empty table gets no
            // placeholder.
            Sql("IF EXISTS (SELECT 1 FROM Snapshot.tblPolicy) INSERT INTO Snapshot.IEBT2009_ReferenceAppariement (IdReferenceAppariement, ReferenceAppariement) VALUES (0, '')");
            CreateIndex("Snapshot.tblPolicy", "IdReferenceAppariement");
            AddForeignKey("Snapshot.tblPolicy", "IdReferenceAppariement", "Snapshot.IEBT2009_ReferenceAppariement", "IdReferenceAppariement");
        }
        
        public override void Down()
        {
            // The foreign key is dropped before its index and column, and the referenced table
            // last, since it cannot go while still referenced.
            DropForeignKey("Snapshot.tblPolicy", "IdReferenceAppariement", "Snapshot.IEBT2009_ReferenceAppariement");
            DropIndex("Snapshot.tblPolicy", new[] { "IdReferenceAppariement" });
            DropColumn("Snapshot.tblPolicy", "NumeroAbf");
            DropColumn("Snapshot.tblPolicy", "IdReferenceAppariement");
            DropTable("Snapshot.IEBT2009_ReferenceAppariement");
        }
    }
}
