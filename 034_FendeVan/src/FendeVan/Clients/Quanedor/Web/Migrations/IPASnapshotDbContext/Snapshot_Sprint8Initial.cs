/*
 * Strips the IPA_ prefix from snapshot names: Up renames the IPAPersonneMorale table to
 * IEBT2001_PersonneMorale, removes the prefix from columns in five tables and in the renamed
 * table, and renames its policy index to match. Down performs the same renames backwards in
 * exactly reverse order. Renaming keeps the existing rows in place rather than copying them. By
 * its Id timestamp it runs after Snapshot_Sprint7, whose IPA_ columns on tblInsuredCoverage it
 * renames, and before Snapshot_Sprint8.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_Sprint8Initial : DbMigration
    {
        public override void Up()
        {
            // The table is renamed first, so every later step touching this table must address it
            // as Snapshot.IEBT2001_PersonneMorale; the old name no longer exists once this runs.
            RenameTable(name: "Snapshot.IPAPersonneMorale", newName: "IEBT2001_PersonneMorale");
            RenameColumn(table: "Snapshot.tblPortfolio", name: "IPA_NomIllustrationRecherche", newName: "NomIllustrationRecherche");
            RenameColumn(table: "Snapshot.tblParticipant", name: "IPA_EstPreneur", newName: "EstPreneur");
            RenameColumn(table: "Snapshot.tblParticipant", name: "IPA_NomRecherche", newName: "NomRecherche");
            RenameColumn(table: "Snapshot.tblParticipant", name: "IPA_PrenomRecherche", newName: "PrenomRecherche");
            RenameColumn(table: "Snapshot.tblPolicy", name: "IPA_CodeProvince", newName: "CodeProvince");
            RenameColumn(table: "Snapshot.tblPolicy", name: "IPA_DernierNoPersonneMorale", newName: "DernierNoPersonneMorale");
            RenameColumn(table: "Snapshot.tblCoverage", name: "IPA_OffrePreferentielle", newName: "OffrePreferentielle");
            RenameColumn(table: "Snapshot.tblCoverage", name: "IPA_DateTarification", newName: "DateTarification");
            // These six columns are the ones Snapshot_Sprint7 added, so that migration must
            // already be applied or these renames find no IPA_ columns to rename.
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "IPA_UWClass", newName: "UWClass");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "IPA_TobaccoUse", newName: "TobaccoUse");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "IPA_InsuredHasRating", newName: "InsuredHasRating");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "IPA_PermTableRating", newName: "PermTableRating");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "IPA_TempFlatExtra", newName: "TempFlatExtra");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "IPA_TempFlatExtraDuration", newName: "TempFlatExtraDuration");
            // Besides losing the prefix, the two key columns change wording: IPA_PersonneMoraleId
            // becomes IdPersonneMorale and IPA_PolicyId becomes IdPolice.
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IPA_PersonneMoraleId", "IdPersonneMorale");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IPA_PolicyId", "IdPolice");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IPA_RaisonSocialeNom", "RaisonSocialeNom");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IPA_TypeRaisonSociale", "TypeRaisonSociale");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IPA_EstPreneur", "EstPreneur");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IPA_NomRecherche", "NomRecherche");
            // The index name follows its column, IX_ plus the column name, so it becomes
            // IX_IdPolice to match the renamed IdPolice column; the table is already referenced by
            // its new name.
            RenameIndex(table: "Snapshot.IEBT2001_PersonneMorale", name: "IX_IPA_PolicyId", newName: "IX_IdPolice");
        }
        
        public override void Down()
        {
            // Down mirrors Up step for step in reverse, so the index and this table's columns are
            // renamed back while the table still carries its new name.
            RenameIndex(table: "Snapshot.IEBT2001_PersonneMorale", name: "IX_IdPolice", newName: "IX_IPA_PolicyId");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "NomRecherche", "IPA_NomRecherche");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "EstPreneur", "IPA_EstPreneur");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "TypeRaisonSociale", "IPA_TypeRaisonSociale");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "RaisonSocialeNom", "IPA_RaisonSocialeNom");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IdPolice", "IPA_PolicyId");
            RenameColumn("Snapshot.IEBT2001_PersonneMorale", "IdPersonneMorale", "IPA_PersonneMoraleId");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "TempFlatExtraDuration", newName: "IPA_TempFlatExtraDuration");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "TempFlatExtra", newName: "IPA_TempFlatExtra");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "PermTableRating", newName: "IPA_PermTableRating");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "InsuredHasRating", newName: "IPA_InsuredHasRating");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "TobaccoUse", newName: "IPA_TobaccoUse");
            RenameColumn(table: "Snapshot.tblInsuredCoverage", name: "UWClass", newName: "IPA_UWClass");
            RenameColumn(table: "Snapshot.tblCoverage", name: "DateTarification", newName: "IPA_DateTarification");
            RenameColumn(table: "Snapshot.tblCoverage", name: "OffrePreferentielle", newName: "IPA_OffrePreferentielle");
            RenameColumn(table: "Snapshot.tblPolicy", name: "DernierNoPersonneMorale", newName: "IPA_DernierNoPersonneMorale");
            RenameColumn(table: "Snapshot.tblPolicy", name: "CodeProvince", newName: "IPA_CodeProvince");
            RenameColumn(table: "Snapshot.tblParticipant", name: "PrenomRecherche", newName: "IPA_PrenomRecherche");
            RenameColumn(table: "Snapshot.tblParticipant", name: "NomRecherche", newName: "IPA_NomRecherche");
            RenameColumn(table: "Snapshot.tblParticipant", name: "EstPreneur", newName: "IPA_EstPreneur");
            RenameColumn(table: "Snapshot.tblPortfolio", name: "NomIllustrationRecherche", newName: "IPA_NomIllustrationRecherche");
            // The table rename comes last because every earlier step in Down addresses the table
            // by its new name; moving it earlier would point those renames at a table that no
            // longer exists.
            RenameTable(name: "Snapshot.IEBT2001_PersonneMorale", newName: "IPAPersonneMorale");
        }
    }
}
