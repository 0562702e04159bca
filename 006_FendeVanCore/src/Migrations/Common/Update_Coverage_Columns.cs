/*
 * Changes MaturityBenefitOption on Common.tblCoverage from text to a non-nullable integer by
 * dropping and re-adding it; Down turns it back into a text column.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Update_Coverage_Columns : DbMigration
    {
        public override void Up()
        {
            // Dropping rather than altering discards any values already stored in the column.
            DropColumn("Common.tblCoverage", "MaturityBenefitOption");
            AddColumn("Common.tblCoverage", "MaturityBenefitOption", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblCoverage", "MaturityBenefitOption");
            AddColumn("Common.tblCoverage", "MaturityBenefitOption", c => c.String());
        }
    }
}
