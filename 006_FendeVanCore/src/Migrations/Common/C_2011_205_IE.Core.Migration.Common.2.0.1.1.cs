namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Linq;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class ElteVikMigrationCommon2011 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ElteVikMigrationCommon2011));

        string IMigrationMetadata.Id
        {
            get { return "201502152123332_IE.Core.Migration.Common.2.0.1.1"; }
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
            DropIndex("Common.tblCase", new[] { "BusinessCardId" });
            AlterColumn("Common.tblCase", "BusinessCardId", c => c.Int());
            CreateIndex("Common.tblCase", "BusinessCardId");
            var scriptHelper = new ScriptMigrationHelper(typeof(ElteVikMigrationCommon2011).Assembly);
            scriptHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.AddCreatedBySolveColumnToCommonAnnuity.sql");
            scriptHelper.AddScript("FendeVan.Core.Migrations.Scripts.ReportOptions.ReportOptionValues.sql");

            if (scriptHelper.GetScripts().Any())
            {
                var scripts = scriptHelper.GetScripts();
                foreach (var key in scripts.Keys)
                {
                    string script;
                    scripts.TryGetValue(key, out script);
                    this.Sql(script);
                }
            }
        }
        
        public override void Down()
        {
            DropIndex("Common.tblCase", new[] { "BusinessCardId" });
            AlterColumn("Common.tblCase", "BusinessCardId", c => c.Int(nullable: false));
            CreateIndex("Common.tblCase", "BusinessCardId");
            var scriptHelper = new ScriptMigrationHelper(typeof(ElteVikMigrationCommon2011).Assembly);
            scriptHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.RemoveCreatedBySolveColumnToCommonAnnuity.sql");

            if (scriptHelper.GetScripts().Any())
            {
                var scripts = scriptHelper.GetScripts();
                foreach (var key in scripts.Keys)
                {
                    string script; ;
                    scripts.TryGetValue(key, out script);
                    this.Sql(script);
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class AddedPolicyProductCodeInReportOptions : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddedPolicyProductCodeInReportOptions));

        string IMigrationMetadata.Id
        {
            get { return "201502251842038_AddedPolicyProductCodeInReportOptions"; }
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
            AddColumn("dbo.tblReportOption", "PolicyProductCode", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.tblReportOption", "PolicyProductCode");
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class UserGroupColumn : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UserGroupColumn));

        string IMigrationMetadata.Id
        {
            get { return "201502261645027_UserGroupColumn"; }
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
            AddColumn("dbo.tblAgent", "UserGroup", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.tblAgent", "UserGroup");
        }
    }
}
