using System.CodeDom.Compiler;
using FendeVan.Core.Migrations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
 
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_Retarif : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            var helper = new ScriptMigrationHelper(typeof(Common_Retarif).Assembly);
            helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.IEBT1010_VersionProduitActive.sql");
            var scripts = helper.GetScripts();
            foreach (var key in scripts.Keys)
            {
                scripts.TryGetValue(key, out var sqlScript);
                Sql(sqlScript);
            }
        }
        
        public override void Down()
        {
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201904101939184_Common_Retarif"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Common_Retarif));
    }
}
