using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Core.Migrations.Common
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddIssueStateCodeToPolicy : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Common.tblPolicy", "IssueStateCode", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblPolicy", "IssueStateCode");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201712081605273_AddIssueStateCodeToPolicy"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(AddIssueStateCodeToPolicy));
    }
}
