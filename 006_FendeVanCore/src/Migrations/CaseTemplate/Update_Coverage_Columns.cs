namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Update_Coverage_Columns : DbMigration
    {
        public override void Up()
        {
            // Dropping and re-adding changes the type from string to int and discards any values
            // already stored.
            DropColumn("CaseTemplate.tblCoverage", "MaturityBenefitOption");
            AddColumn("CaseTemplate.tblCoverage", "MaturityBenefitOption", c => c.Int());
        }
        
        public override void Down()
        {
            // Down drops the integer column and re-adds it as text, as it was before Up.
            DropColumn("CaseTemplate.tblCoverage", "MaturityBenefitOption");
            AddColumn("CaseTemplate.tblCoverage", "MaturityBenefitOption", c => c.String());
        }
    }
}
