/*
 * Renames one group of tables and their columns and indexes in place, so the schema moves from
 * IPA-prefixed names to IEBT-numbered table names and Id-prefixed or unprefixed column names, with
 * no data moved or types changed. Up and Down are exact mirrors: every rename in Up has one in
 * Down with the names swapped, and Down runs them in reverse order. The Id and Target model for
 * this migration come from the other part of this partial class. Order matters in both directions,
 * because later steps find tables and columns by the names that earlier steps left behind.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint8Initial : DbMigration
    {
        /// <summary>
        /// Runs three phases in order: table renames, then column renames, then index renames. Each
        /// column or index step on a renamed table uses the new table name. For example,
        /// dbo.IPADesignationPro becomes IEBT1004_DesignationPro here, its IPA_ReseauId column is
        /// then found as dbo.IEBT1004_DesignationPro and becomes IdReseau, and its index
        /// IX_IPA_ReseauId becomes IX_IdReseau.
        /// </summary>
        public override void Up()
        {
            // The new name has no schema prefix, so each table keeps its schema and only its name
            // changes. dbo.IPADesignationPro stays in dbo as IEBT1004_DesignationPro. The
            // numbering in the new names follows no pattern in the order of these lines, so each
            // pair must be read as it stands.
            RenameTable("dbo.IPADesignationPro", "IEBT1004_DesignationPro");
            RenameTable("dbo.IPAReseau", "IEBT1006_Reseau");
            RenameTable("dbo.IPADesignationProNom", "IEBT1005_DesignationProNom");
            // This is the only table in this block that lives in the Common schema, so its later
            // column and index steps are addressed as Common.IEBT2001_PersonneMorale rather than
            // dbo.
            RenameTable("Common.IPAPersonneMorale", "IEBT2001_PersonneMorale");
            RenameTable("dbo.IPAAgentAssureur", "IEBT1001_AgentAssureur");
            RenameTable("dbo.IPACentreFinancier", "IEBT1002_CentreFinancier");
            RenameTable("dbo.IPACentreFinancierNom", "IEBT1003_CentreFinancierNom");
            RenameTable("dbo.IPAReseauNom", "IEBT1007_ReseauNom");
            RenameTable("dbo.IPARoleReseau", "IEBT1008_RoleReseau");
            // These columns sit on tables that keep their names, such as tblAgent,
            // tblBusinessCard, tblPortfolio, tblParticipant, tblPolicy, tblCoverage,
            // tblInsuredCoverage and tblReportOption, so they are addressed by their unchanged
            // table names. Most of them lose the IPA_ prefix, and key-like columns ending in Id
            // are reordered to start with Id, as IPA_CentreFinancierId becomes IdCentreFinancier.
            RenameColumn("dbo.tblAgent", "IPA_CentreFinancierId", "IdCentreFinancier");
            RenameColumn("dbo.tblAgent", "IPA_ReseauId", "IdReseau");
            RenameColumn("Common.tblPortfolio", "IPA_NomIllustrationRecherche", "NomIllustrationRecherche");
            RenameColumn("dbo.tblBusinessCard", "IPA_AdresseLigne1", "AdresseLigne1");
            RenameColumn("dbo.tblBusinessCard", "IPA_AdresseLigne2", "AdresseLigne2");
            RenameColumn("dbo.tblBusinessCard", "IPA_Ville", "Ville");
            RenameColumn("dbo.tblBusinessCard", "IPA_CodePostal", "CodePostal");
            RenameColumn("dbo.tblBusinessCard", "IPA_CodeProvince", "CodeProvince");
            RenameColumn("dbo.tblBusinessCard", "IPA_DesignationProId", "IdDesignationPro");
            // From here on, columns of the renamed tables are addressed by the IEBT names set
            // above. Using the old IPA name would fail at this point, because that table name no
            // longer exists once the RenameTable steps have run.
            RenameColumn("dbo.IEBT1004_DesignationPro", "IPA_DesignationProId", "IdDesignationPro");
            RenameColumn("dbo.IEBT1004_DesignationPro", "IPA_EstDefaut", "EstDefaut");
            RenameColumn("dbo.IEBT1004_DesignationPro", "IPA_ReseauId", "IdReseau");
            RenameColumn("dbo.IEBT1006_Reseau", "IPA_ReseauId", "IdReseau");
            RenameColumn("dbo.IEBT1006_Reseau", "IPA_CodeReseau", "CodeReseau");
            RenameColumn("dbo.IEBT1005_DesignationProNom", "IPA_DesignationProNomId", "IdDesignationProNom");
            RenameColumn("dbo.IEBT1005_DesignationProNom", "IPA_CodeLangue", "CodeLangue");
            RenameColumn("dbo.IEBT1005_DesignationProNom", "IPA_Nom", "Nom");
            RenameColumn("dbo.IEBT1005_DesignationProNom", "IPA_DesignationProId", "IdDesignationPro");
            RenameColumn("Common.tblParticipant", "IPA_EstPreneur", "EstPreneur");
            RenameColumn("Common.tblParticipant", "IPA_NomRecherche", "NomRecherche");
            RenameColumn("Common.tblParticipant", "IPA_PrenomRecherche", "PrenomRecherche");
            RenameColumn("Common.tblPolicy", "IPA_CodeProvince", "CodeProvince");
            RenameColumn("Common.tblPolicy", "IPA_DernierNoPersonneMorale", "DernierNoPersonneMorale");
            RenameColumn("Common.tblCoverage", "IPA_OffrePreferentielle", "OffrePreferentielle");
            RenameColumn("Common.tblCoverage", "IPA_DateTarification", "DateTarification");
            RenameColumn("Common.tblInsuredCoverage", "IPA_UWClass", "UWClass");
            RenameColumn("Common.tblInsuredCoverage", "IPA_TobaccoUse", "TobaccoUse");
            RenameColumn("Common.tblInsuredCoverage", "IPA_InsuredHasRating", "InsuredHasRating");
            RenameColumn("Common.tblInsuredCoverage", "IPA_PermTableRating", "PermTableRating");
            RenameColumn("Common.tblInsuredCoverage", "IPA_TempFlatExtra", "TempFlatExtra");
            RenameColumn("Common.tblInsuredCoverage", "IPA_TempFlatExtraDuration", "TempFlatExtraDuration");
            RenameColumn("dbo.tblReportOption", "IPA_Groupe", "Groupe");
            RenameColumn("dbo.tblReportOption", "IPA_Rapport", "Rapport");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IPA_PersonneMoraleId", "IdPersonneMorale");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IPA_PolicyId", "IdPolice");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IPA_RaisonSocialeNom", "RaisonSocialeNom");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IPA_TypeRaisonSociale", "TypeRaisonSociale");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IPA_EstPreneur", "EstPreneur");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IPA_NomRecherche", "NomRecherche");
            RenameColumn("dbo.IEBT1001_AgentAssureur", "IPA_AgentAssureurId", "IdAgentAssureur");
            RenameColumn("dbo.IEBT1001_AgentAssureur", "IPA_Nom", "Nom");
            // AgentId has no IPA_ prefix, yet it is still reordered to IdAgent so that it follows
            // the same Id-first pattern as the other key columns.
            RenameColumn("dbo.IEBT1001_AgentAssureur", "AgentId", "IdAgent");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_CentreFinancierId", "IdCentreFinancier");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_CodeCentreFinancier", "CodeCentreFinancier");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_CodeSiteAdmin", "CodeSiteAdmin");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_AdresseLigne1", "AdresseLigne1");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_AdresseLigne2", "AdresseLigne2");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_Ville", "Ville");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_CodePostal", "CodePostal");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_CodeProvince", "CodeProvince");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_Telephone", "Telephone");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_Telecopieur", "Telecopieur");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IPA_Courriel", "Courriel");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "IPA_CentreFinancierNomId", "IdCentreFinancierNom");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "IPA_CodeLangue", "CodeLangue");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "IPA_Nom", "Nom");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "IPA_CentreFinancierId", "IdCentreFinancier");
            RenameColumn("dbo.IEBT1007_ReseauNom", "IPA_ReseauNomId", "IdReseauNom");
            RenameColumn("dbo.IEBT1007_ReseauNom", "IPA_CodeLangue", "CodeLangue");
            RenameColumn("dbo.IEBT1007_ReseauNom", "IPA_Nom", "Nom");
            RenameColumn("dbo.IEBT1007_ReseauNom", "IPA_ReseauId", "IdReseau");
            RenameColumn("dbo.IEBT1008_RoleReseau", "IPA_RoleReseauId", "IdRoleReseau");
            RenameColumn("dbo.IEBT1008_RoleReseau", "IPA_CodeRoleIXRARIX", "CodeRoleIXRARIX");
            RenameColumn("dbo.IEBT1008_RoleReseau", "IPA_ReseauId", "IdReseau");
            // RoleId has no IPA_ prefix either, and like AgentId it is moved to the Id-first form,
            // as IdRole.
            RenameColumn("dbo.IEBT1008_RoleReseau", "RoleId", "IdRole");
            // Index renames come last and use the IX_ plus column-name pattern. Renaming a column
            // leaves its index name as it was, so each index is renamed here to match its new
            // column. For example, IX_IPA_CentreFinancierId on tblAgent becomes
            // IX_IdCentreFinancier. After these steps IX_IdReseau exists on four tables, one per
            // table.
            RenameIndex("dbo.tblAgent", "IX_IPA_CentreFinancierId", "IX_IdCentreFinancier");
            RenameIndex("dbo.tblAgent", "IX_IPA_ReseauId", "IX_IdReseau");
            RenameIndex("dbo.tblBusinessCard", "IX_IPA_DesignationProId", "IX_IdDesignationPro");
            RenameIndex("dbo.IEBT1004_DesignationPro", "IX_IPA_ReseauId", "IX_IdReseau");
            RenameIndex("dbo.IEBT1005_DesignationProNom", "IX_IPA_DesignationProId", "IX_IdDesignationPro");
            // The index follows its column's irregular rename, from IPA_PolicyId to IdPolice, so
            // the index becomes IX_IdPolice rather than IX_IdPolicy.
            RenameIndex("Common.IEBT2001_PersonneMorale", "IX_IPA_PolicyId", "IX_IdPolice");
            // This index had no IPA_ part, matching the unprefixed AgentId column; it now becomes
            // IX_IdAgent.
            RenameIndex("dbo.IEBT1001_AgentAssureur", "IX_AgentId", "IX_IdAgent");
            RenameIndex("dbo.IEBT1003_CentreFinancierNom", "IX_IPA_CentreFinancierId", "IX_IdCentreFinancier");
            RenameIndex("dbo.IEBT1007_ReseauNom", "IX_IPA_ReseauId", "IX_IdReseau");
            RenameIndex("dbo.IEBT1008_RoleReseau", "IX_IPA_ReseauId", "IX_IdReseau");
            RenameIndex("dbo.IEBT1008_RoleReseau", "IX_RoleId", "IX_IdRole");
        }
        
        /// <summary>
        /// Reverses Up step by step in the opposite order: index renames first, then column
        /// renames, then table renames. While columns are being renamed back, the tables still
        /// carry their IEBT names, so those steps must address dbo.IEBT… and Common.IEBT… names.
        /// The tables return to their IPA names only at the very end.
        /// </summary>
        public override void Down()
        {
            RenameIndex("dbo.IEBT1008_RoleReseau", "IX_IdRole", "IX_RoleId");
            RenameIndex("dbo.IEBT1008_RoleReseau", "IX_IdReseau", "IX_IPA_ReseauId");
            RenameIndex("dbo.IEBT1007_ReseauNom", "IX_IdReseau", "IX_IPA_ReseauId");
            RenameIndex("dbo.IEBT1003_CentreFinancierNom", "IX_IdCentreFinancier", "IX_IPA_CentreFinancierId");
            RenameIndex("dbo.IEBT1001_AgentAssureur", "IX_IdAgent", "IX_AgentId");
            RenameIndex("Common.IEBT2001_PersonneMorale", "IX_IdPolice", "IX_IPA_PolicyId");
            RenameIndex("dbo.IEBT1005_DesignationProNom", "IX_IdDesignationPro", "IX_IPA_DesignationProId");
            RenameIndex("dbo.IEBT1004_DesignationPro", "IX_IdReseau", "IX_IPA_ReseauId");
            RenameIndex("dbo.tblBusinessCard", "IX_IdDesignationPro", "IX_IPA_DesignationProId");
            RenameIndex("dbo.tblAgent", "IX_IdReseau", "IX_IPA_ReseauId");
            RenameIndex("dbo.tblAgent", "IX_IdCentreFinancier", "IX_IPA_CentreFinancierId");
            RenameColumn("dbo.IEBT1008_RoleReseau", "IdRole", "RoleId");
            RenameColumn("dbo.IEBT1008_RoleReseau", "IdReseau", "IPA_ReseauId");
            RenameColumn("dbo.IEBT1008_RoleReseau", "CodeRoleIXRARIX", "IPA_CodeRoleIXRARIX");
            RenameColumn("dbo.IEBT1008_RoleReseau", "IdRoleReseau", "IPA_RoleReseauId");
            RenameColumn("dbo.IEBT1007_ReseauNom", "IdReseau", "IPA_ReseauId");
            RenameColumn("dbo.IEBT1007_ReseauNom", "Nom", "IPA_Nom");
            RenameColumn("dbo.IEBT1007_ReseauNom", "CodeLangue", "IPA_CodeLangue");
            RenameColumn("dbo.IEBT1007_ReseauNom", "IdReseauNom", "IPA_ReseauNomId");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "IdCentreFinancier", "IPA_CentreFinancierId");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "Nom", "IPA_Nom");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "CodeLangue", "IPA_CodeLangue");
            RenameColumn("dbo.IEBT1003_CentreFinancierNom", "IdCentreFinancierNom", "IPA_CentreFinancierNomId");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "Courriel", "IPA_Courriel");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "Telecopieur", "IPA_Telecopieur");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "Telephone", "IPA_Telephone");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "CodeProvince", "IPA_CodeProvince");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "CodePostal", "IPA_CodePostal");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "Ville", "IPA_Ville");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "AdresseLigne2", "IPA_AdresseLigne2");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "AdresseLigne1", "IPA_AdresseLigne1");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "CodeSiteAdmin", "IPA_CodeSiteAdmin");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "CodeCentreFinancier", "IPA_CodeCentreFinancier");
            RenameColumn("dbo.IEBT1002_CentreFinancier", "IdCentreFinancier", "IPA_CentreFinancierId");
            RenameColumn("dbo.IEBT1001_AgentAssureur", "IdAgent", "AgentId");
            RenameColumn("dbo.IEBT1001_AgentAssureur", "Nom", "IPA_Nom");
            RenameColumn("dbo.IEBT1001_AgentAssureur", "IdAgentAssureur", "IPA_AgentAssureurId");
            RenameColumn("Common.IEBT2001_PersonneMorale", "NomRecherche", "IPA_NomRecherche");
            RenameColumn("Common.IEBT2001_PersonneMorale", "EstPreneur", "IPA_EstPreneur");
            RenameColumn("Common.IEBT2001_PersonneMorale", "TypeRaisonSociale", "IPA_TypeRaisonSociale");
            RenameColumn("Common.IEBT2001_PersonneMorale", "RaisonSocialeNom", "IPA_RaisonSocialeNom");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IdPolice", "IPA_PolicyId");
            RenameColumn("Common.IEBT2001_PersonneMorale", "IdPersonneMorale", "IPA_PersonneMoraleId");
            RenameColumn("dbo.tblReportOption", "Rapport", "IPA_Rapport");
            RenameColumn("dbo.tblReportOption", "Groupe", "IPA_Groupe");
            RenameColumn("Common.tblInsuredCoverage", "TempFlatExtraDuration", "IPA_TempFlatExtraDuration");
            RenameColumn("Common.tblInsuredCoverage", "TempFlatExtra", "IPA_TempFlatExtra");
            RenameColumn("Common.tblInsuredCoverage", "PermTableRating", "IPA_PermTableRating");
            RenameColumn("Common.tblInsuredCoverage", "InsuredHasRating", "IPA_InsuredHasRating");
            RenameColumn("Common.tblInsuredCoverage", "TobaccoUse", "IPA_TobaccoUse");
            RenameColumn("Common.tblInsuredCoverage", "UWClass", "IPA_UWClass");
            RenameColumn("Common.tblCoverage", "DateTarification", "IPA_DateTarification");
            RenameColumn("Common.tblCoverage", "OffrePreferentielle", "IPA_OffrePreferentielle");
            RenameColumn("Common.tblPolicy", "DernierNoPersonneMorale", "IPA_DernierNoPersonneMorale");
            RenameColumn("Common.tblPolicy", "CodeProvince", "IPA_CodeProvince");
            RenameColumn("Common.tblParticipant", "PrenomRecherche", "IPA_PrenomRecherche");
            RenameColumn("Common.tblParticipant", "NomRecherche", "IPA_NomRecherche");
            RenameColumn("Common.tblParticipant", "EstPreneur", "IPA_EstPreneur");
            // Columns on tables that keep their names, such as tblParticipant, tblBusinessCard and
            // tblAgent, are mixed in with those on IEBT tables. Only the table name each step uses
            // has to be right at the moment it runs.
            RenameColumn("dbo.IEBT1005_DesignationProNom", "IdDesignationPro", "IPA_DesignationProId");
            RenameColumn("dbo.IEBT1005_DesignationProNom", "Nom", "IPA_Nom");
            RenameColumn("dbo.IEBT1005_DesignationProNom", "CodeLangue", "IPA_CodeLangue");
            RenameColumn("dbo.IEBT1005_DesignationProNom", "IdDesignationProNom", "IPA_DesignationProNomId");
            RenameColumn("dbo.IEBT1006_Reseau", "CodeReseau", "IPA_CodeReseau");
            RenameColumn("dbo.IEBT1006_Reseau", "IdReseau", "IPA_ReseauId");
            RenameColumn("dbo.IEBT1004_DesignationPro", "IdReseau", "IPA_ReseauId");
            RenameColumn("dbo.IEBT1004_DesignationPro", "EstDefaut", "IPA_EstDefaut");
            RenameColumn("dbo.IEBT1004_DesignationPro", "IdDesignationPro", "IPA_DesignationProId");
            RenameColumn("dbo.tblBusinessCard", "IdDesignationPro", "IPA_DesignationProId");
            RenameColumn("dbo.tblBusinessCard", "CodeProvince", "IPA_CodeProvince");
            RenameColumn("dbo.tblBusinessCard", "CodePostal", "IPA_CodePostal");
            RenameColumn("dbo.tblBusinessCard", "Ville", "IPA_Ville");
            RenameColumn("dbo.tblBusinessCard", "AdresseLigne2", "IPA_AdresseLigne2");
            RenameColumn("dbo.tblBusinessCard", "AdresseLigne1", "IPA_AdresseLigne1");
            RenameColumn("Common.tblPortfolio", "NomIllustrationRecherche", "IPA_NomIllustrationRecherche");
            RenameColumn("dbo.tblAgent", "IdReseau", "IPA_ReseauId");
            RenameColumn("dbo.tblAgent", "IdCentreFinancier", "IPA_CentreFinancierId");
            // Table renames come last in Down. Running them earlier would make the IEBT names used
            // in the column and index steps above invalid. As in Up, the new name carries no
            // schema, so each table stays in dbo or Common.
            RenameTable("dbo.IEBT1008_RoleReseau", "IPARoleReseau");
            RenameTable("dbo.IEBT1007_ReseauNom", "IPAReseauNom");
            RenameTable("dbo.IEBT1003_CentreFinancierNom", "IPACentreFinancierNom");
            RenameTable("dbo.IEBT1002_CentreFinancier", "IPACentreFinancier");
            RenameTable("dbo.IEBT1001_AgentAssureur", "IPAAgentAssureur");
            RenameTable("Common.IEBT2001_PersonneMorale", "IPAPersonneMorale");
            RenameTable("dbo.IEBT1005_DesignationProNom", "IPADesignationProNom");
            RenameTable("dbo.IEBT1006_Reseau", "IPAReseau");
            RenameTable("dbo.IEBT1004_DesignationPro", "IPADesignationPro");
        }
    }
}
