/*
 * Migration on Common.IEBT2008_RenseignementProfessionnel: Up adds seven optional columns, two
 * integers and five booleans, so existing rows hold null in each, and widens Revenu; Down restores
 * the old Revenu precision first, then drops the columns in reverse order of creation.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_L4_5 : DbMigration
    {
        public override void Up()
        {
            // Int() and Boolean() with no nullable argument create nullable columns, so existing
            // rows need no default value.
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "SituationEmploi", c => c.Int());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "MajorationRevenu", c => c.Boolean());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "ChoixTravailDomicile", c => c.Int());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "RecoitClientele", c => c.Boolean());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "CouvertAssuranceEmploi", c => c.Boolean());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "CouvertRegimeIndemnisation", c => c.Boolean());
            AddColumn("Common.IEBT2008_RenseignementProfessionnel", "RegroupeContrat", c => c.Boolean());
            // Precision 10 with scale 2 raises the largest storable value from 99,999.99 to
            // 99,999,999.99, still with two decimal places.
            AlterColumn("Common.IEBT2008_RenseignementProfessionnel", "Revenu", c => c.Decimal(precision: 10, scale: 2));
        }
        
        public override void Down()
        {
            // Narrowing back to precision 7 fails for any Revenu above 99,999.99, so larger values
            // must be reduced before rolling back.
            AlterColumn("Common.IEBT2008_RenseignementProfessionnel", "Revenu", c => c.Decimal(precision: 7, scale: 2));
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "RegroupeContrat");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "CouvertRegimeIndemnisation");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "CouvertAssuranceEmploi");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "RecoitClientele");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "ChoixTravailDomicile");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "MajorationRevenu");
            DropColumn("Common.IEBT2008_RenseignementProfessionnel", "SituationEmploi");
        }
    }
}
