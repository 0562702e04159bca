namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    /// <summary>
    /// Addded properties to Coverage to store premium scale options returned by TLA engine;
    /// to be used by EApp to display premium options to user, when coverage was first quoted.
    /// </summary>
    public partial class AddPremiumOptionsPropertiesToCoverage : DbMigration
    {
        public override void Up()
        {
            // Both columns are nullable, so coverages quoted before this change keep NULL rather
            // than a made-up duration or age.
            AddColumn("CaseTemplate.tblCoverage", "PremiumOptionDuration", c => c.Int());
            AddColumn("CaseTemplate.tblCoverage", "PremiumOptionToAge", c => c.Int());
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse order of Up; the stored premium options are lost
            // on rollback.
            DropColumn("CaseTemplate.tblCoverage", "PremiumOptionToAge");
            DropColumn("CaseTemplate.tblCoverage", "PremiumOptionDuration");
        }
    }
}
