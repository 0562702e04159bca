namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    using System.Linq;
    
    /// <summary>
    /// Links a participant to a portfolio.
    /// This is done by adding a PortfolioId foreign key column to the tblParticipant table.
    ///
    /// This migration is data-destructive.
    ///
    /// This migration while populating the link data which is put in place, will reset any 
    /// unique identifiers already generated in MappingIdentifier column for a number of tables.
    ///
    /// The links established optimizes cross client loading of an account-case (scenario).
    /// </summary>
    public partial class LinkParticipantToPortfolio : DbMigration
    {
        public override void Up()
        {
            // The column starts nullable so it can be added to a table that already holds rows; it
            // is made required only after the script has filled it.
            AddColumn("CaseTemplate.tblParticipant", "PortfolioId", c => c.Int());
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(FendeVan.Core.Migrations.Common.LinkParticipantToPortfolio).Assembly);
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Participants.UpdateParticipantWithPortfolioIdForCaseTemplate.sql");
            // The NOT NULL change, index and foreign key are applied only when the script was
            // found, so a missing script leaves the column nullable and unlinked.
            if (scriptMigrationHelper.GetScripts().Any())
            {
                int item = 1;
                foreach (var scriptEntry in scriptMigrationHelper.GetScripts())
                {
                    var scriptToRun = string.Empty;
                    scriptMigrationHelper.GetScripts().TryGetValue(scriptEntry.Key, out scriptToRun);
                    Sql(scriptToRun);
                    item++;
                }
                // This must follow the populate scripts: any participant still holding NULL here
                // would make the alter fail.
                AlterColumn("CaseTemplate.tblParticipant", "PortfolioId", c => c.Int(nullable: false));
                CreateIndex("CaseTemplate.tblParticipant", "PortfolioId");
                AddForeignKey("CaseTemplate.tblParticipant", "PortfolioId", "CaseTemplate.tblPortfolio", "PortfolioId");
            }
        }
        
        public override void Down()
        {
            // The foreign key must be dropped before the index and the column, which cannot be
            // removed while the constraint uses them.
            DropForeignKey("CaseTemplate.tblParticipant", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropIndex("CaseTemplate.tblParticipant", new[] { "PortfolioId" });
            DropColumn("CaseTemplate.tblParticipant", "PortfolioId");
        }
    }
}
