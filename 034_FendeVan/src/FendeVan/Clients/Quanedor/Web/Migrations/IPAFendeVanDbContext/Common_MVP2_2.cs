using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
 
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_MVP2_2 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Common.tblPolicy", "IdParcours", c => c.String(maxLength: 50, unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblPolicy", "IdParcours");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201904101939184_Common_MVP2_2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Common_MVP2_2));
    }
}
