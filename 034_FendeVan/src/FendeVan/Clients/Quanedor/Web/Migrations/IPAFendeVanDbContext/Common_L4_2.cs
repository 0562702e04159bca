namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_L4_2 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Common_L4_2));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201711091827318_Common_L4_2"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.IEBT1020_Profession", "ClasseProfession", c => c.String(maxLength: 2));
            AddColumn("dbo.IEBT1020_Profession", "ClasseEssentiel", c => c.String(maxLength: 2));
            AddColumn("dbo.IEBT1020_Profession", "ListeApplicable", c => c.Int(nullable: false));
        }

        public override void Down()
        {
            DropColumn("dbo.IEBT1020_Profession", "ListeApplicable");
            DropColumn("dbo.IEBT1020_Profession", "ClasseEssentiel");
            DropColumn("dbo.IEBT1020_Profession", "ClasseProfession");
        }
    }
}
