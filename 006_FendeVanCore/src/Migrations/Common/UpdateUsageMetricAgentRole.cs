/*
 * Lifts the 100-character limit on AgentRole in dbo.tblUsageMetric. Down puts the limit back, so
 * existing values longer than 100 characters would no longer fit.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class UpdateUsageMetricAgentRole : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.tblUsageMetric", "AgentRole", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.tblUsageMetric", "AgentRole", c => c.String(maxLength: 100));
        }
    }
}
