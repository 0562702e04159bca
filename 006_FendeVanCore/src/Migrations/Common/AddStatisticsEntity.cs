using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Core.Migrations.Common
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddStatisticsEntity : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.tblStatisticsFilter",
                c => new
                    {
                        StatisticsFilterId = c.Int(nullable: false, identity: true),
                        JobId = c.Int(nullable: false),
                        Name = c.String(nullable: false),
                        UserId = c.Int(nullable: false),
                        FromDate = c.DateTime(),
                        ToDate = c.DateTime(),
                        FilterText = c.String(nullable: false),
                        IsPublic = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.StatisticsFilterId);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.tblStatisticsFilter");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201710122148204_AddStatisticsEntity"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(AddStatisticsEntity));
    }
}
