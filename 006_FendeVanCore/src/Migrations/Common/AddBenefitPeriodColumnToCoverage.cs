/*
 * Adds a nullable integer BenefitPeriod column to Common.tblCoverage when migrating up, and drops
 * it, with its data, when migrating down.
 */
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
namespace FendeVan.Core.Migrations.Common {
    public partial class AddBenefitPeriodColumnToCoverage : DbMigration {
        public override void Up() {
            AddColumn("Common.tblCoverage", "BenefitPeriod", c => c.Int());
        }
        public override void Down() {
            DropColumn("Common.tblCoverage", "BenefitPeriod");
        }
    }
}
