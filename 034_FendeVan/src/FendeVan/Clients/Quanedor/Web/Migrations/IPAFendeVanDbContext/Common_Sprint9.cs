/*
 * Adds four columns to the policy table and four to the coverage table, and Down drops the same
 * eight columns in reverse order.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint9 : DbMigration
    {
        public override void Up()
        {
            // No nullable argument is given to any of these columns, so each one accepts null and
            // existing rows need no value.
            AddColumn("Common.tblPolicy", "EstCotationSpeciale", c => c.Boolean());
            AddColumn("Common.tblPolicy", "AppliquerFraisPoliceSecondaire", c => c.Boolean());
            AddColumn("Common.tblPolicy", "DesactiverCalculRabais", c => c.Boolean());
            AddColumn("Common.tblPolicy", "EstObsolete", c => c.Boolean());
            AddColumn("Common.tblCoverage", "EstTransformation", c => c.Boolean());
            AddColumn("Common.tblCoverage", "AgeEquivalent", c => c.Int());
            // The column holds at most one character.
            AddColumn("Common.tblCoverage", "SexeEquivalent", c => c.String(maxLength: 1));
            AddColumn("Common.tblCoverage", "StatutEquivalent", c => c.Boolean());
        }
        
        public override void Down()
        {
            // Each name dropped here matches one added in Up, taken in reverse order.
            DropColumn("Common.tblCoverage", "StatutEquivalent");
            DropColumn("Common.tblCoverage", "SexeEquivalent");
            DropColumn("Common.tblCoverage", "AgeEquivalent");
            DropColumn("Common.tblCoverage", "EstTransformation");
            DropColumn("Common.tblPolicy", "EstObsolete");
            DropColumn("Common.tblPolicy", "DesactiverCalculRabais");
            DropColumn("Common.tblPolicy", "AppliquerFraisPoliceSecondaire");
            DropColumn("Common.tblPolicy", "EstCotationSpeciale");
        }
    }
}
