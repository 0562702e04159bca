/*
 * Schema migration on both Coquille tables of the Concept schema: Up gives each a required boolean
 * EstSupprime and an Empreinte string of at most 64 characters, and lets Fichier hold null; Down
 * reverses every step in opposite order.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Concept_Sprint15 : DbMigration
    {
        public override void Up()
        {
            AddColumn("Concept.IEBT1015_CoquilleComparaison", "EstSupprime", c => c.Boolean(nullable: false));
            AddColumn("Concept.IEBT1015_CoquilleComparaison", "Empreinte", c => c.String(maxLength: 64));
            AddColumn("Concept.IEBT1014_CoquilleConcept", "EstSupprime", c => c.Boolean(nullable: false));
            AddColumn("Concept.IEBT1014_CoquilleConcept", "Empreinte", c => c.String(maxLength: 64));
            // Binary() with no nullable argument makes the column nullable, so a row may now store
            // no file at all.
            AlterColumn("Concept.IEBT1015_CoquilleComparaison", "Fichier", c => c.Binary());
            AlterColumn("Concept.IEBT1014_CoquilleConcept", "Fichier", c => c.Binary());
        }
        
        public override void Down()
        {
            // Making Fichier required again fails while any row holds a null Fichier, so such rows
            // must be filled or removed before rolling back.
            AlterColumn("Concept.IEBT1014_CoquilleConcept", "Fichier", c => c.Binary(nullable: false));
            AlterColumn("Concept.IEBT1015_CoquilleComparaison", "Fichier", c => c.Binary(nullable: false));
            DropColumn("Concept.IEBT1014_CoquilleConcept", "Empreinte");
            DropColumn("Concept.IEBT1014_CoquilleConcept", "EstSupprime");
            DropColumn("Concept.IEBT1015_CoquilleComparaison", "Empreinte");
            DropColumn("Concept.IEBT1015_CoquilleComparaison", "EstSupprime");
        }
    }
}
