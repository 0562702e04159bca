/*
 * Entity Framework migration that adds an optional IssueStateCode text column, up to 50
 * characters, to CaseTemplate.tblPolicy; Down drops the column and its data.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddIssueStateCodeToPolicy : DbMigration
    {
        public override void Up()
        {
            AddColumn("CaseTemplate.tblPolicy", "IssueStateCode", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblPolicy", "IssueStateCode");
        }
    }
}
