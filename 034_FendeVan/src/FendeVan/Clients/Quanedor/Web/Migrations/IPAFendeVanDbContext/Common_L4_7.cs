namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_L4_7 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Common_L4_7));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201802122121063_Common_L4_7"; }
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
            AddColumn("Common.tblPolicy", "SituationFamiliale", c => c.Int());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "ChoixAdmissibiliteEssentiel", c => c.Int());
        }

        public override void Down()
        {
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "ChoixAdmissibiliteEssentiel");
            DropColumn("Common.tblPolicy", "SituationFamiliale");
        }
    }
}
