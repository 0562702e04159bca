namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public class UpdateVersionColumns : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UpdateVersionColumns));
        
        string IMigrationMetadata.Id
        {
            get { return "201503171508372_UpdateVersionColumns"; }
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
            AddColumn("dbo.tblUpdate", "MajorVersion", c => c.Int(nullable: false));
            AddColumn("dbo.tblUpdate", "MinorVersion", c => c.Int(nullable: false));
            AddColumn("dbo.tblUpdate", "PatchVersion", c => c.Int(nullable: false));
            DropColumn("dbo.tblUpdate", "Version");
        }
        
        public override void Down()
        {
            AddColumn("dbo.tblUpdate", "Version", c => c.Int(nullable: false));
            DropColumn("dbo.tblUpdate", "PatchVersion");
            DropColumn("dbo.tblUpdate", "MinorVersion");
            DropColumn("dbo.tblUpdate", "MajorVersion");
        }
    }
}
