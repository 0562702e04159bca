namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Concept_Sprint14 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Concept_Sprint14));

        string IMigrationMetadata.Id
        {
            get { return "201612151635447_Concept_Sprint14"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            CreateTable(
                "Concept.IEBT1015_CoquilleComparaison",
                c => new
                    {
                        IdCoquilleComparaison = c.Int(nullable: false, identity: true),
                        CodeLangue = c.String(nullable: false, maxLength: 2),
                        Nom = c.String(nullable: false, maxLength: 100),
                        Fichier = c.Binary(nullable: false),
                        DateDerniereMAJ = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.IdCoquilleComparaison);
            
            CreateTable(
                "Concept.IEBT1014_CoquilleConcept",
                c => new
                    {
                        IdCoquilleConcept = c.Int(nullable: false, identity: true),
                        CodeLangue = c.String(nullable: false, maxLength: 2),
                        Marche = c.String(maxLength: 100),
                        CalculsRequis = c.Boolean(nullable: false),
                        Nom = c.String(nullable: false, maxLength: 100),
                        Description = c.String(maxLength: 2000),
                        Fichier = c.Binary(nullable: false),
                        DateDerniereMAJ = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.IdCoquilleConcept);
            
            CreateTable(
                "Concept.IEBT1016_FichierConcept",
                c => new
                    {
                        IdFichierConcept = c.Int(nullable: false, identity: true),
                        Nom = c.String(nullable: false, maxLength: 100),
                        Fichier = c.Binary(nullable: false),
                        DateAjout = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.IdFichierConcept);
        }
        
        public override void Down()
        {
            DropTable("Concept.IEBT1016_FichierConcept");
            DropTable("Concept.IEBT1014_CoquilleConcept");
            DropTable("Concept.IEBT1015_CoquilleComparaison");
        }
    }
}
