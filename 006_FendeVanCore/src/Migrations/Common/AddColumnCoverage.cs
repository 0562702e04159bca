/*
 * Adds an integer PremiumIncrease column and a text MaturityBenefitOption column to
 * Common.tblCoverage; Down removes them.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddColumnCoverage : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblCoverage", "PremiumIncrease", c => c.Int(nullable: false));
            AddColumn("Common.tblCoverage", "MaturityBenefitOption", c => c.String());
        }
        
        public override void Down()
        {
            // Drops in the reverse of Up's order, so the table returns to its earlier shape.
            DropColumn("Common.tblCoverage", "MaturityBenefitOption");
            DropColumn("Common.tblCoverage", "PremiumIncrease");
        }
    }
}
