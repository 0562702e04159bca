namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Linq;
    
    
    /// <summary>
    /// Adds a new unique identifier column to tblInsured, tblCoverage and tblAnnuity
    /// to facilitate mapping of already existing records in the database.
    ///
    /// This migration is data-destructive for the purposes of making changes to data 
    /// in the named columns.  However, the actual schema change is non destructive.
    /// The populate script ensures all records in all three entities have a unique
    /// MappingIdentifier assigned to them.
    /// 
    /// If this migration has been previously ran on an instance and this is being re-ran once more,
    /// all columns with the unique identifier will first be reset or made null. 
    /// Then the subsequent scripts assign a UniqueIdentifier to each of these columns again.
    /// The result is a system wide refresh of the unique indentifiers for each row in the numerous
    /// tables where the identity assignment is required.
    ///
    /// The reason for how the unique identifier is created is twofold;
    /// a) Having a unique identifier added as a column for a given entity can facilitate mapping
    /// of the entity during export/import.  Such a mapping when serialized in file and in-scope prior to
    /// creation of a zip will allow for linking data in cross-platform scenarios where such linking
    /// where such linking was otherwise completely deemed impossible.
    /// The unique identifer becomes the single most post import/export guaranteed field to cross copy
    /// from one machine to another.
    /// This step in the roadmap is pre-requisite to delivering a zip/unzip product.
    ///
    /// b) Create records which were created prior to a major refactoring of a Coverage Module.
    /// The old coverage module was quite obsolete and would require considerable labor to have it
    /// satisfy the requirements of the EApp.
    /// With b) in mind a mechanism was created for such existing cases to be loaded up in the
    /// New Coverage module of EApp.  The very first step was to have such Case Data to carry
    /// with it as virgin data when brought into the EApp.  Before such mapping/linking could even
    /// take place, we need to have something of a standard unique identifier which every legacy
    /// and contemporary case data can donate.
    /// </summary>
    public partial class AddUniqueIdentifierColumnToInsuredCoverageAndAnnuityEntites : DbMigration
    {
        public override void Up()
        {
            // The columns are nullable GUIDs so they can be added to populated tables before the
            // script assigns values.
            AddColumn("CaseTemplate.tblAnnuity", "MappingIdentifier", c => c.Guid());
            AddColumn("CaseTemplate.tblCoverage", "MappingIdentifier", c => c.Guid());
            AddColumn("CaseTemplate.tblInsured", "MappingIdentifier", c => c.Guid());
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(AddUniqueIdentifierColumnToInsuredCoverageAndAnnuityEntites).Assembly);
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.PopulateMappingIdentifierColumnInCaseTemplate.sql");            
            // The populate script gives every existing insured, coverage and annuity row its own
            // MappingIdentifier; if the script is not found, the columns stay NULL.
            if (scriptMigrationHelper.GetScripts().Any())
            {
                int item = 1;
                foreach (var scriptEntry in scriptMigrationHelper.GetScripts())
                {
                    var scriptToRun = string.Empty;
                    scriptMigrationHelper.GetScripts().TryGetValue(scriptEntry.Key, out scriptToRun);
                    // Per the class notes, a re-run first clears the identifiers and then assigns
                    // new ones, so any identifier saved earlier, for example in an export, no
                    // longer matches.
                    Sql(scriptToRun);
                    item++;
                }
            }
        }
        
        public override void Down()
        {
            // Dropping the columns discards every assigned identifier; running Up again generates
            // new values and not the old ones.
            DropColumn("CaseTemplate.tblInsured", "MappingIdentifier");
            DropColumn("CaseTemplate.tblCoverage", "MappingIdentifier");
            DropColumn("CaseTemplate.tblAnnuity", "MappingIdentifier");
        }
    }
}
