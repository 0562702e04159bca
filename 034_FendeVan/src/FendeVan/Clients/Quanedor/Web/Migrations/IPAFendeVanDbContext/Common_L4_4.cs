/*
 * Entity Framework 6 migration that adds five columns to two Common-schema tables and drops one
 * boolean column. Down undoes each step in the opposite order.
 */
using System.Data.Entity.Migrations;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    public partial class Common_L4_4 : DbMigration
    {
        public override void Up()
        {
            // maxLength: 1 caps PeriodeProlongation at a single character. The column is nullable,
            // so existing rows need no value.
            AddColumn("Common.tblCoverage", "PeriodeProlongation", c => c.String(maxLength: 1));
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "ChoixHeureSemaine", c => c.Int());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "EstParental", c => c.Boolean());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "ClasseRelevee", c => c.String(maxLength: 2));
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "CritereAdmissibilite", c => c.Int());
            // Values in EstClasseRelevee are not copied into ClasseRelevee before this drop, so
            // they are discarded.
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "EstClasseRelevee");
        }
        
        public override void Down()
        {
            // The column comes back as non-nullable with no stored values, so rolling back does
            // not recover the original flags.
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "EstClasseRelevee", c => c.Boolean(nullable: false));
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "CritereAdmissibilite");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "ClasseRelevee");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "EstParental");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "ChoixHeureSemaine");
            DropColumn("Common.tblCoverage", "PeriodeProlongation");
        }
    }
}
