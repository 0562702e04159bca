using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
using System.Linq;

namespace FendeVan.Core.Migrations.Common
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddInsuredRoleCode : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                    "Common.tblInsuredRoleCodeType",
                    c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        RoleCodeType = c.Int(nullable: false),
                    }
                )
                .PrimaryKey(t => new { t.InsuredId, t.RoleCodeType })
                .ForeignKey("Common.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("Common.tblInsuredRoleCodeType", "InsuredId", "Common.tblInsured");
            DropIndex("Common.tblInsuredRoleCodeType", new[] { "InsuredId" });
            DropTable("Common.tblInsuredRoleCodeType");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201712111601207_AddInsuredRoleCode"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(AddInsuredRoleCode));
    }
}
