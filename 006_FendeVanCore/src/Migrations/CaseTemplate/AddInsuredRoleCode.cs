namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddInsuredRoleCode : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddInsuredRoleCode));
        
        string IMigrationMetadata.Id
        {
            get { return "201712111606447_AddInsuredRoleCode"; }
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
                "CaseTemplate.tblInsuredRoleCodeType",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        RoleCodeType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.RoleCodeType })
                .ForeignKey("CaseTemplate.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("CaseTemplate.tblInsuredRoleCodeType", "InsuredId", "CaseTemplate.tblInsured");
            DropIndex("CaseTemplate.tblInsuredRoleCodeType", new[] { "InsuredId" });
            DropTable("CaseTemplate.tblInsuredRoleCodeType");
        }
    }
}
