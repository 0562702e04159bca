/*
 * Reshapes the database behind IPAFendeVanDbContext in one EF6 code-based migration with an empty
 * Down. Up works in fixed phases: it drops the foreign keys, indexes and primary keys that touch
 * columns about to change or go, drops one table, and drops, adds and alters columns table by
 * table. It then creates four tables, adds the new primary keys, creates indexes and adds foreign
 * keys. Each phase needs the one before it, because SQL Server will not alter or drop a column
 * that an index or constraint still uses, and a key cannot be built on a column that does not yet
 * exist.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    /// <summary>
    /// Brings the catalog to the context's model. Each migration's Target holds the model as it now is,
    /// so EF saw no change to migrate: the tables and columns the model maps that no migration made are
    /// made here, the columns whose type the model changed take it, and the columns and keys the
    /// migrations left that the model no longer maps go.
    /// </summary>
    public sealed class Common_Modele : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Reads the resources compiled with this class; only Target uses it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Common_Modele));

        string IMigrationMetadata.Id
        {
            // The value EF writes to its migrations history when Up succeeds; EF compares it with
            // that history to decide whether this migration still has to run, so renaming it would
            // run Up again on a database that already has it.
            get { return "202001130000000_Common_Modele"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // The model EF takes as the state after this migration, read from the resources under
            // the key Target; the next migration is compared against it.
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// The statements run in the order written; one failing statement, such as a drop whose
        /// constraint or column is absent, stops the migration before EF records its Id.
        /// </summary>
        public override void Up()
        {
            // The keys, indexes and primary keys on the columns that change or go.
            DropForeignKey("dbo.tblAgentRole", "FK_dbo.tblAgentRole_dbo.tblAgent_AgentId");
            // Every foreign key that points to or from a column or key changed further down is
            // dropped first, by exact constraint name; SQL Server rejects dropping a constraint
            // that does not exist. Both tblAgentRole keys come back at the end under the names EF
            // generates, which here equal the dropped ones.
            DropForeignKey("dbo.tblAgentRole", "FK_dbo.tblAgentRole_dbo.tblRole_RoleId");
            // tblProductPermission and tblRolePermission lose their primary keys further down, so
            // their links to tblPermission and tblRole go now and are rebuilt at the end.
            DropForeignKey("dbo.tblProductPermission", "FK_dbo.tblProductPermission_dbo.tblPermission_PermissionId");
            // tblPermission's own link to tblPermissionCategory goes too; both tables have Name
            // altered further down, and this key is recreated under the same name at the end.
            DropForeignKey("dbo.tblPermission", "FK_dbo.tblPermission_dbo.tblPermissionCategory_PermissionCategoryId");
            DropForeignKey("dbo.tblRolePermission", "FK_dbo.tblRolePermission_dbo.tblPermission_PermissionId");
            DropForeignKey("dbo.tblRolePermission", "FK_dbo.tblRolePermission_dbo.tblRole_RoleId");
            DropForeignKey("dbo.tblAgentDelegate", "FK_dbo.tblAgentDelegate_dbo.tblAgent_AgentId");
            // tblGraph's three id columns turn nullable further down; SQL Server refuses ALTER
            // COLUMN on a column a foreign key uses, so these keys go first and return at the end.
            DropForeignKey("Common.tblGraph", "FK_Common.tblGraph_Common.tblCoverage_CoverageId");
            DropForeignKey("Common.tblGraph", "FK_Common.tblGraph_Common.tblPolicy_PolicyId");
            DropForeignKey("Common.tblGraph", "FK_Common.tblGraph_Common.tblAnnuity_AnnuityId");
            // The self-reference on tblCoverage goes for the same reason, since ParentCoverageId
            // is altered further down.
            DropForeignKey("Common.tblCoverage", "FK_Common.tblCoverage_Common.tblCoverage_ParentCoverageId");
            // Each of these PolicyId, InvestmentOptionId, AnnuityId and CoverageId columns is
            // altered later, so its key is removed here and recreated once the column has its new
            // type.
            DropForeignKey("Common.tblBinaryDocumentDef", "FK_Common.tblBinaryDocumentDef_Common.tblPolicy_PolicyId");
            DropForeignKey("Common.tblPortfolioEApp", "FK_Common.tblPortfolioEApp_Common.tblPolicy_PolicyId");
            DropForeignKey("Common.tblRate", "FK_Common.tblRate_dbo.tblInvestmentOption_InvestmentOptionId");
            DropForeignKey("Common.tblTransaction", "FK_Common.tblTransaction_Common.tblPolicy_PolicyId");
            DropForeignKey("Common.tblTransaction", "FK_Common.tblTransaction_Common.tblCoverage_CoverageId");
            DropForeignKey("Common.tblTransaction", "FK_Common.tblTransaction_Common.tblAnnuity_AnnuityId");
            DropForeignKey("Common.tblXmlDocumentDef", "FK_Common.tblXmlDocumentDef_Common.tblPolicy_PolicyId");
            // This key and the tblTemplate PolicyId index are not recreated; the table gets a key
            // on AgentId instead.
            DropForeignKey("dbo.tblTemplate", "FK_dbo.tblTemplate_Common.tblPolicy_PolicyId");
            // ProductSelector.Link loses its primary key further down; SQL Server will not drop a
            // primary key that a foreign key references, so LinkRole's link to it goes first and
            // returns after the new key on LinkId exists.
            DropForeignKey("ProductSelector.LinkRole", "FK_ProductSelector.LinkRole_ProductSelector.Link_LinkId");
            // ParentSectionId is altered later, so the Section self-reference goes; the
            // SectionRole key goes with its table, which is dropped next.
            DropForeignKey("ProductSelector.Section", "FK_ProductSelector.Section_ProductSelector.Section_ParentSectionId");
            DropForeignKey("ProductSelector.SectionRole", "FK_ProductSelector.SectionRole_ProductSelector.Section_SectionId");
            // These keys on the IEBT tables are dropped under their existing names and recreated
            // at the end on the Id-prefixed columns with EF's generated names, for example
            // FK_dbo.IEBT1001_AgentAssureur_dbo.tblAgent_IdAgent, which differ from the names
            // dropped here.
            DropForeignKey("dbo.IEBT1001_AgentAssureur", "FK_dbo.IPAAgentAssureur_dbo.tblAgent_AgentId");
            DropForeignKey("dbo.IEBT1003_CentreFinancierNom", "FK_dbo.IPACentreFinancierNom_dbo.IPACentreFinancier_IPA_CentreFinancierId");
            DropForeignKey("dbo.IEBT1004_DesignationPro", "FK_dbo.IPADesignationPro_dbo.IPAReseau_IPA_ReseauId");
            DropForeignKey("dbo.IEBT1005_DesignationProNom", "FK_dbo.IPADesignationProNom_dbo.IPADesignationPro_IPA_DesignationProId");
            DropForeignKey("dbo.IEBT1007_ReseauNom", "FK_dbo.IPAReseauNom_dbo.IPAReseau_IPA_ReseauId");
            DropForeignKey("dbo.IEBT1008_RoleReseau", "FK_dbo.IPARoleReseau_dbo.IPAReseau_IPA_ReseauId");
            DropForeignKey("dbo.IEBT1008_RoleReseau", "FK_dbo.IPARoleReseau_dbo.tblRole_RoleId");
            // The tblBusinessCard and tblAgent keys are also recreated at the end, on
            // IdDesignationPro and IdReseau; IdReseau is altered in between.
            DropForeignKey("dbo.tblBusinessCard", "FK_dbo.tblBusinessCard_dbo.IPADesignationPro_IPA_DesignationProId");
            DropForeignKey("Common.IEBT2001_PersonneMorale", "FK_Common.IPAPersonneMorale_Common.tblPolicy_IPA_PolicyId");
            DropForeignKey("dbo.tblAgent", "FK_dbo.tblAgent_dbo.IPAReseau_IPA_ReseauId");
            // SQL Server will not alter a column an index depends on, so each index on a column
            // that changes type is dropped here. All but the tblTemplate one are recreated near
            // the end with EF's default name IX_<column>, for example IX_PolicyId.
            DropIndex("Common.tblBinaryDocumentDef", "IX_PolicyId");
            // IX_ParentCoverageId must go before ParentCoverageId is altered; the same holds for
            // each tblGraph and tblTransaction index that follows.
            DropIndex("Common.tblCoverage", "IX_ParentCoverageId");
            DropIndex("Common.tblGraph", "IX_PolicyId");
            DropIndex("Common.tblGraph", "IX_AnnuityId");
            DropIndex("Common.tblGraph", "IX_CoverageId");
            DropIndex("Common.tblPortfolioEApp", "IX_PolicyId");
            DropIndex("Common.tblRate", "IX_InvestmentOptionId");
            DropIndex("Common.tblTransaction", "IX_AnnuityId");
            DropIndex("Common.tblTransaction", "IX_CoverageId");
            DropIndex("Common.tblTransaction", "IX_PolicyId");
            DropIndex("Common.tblXmlDocumentDef", "IX_PolicyId");
            // IX_IdReseau on tblAgent is dropped for the IdReseau alteration and recreated under
            // the same name.
            DropIndex("dbo.tblAgent", "IX_IdReseau");
            DropIndex("dbo.tblTemplate", "IX_PolicyId");
            DropIndex("ProductSelector.Section", "IX_ParentSectionId");
            // Primary keys go before the columns they may rest on are dropped; the new keys are
            // set at the end, such as tblRolePermission's on RoleId and PermissionId together.
            DropPrimaryKey("dbo.tblProductPermission", "PK_dbo.tblProductPermission");
            // tblUserAdmin's key is dropped before UserAdminId goes; UserId, added as an identity,
            // takes its place at the end.
            DropPrimaryKey("dbo.tblRolePermission", "PK_dbo.tblRolePermission");
            DropPrimaryKey("dbo.tblUserAdmin", "PK_dbo.tblUserAdmin");
            // ProductSelector.Link and LinkRole drop IndexId later and get LinkId-based keys;
            // SectionLabel moves to a new SectionLabelId identity key.
            DropPrimaryKey("ProductSelector.Link", "PK_ProductSelector.Link");
            DropPrimaryKey("ProductSelector.LinkRole", "PK_ProductSelector.LinkRole");
            DropPrimaryKey("ProductSelector.SectionLabel", "PK_ProductSelector.SectionLabel");

            // The tables the model no longer has.
            DropTable("ProductSelector.SectionRole");

            // The columns: those the model does not have go, those it has anew are added, the others
            // take its type.
            DropColumn("Common.IEBT2002_ModificationFuture", "Age");
            // Each block that follows handles one table: dropped columns take their data with
            // them, and nothing copies a dropped column into the added one beside it.
            DropColumn("Common.IEBT2002_ModificationFuture", "MoisAntecedent");
            DropColumn("Common.IEBT2002_ModificationFuture", "Changement");
            // An added NOT NULL column with no default gets one from EF6's SQL Server generator,
            // zero for numbers and false for bits, so rows already present can take it; Duree
            // starts at 0 in every existing row.
            AddColumn("Common.IEBT2002_ModificationFuture", "Duree", c => c.Int(nullable: false));
            // decimal(19,2) keeps 17 digits before the point and 2 after; SQL Server rounds extra
            // decimals, so 1234.567 is stored as 1234.57.
            AddColumn("Common.IEBT2002_ModificationFuture", "Montant", c => c.Decimal(nullable: false, precision: 19, scale: 2));

            // IEBT2003_Epargne loses thirteen columns, CoverageId among them, and gains thirteen
            // others.
            DropColumn("Common.IEBT2003_Epargne", "CoverageId");
            DropColumn("Common.IEBT2003_Epargne", "VersementMinimumInitial");
            DropColumn("Common.IEBT2003_Epargne", "ValeurVieillessementInitial");
            DropColumn("Common.IEBT2003_Epargne", "ValeurMaximumContrat");
            DropColumn("Common.IEBT2003_Epargne", "NombreVersement");
            DropColumn("Common.IEBT2003_Epargne", "PourcentageMinimum");
            DropColumn("Common.IEBT2003_Epargne", "PourcentageMaximum");
            DropColumn("Common.IEBT2003_Epargne", "PourcentageDefaut");
            DropColumn("Common.IEBT2003_Epargne", "DureeMinimum");
            DropColumn("Common.IEBT2003_Epargne", "VersementMinimum");
            DropColumn("Common.IEBT2003_Epargne", "VersementMinimumApresPremiere");
            DropColumn("Common.IEBT2003_Epargne", "Epargne698");
            DropColumn("Common.IEBT2003_Epargne", "EpargneVolontaire");
            // ModeDepot is NOT NULL, so existing rows read 0 until a value is written.
            AddColumn("Common.IEBT2003_Epargne", "ModeDepot", c => c.Int(nullable: false));
            // Columns added without nullable: false, such as MontantSpecifie and DureeDepot, allow
            // null and start null in existing rows.
            AddColumn("Common.IEBT2003_Epargne", "MontantSpecifie", c => c.Decimal(precision: 19, scale: 2));
            AddColumn("Common.IEBT2003_Epargne", "DureeDepot", c => c.Int());
            AddColumn("Common.IEBT2003_Epargne", "ValeurFonds", c => c.Decimal(precision: 19, scale: 2));
            AddColumn("Common.IEBT2003_Epargne", "DureeFonds", c => c.Int());
            // decimal(5,2) spans -999.99 to 999.99, so a rate of 12.345 is stored as 12.35 and
            // 1000 is rejected with an overflow error.
            AddColumn("Common.IEBT2003_Epargne", "TauxImpot", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            // TauxCompteTransitoire and TauxRendementInitial share the same decimal(5,2) range and
            // start at 0 in existing rows.
            AddColumn("Common.IEBT2003_Epargne", "TauxCompteTransitoire", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            AddColumn("Common.IEBT2003_Epargne", "TauxRendementInitial", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            // TauxRendementDuree is a NOT NULL int, while TauxRendementFinal beside it is a
            // nullable decimal(5,2).
            AddColumn("Common.IEBT2003_Epargne", "TauxRendementDuree", c => c.Int(nullable: false));
            AddColumn("Common.IEBT2003_Epargne", "TauxRendementFinal", c => c.Decimal(precision: 5, scale: 2));
            // The three bit columns are NOT NULL and start as false in existing rows.
            AddColumn("Common.IEBT2003_Epargne", "InclureVersements", c => c.Boolean(nullable: false));
            AddColumn("Common.IEBT2003_Epargne", "InclureRetraits", c => c.Boolean(nullable: false));
            AddColumn("Common.IEBT2003_Epargne", "CalculerRetraitNet", c => c.Boolean(nullable: false));

            // IEBT2004_VersementRetrait swaps its three columns for TypeInfoDepot, Duree and
            // Montant, all NOT NULL, so existing rows read 0 in each.
            DropColumn("Common.IEBT2004_VersementRetrait", "MoisApres");
            DropColumn("Common.IEBT2004_VersementRetrait", "ModeFractionnement");
            DropColumn("Common.IEBT2004_VersementRetrait", "Pourcentage");
            AddColumn("Common.IEBT2004_VersementRetrait", "TypeInfoDepot", c => c.Int(nullable: false));
            AddColumn("Common.IEBT2004_VersementRetrait", "Duree", c => c.Int(nullable: false));
            AddColumn("Common.IEBT2004_VersementRetrait", "Montant", c => c.Decimal(nullable: false, precision: 19, scale: 2));

            // Pourcentage goes and Repartition, a NOT NULL decimal(5,2), comes in at 0; existing
            // Pourcentage values are not carried over.
            DropColumn("Common.IEBT2005_Placement", "Pourcentage");
            DropColumn("Common.IEBT2005_Placement", "ExternalPolicyId");
            // Ordre is 0 in every existing row after this step, so ordering by it gives no order
            // among those rows until values are written.
            AddColumn("Common.IEBT2005_Placement", "Repartition", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            AddColumn("Common.IEBT2005_Placement", "Ordre", c => c.Int(nullable: false));

            // IEBT2006_Participation loses eight columns, PoliceId among them, and gains eight;
            // CodeOptionParticipation and CodePaiementAbrege are NOT NULL and start at 0.
            DropColumn("Common.IEBT2006_Participation", "PoliceId");
            DropColumn("Common.IEBT2006_Participation", "Participation");
            DropColumn("Common.IEBT2006_Participation", "Dividende");
            DropColumn("Common.IEBT2006_Participation", "EstApplique");
            DropColumn("Common.IEBT2006_Participation", "IdProrata");
            DropColumn("Common.IEBT2006_Participation", "IdTypeParticipation");
            DropColumn("Common.IEBT2006_Participation", "IdTypeApplication");
            DropColumn("Common.IEBT2006_Participation", "Valeur");
            AddColumn("Common.IEBT2006_Participation", "CodeOptionParticipation", c => c.Int(nullable: false));
            // c.String() with no length maps to nvarchar(max) and allows null.
            AddColumn("Common.IEBT2006_Participation", "CodeDureeSupplement", c => c.String());
            AddColumn("Common.IEBT2006_Participation", "MontantSupplement", c => c.Decimal(precision: 19, scale: 2));
            // c.Boolean() without nullable: false maps to a nullable bit, so
            // EstMontantMaxSupplement can hold true, false or null.
            AddColumn("Common.IEBT2006_Participation", "EstMontantMaxSupplement", c => c.Boolean());
            AddColumn("Common.IEBT2006_Participation", "CodePaiementAbrege", c => c.Int(nullable: false));
            AddColumn("Common.IEBT2006_Participation", "TypeDureePaiementAbrege", c => c.Int());
            AddColumn("Common.IEBT2006_Participation", "DureePaiementAbrege", c => c.Int());
            // TauxImpot here has the same NOT NULL decimal(5,2) shape as in IEBT2003_Epargne.
            AddColumn("Common.IEBT2006_Participation", "TauxImpot", c => c.Decimal(nullable: false, precision: 5, scale: 2));

            // Only CoverageId goes from IEBT2007_ProjectionPerso; no key on it is dropped or added
            // in this migration.
            DropColumn("Common.IEBT2007_ProjectionPerso", "CoverageId");

            // IEBT2009_ReferenceAppariement trades four columns for four others.
            DropColumn("Common.IEBT2009_ReferenceAppariement", "IdEnvoisLot");
            DropColumn("Common.IEBT2009_ReferenceAppariement", "LotOrdinal");
            DropColumn("Common.IEBT2009_ReferenceAppariement", "RowOrdinal");
            DropColumn("Common.IEBT2009_ReferenceAppariement", "CodeRetour");
            // maxLength: 15 gives nvarchar(15): a longer value fails on insert with a truncation
            // error, and existing rows receive the generator's default because the column is NOT
            // NULL.
            AddColumn("Common.IEBT2009_ReferenceAppariement", "NumeroReferenceAppariement", c => c.String(nullable: false, maxLength: 15));
            AddColumn("Common.IEBT2009_ReferenceAppariement", "TransitRemunere", c => c.String());
            AddColumn("Common.IEBT2009_ReferenceAppariement", "TransitSource", c => c.String());
            // CodeOrigineCapsil holds at most two characters and may be null.
            AddColumn("Common.IEBT2009_ReferenceAppariement", "CodeOrigineCapsil", c => c.String(maxLength: 2));

            // IEBT2010_DocumentProposition swaps its four columns for three NOT NULL ones.
            DropColumn("Common.IEBT2010_DocumentProposition", "UIG");
            DropColumn("Common.IEBT2010_DocumentProposition", "NomFichier");
            DropColumn("Common.IEBT2010_DocumentProposition", "ContenuBinaire");
            DropColumn("Common.IEBT2010_DocumentProposition", "DateCreation");
            // unicode: false gives varchar(255) rather than nvarchar, so the name is stored with
            // the code page of the column's collation.
            AddColumn("Common.IEBT2010_DocumentProposition", "NomDocumentProposition", c => c.String(nullable: false, maxLength: 255, unicode: false));
            // c.Binary(nullable: false) maps to varbinary(max); existing rows receive the
            // generator's default because SQL Server needs a value for them.
            AddColumn("Common.IEBT2010_DocumentProposition", "ContenuDocumentProposition", c => c.Binary(nullable: false));
            AddColumn("Common.IEBT2010_DocumentProposition", "DateReceptionDocumentProposition", c => c.DateTime(nullable: false));

            // tblAnnuity drops twelve columns and gains nine; PlanType, AnnuityLivesType,
            // InterestRateType and CreatedBySolve are NOT NULL and start at 0 or false.
            DropColumn("Common.tblAnnuity", "Name");
            DropColumn("Common.tblAnnuity", "Order");
            DropColumn("Common.tblAnnuity", "IsRefLegRestChosen");
            DropColumn("Common.tblAnnuity", "IsTotalRecession");
            DropColumn("Common.tblAnnuity", "IsPartialRecession");
            DropColumn("Common.tblAnnuity", "RecessionPeriodInMonth");
            DropColumn("Common.tblAnnuity", "IsAnnuitizationFee");
            DropColumn("Common.tblAnnuity", "OwnerId");
            DropColumn("Common.tblAnnuity", "PayorId");
            DropColumn("Common.tblAnnuity", "AnnuityPersonId");
            DropColumn("Common.tblAnnuity", "IsDualCurrency");
            DropColumn("Common.tblAnnuity", "GUID");
            AddColumn("Common.tblAnnuity", "ProductCode", c => c.String());
            AddColumn("Common.tblAnnuity", "CertainPeriod", c => c.Int());
            AddColumn("Common.tblAnnuity", "PlanType", c => c.Int(nullable: false));
            AddColumn("Common.tblAnnuity", "AnnuityLivesType", c => c.Int(nullable: false));
            // decimal(18,2) keeps up to 16 digits before the point, and 3.456 is stored as 3.46.
            AddColumn("Common.tblAnnuity", "FixedRate", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Common.tblAnnuity", "InterestRateType", c => c.Int(nullable: false));
            AddColumn("Common.tblAnnuity", "ElectedAge", c => c.Int());
            AddColumn("Common.tblAnnuity", "WizardMode", c => c.Int());
            AddColumn("Common.tblAnnuity", "CreatedBySolve", c => c.Boolean(nullable: false));

            // Data and DocumentData are separate columns: the drop discards the stored bytes, and
            // DocumentData starts with the generator's default in every existing row.
            DropColumn("Common.tblBinaryDocumentData", "Data");
            DropColumn("Common.tblBinaryDocumentData", "ApplicationCode");
            AddColumn("Common.tblBinaryDocumentData", "DocumentData", c => c.Binary(nullable: false));

            // tblBinaryDocumentDef loses six columns and gains DocumentKey, DocumentType and
            // DocumentName as NOT NULL, plus nullable dates and IllustrationLevel.
            DropColumn("Common.tblBinaryDocumentDef", "Name");
            DropColumn("Common.tblBinaryDocumentDef", "MimeType");
            DropColumn("Common.tblBinaryDocumentDef", "Description");
            DropColumn("Common.tblBinaryDocumentDef", "LastUpdated");
            DropColumn("Common.tblBinaryDocumentDef", "ModifiedBy");
            DropColumn("Common.tblBinaryDocumentDef", "DataName");
            // DocumentKey holds up to 100 characters and DocumentName up to 200.
            AddColumn("Common.tblBinaryDocumentDef", "DocumentKey", c => c.String(nullable: false, maxLength: 100));
            AddColumn("Common.tblBinaryDocumentDef", "DocumentType", c => c.Int(nullable: false));
            AddColumn("Common.tblBinaryDocumentDef", "DocumentName", c => c.String(nullable: false, maxLength: 200));
            // PolicyId becomes a nullable int; this works only because its foreign key and
            // IX_PolicyId index were dropped first, and both are rebuilt at the end.
            AlterColumn("Common.tblBinaryDocumentDef", "PolicyId", c => c.Int());
            // ModifiedDate and CreatedDate are nullable here, unlike the NOT NULL dates added to
            // tblPolicy.
            AddColumn("Common.tblBinaryDocumentDef", "ModifiedDate", c => c.DateTime());
            AddColumn("Common.tblBinaryDocumentDef", "CreatedDate", c => c.DateTime());
            AddColumn("Common.tblBinaryDocumentDef", "IllustrationLevel", c => c.String());

            // tblCaseTransaction loses seven columns and takes the transaction fields that
            // tblTransaction also gains further down.
            DropColumn("Common.tblCaseTransaction", "Code");
            DropColumn("Common.tblCaseTransaction", "Description");
            DropColumn("Common.tblCaseTransaction", "Query");
            DropColumn("Common.tblCaseTransaction", "UtcQueried");
            DropColumn("Common.tblCaseTransaction", "Response");
            DropColumn("Common.tblCaseTransaction", "UtcResponded");
            DropColumn("Common.tblCaseTransaction", "Error");
            // TransactionType is NOT NULL and starts at 0; the other added columns allow null.
            AddColumn("Common.tblCaseTransaction", "TransactionType", c => c.Int(nullable: false));
            // c.Byte() maps to tinyint, which holds 0 to 255.
            AddColumn("Common.tblCaseTransaction", "EntryType", c => c.Byte());
            AddColumn("Common.tblCaseTransaction", "SubType", c => c.Int());
            // decimal(19,4) keeps four decimals, so 10.12345 is stored as 10.1235.
            AddColumn("Common.tblCaseTransaction", "Amount", c => c.Decimal(precision: 19, scale: 4));
            // Start and end ages each come with a Mnemonic column of their own, all nullable ints.
            AddColumn("Common.tblCaseTransaction", "StartAge", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "MnemonicStartAge", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "EndAge", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "MnemonicEndAge", c => c.Int());
            // IncreasePercent is decimal(5,2), so 150 is accepted but 1000 overflows.
            AddColumn("Common.tblCaseTransaction", "IncreasePercent", c => c.Decimal(precision: 5, scale: 2));
            AddColumn("Common.tblCaseTransaction", "IncreaseAmount", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Common.tblCaseTransaction", "TertiaryType", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "SolveType", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "IncreaseMode", c => c.Byte());

            // tblContact drops its name, title and email columns and gains phone columns and an
            // Email of up to 200 characters; nothing copies EmailAddress into Email.
            DropColumn("Common.tblContact", "Title");
            DropColumn("Common.tblContact", "FirstName");
            DropColumn("Common.tblContact", "Initial");
            DropColumn("Common.tblContact", "LastName");
            DropColumn("Common.tblContact", "JobTitle");
            DropColumn("Common.tblContact", "EmailAddress");
            AddColumn("Common.tblContact", "Phone", c => c.String(maxLength: 30));
            AddColumn("Common.tblContact", "BusinessPhone", c => c.String(maxLength: 30));
            // Extensions hold at most 7 characters, and a longer one fails on insert.
            AddColumn("Common.tblContact", "BusinessPhoneExt", c => c.String(maxLength: 7));
            AddColumn("Common.tblContact", "CellPhone", c => c.String(maxLength: 30));
            AddColumn("Common.tblContact", "Fax", c => c.String(maxLength: 30));
            AddColumn("Common.tblContact", "Email", c => c.String(maxLength: 200));

            // tblCoverage loses fifteen columns and gains sixteen; CoverageType, CoverageLivesType
            // and the two bit columns are NOT NULL and start at 0 or false in existing rows.
            DropColumn("Common.tblCoverage", "Order");
            DropColumn("Common.tblCoverage", "CoverageCodeId");
            DropColumn("Common.tblCoverage", "Name");
            DropColumn("Common.tblCoverage", "StartDate");
            DropColumn("Common.tblCoverage", "DateChanged");
            DropColumn("Common.tblCoverage", "AgeAtIssue");
            DropColumn("Common.tblCoverage", "PremiumType");
            DropColumn("Common.tblCoverage", "UnitType");
            DropColumn("Common.tblCoverage", "IsAccumulationUnit");
            DropColumn("Common.tblCoverage", "IsWithdrawalUnit");
            DropColumn("Common.tblCoverage", "UnitDefinitionId");
            DropColumn("Common.tblCoverage", "ChangeInBasis");
            DropColumn("Common.tblCoverage", "RequiredComponentTypeCodeId");
            DropColumn("Common.tblCoverage", "CoverageStatus");
            DropColumn("Common.tblCoverage", "ParentId");
            // ParentCoverageId becomes a nullable int; its self-referencing key and index were
            // dropped first and return at the end, after which a set parent must be an existing
            // coverage.
            AlterColumn("Common.tblCoverage", "ParentCoverageId", c => c.Int());
            AddColumn("Common.tblCoverage", "CoverageType", c => c.Int(nullable: false));
            AddColumn("Common.tblCoverage", "ShortName", c => c.String(maxLength: 50));
            AddColumn("Common.tblCoverage", "LevelTermPeriod", c => c.Int());
            AddColumn("Common.tblCoverage", "InitialGuaranteedPremiumPeriod", c => c.Int());
            AddColumn("Common.tblCoverage", "CoverageLivesType", c => c.Int(nullable: false));
            AddColumn("Common.tblCoverage", "RenewalProtectionBenefit", c => c.Boolean(nullable: false));
            AddColumn("Common.tblCoverage", "EarlyCoverageTermination", c => c.Boolean(nullable: false));
            AddColumn("Common.tblCoverage", "CoverageDuration", c => c.Int());
            AddColumn("Common.tblCoverage", "CoverageDurationUnitType", c => c.Int());
            AddColumn("Common.tblCoverage", "PermTableRating", c => c.Int());
            AddColumn("Common.tblCoverage", "PlanType", c => c.Int());
            AddColumn("Common.tblCoverage", "PremiumOptionDuration", c => c.Int());
            AddColumn("Common.tblCoverage", "PremiumOptionToAge", c => c.Int());
            // CostOfInsuranceType is nvarchar(max), unlike the integer columns around it.
            AddColumn("Common.tblCoverage", "CostOfInsuranceType", c => c.String());
            AddColumn("Common.tblCoverage", "PremiumIncrease", c => c.Int());
            AddColumn("Common.tblCoverage", "MaturityBenefitOption", c => c.Int());

            // tblDividendOption replaces six columns with DividendOptionType and ChangeToCash,
            // both NOT NULL, and four nullable ones.
            DropColumn("Common.tblDividendOption", "DividendType");
            DropColumn("Common.tblDividendOption", "DividendRate");
            DropColumn("Common.tblDividendOption", "EffectiveDate");
            DropColumn("Common.tblDividendOption", "ChangedDuringPolicyYear");
            DropColumn("Common.tblDividendOption", "EffectiveCoverageYear");
            DropColumn("Common.tblDividendOption", "OptionBase");
            AddColumn("Common.tblDividendOption", "DividendOptionType", c => c.Int(nullable: false));
            AddColumn("Common.tblDividendOption", "BaseAmount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Common.tblDividendOption", "EnhancedAmount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Common.tblDividendOption", "ChangeToCash", c => c.Boolean(nullable: false));
            AddColumn("Common.tblDividendOption", "ChangeToCashOption", c => c.Int());
            AddColumn("Common.tblDividendOption", "BeginningOfYear", c => c.Int());

            // FundClassType and FundClassAssetAllocationType are NOT NULL and start at 0 where
            // rows exist.
            DropColumn("Common.tblFundClass", "FundClassStatusAt");
            AddColumn("Common.tblFundClass", "FundClassType", c => c.Int(nullable: false));

            DropColumn("Common.tblFundClassAssetAllocation", "FundId");
            AddColumn("Common.tblFundClassAssetAllocation", "FundClassAssetAllocationType", c => c.Int(nullable: false));

            // tblGenericMetadata drops PolicyId and gains EntityId and EntityType; no foreign key
            // is added on EntityId, so nothing in the database checks its value.
            DropColumn("Common.tblGenericMetadata", "PolicyId");
            DropColumn("Common.tblGenericMetadata", "ComponentTypeCode");
            DropColumn("Common.tblGenericMetadata", "Name");
            DropColumn("Common.tblGenericMetadata", "MimeType");
            DropColumn("Common.tblGenericMetadata", "SystemTag");
            // EntityId is NOT NULL, so rows already present receive 0 for it.
            AddColumn("Common.tblGenericMetadata", "EntityId", c => c.Int(nullable: false));
            AddColumn("Common.tblGenericMetadata", "EntityType", c => c.String());
            // Type, Group, Key and Nullable are added in the same shape to tblPolicyMetadata,
            // tblPortfolioMetadata and tblReportMetadata, each after dropping the same four
            // columns.
            AddColumn("Common.tblGenericMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Common.tblGenericMetadata", "Group", c => c.String());
            AddColumn("Common.tblGenericMetadata", "Key", c => c.String());
            AddColumn("Common.tblGenericMetadata", "Nullable", c => c.Boolean(nullable: false));

            // All three tblGraph ids become nullable ints; their keys and indexes, dropped first,
            // are rebuilt at the end.
            AlterColumn("Common.tblGraph", "PolicyId", c => c.Int());
            AlterColumn("Common.tblGraph", "AnnuityId", c => c.Int());
            AlterColumn("Common.tblGraph", "CoverageId", c => c.Int());

            // tblInsured loses eleven columns and gains twelve; TobaccoUse, InsuredHasRating and
            // InsuredType are NOT NULL and start at false or 0.
            DropColumn("Common.tblInsured", "InsuranceProductId");
            DropColumn("Common.tblInsured", "IsDividendInterestActive");
            DropColumn("Common.tblInsured", "IsFullPenaltyFreeWithdrawal");
            DropColumn("Common.tblInsured", "WaiverPeriodInMonths");
            DropColumn("Common.tblInsured", "FirstConsecutiveCapitalizationInYear");
            DropColumn("Common.tblInsured", "WaiverPeriodInYears");
            DropColumn("Common.tblInsured", "FlexiblePaymentPeriodInYears");
            DropColumn("Common.tblInsured", "RopdType");
            DropColumn("Common.tblInsured", "RopdAmount");
            DropColumn("Common.tblInsured", "IsDualCurrency");
            DropColumn("Common.tblInsured", "GUID");
            // UWClass and PermTableRating are nullable ints, as in tblInsuredCoverage after its
            // alteration.
            AddColumn("Common.tblInsured", "UWClass", c => c.Int());
            AddColumn("Common.tblInsured", "TobaccoUse", c => c.Boolean(nullable: false));
            AddColumn("Common.tblInsured", "InsuredHasRating", c => c.Boolean(nullable: false));
            AddColumn("Common.tblInsured", "PermTableRating", c => c.Int());
            // The flat extras are decimal(19,4), so 2.50005 is stored as 2.5001.
            AddColumn("Common.tblInsured", "PermFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Common.tblInsured", "TempFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Common.tblInsured", "TempFlatExtraDuration", c => c.Int());
            AddColumn("Common.tblInsured", "TempFlatExtraDurationUnitType", c => c.Int());
            // InsuredType is a NOT NULL tinyint, so it holds 0 to 255 and starts at 0.
            AddColumn("Common.tblInsured", "InsuredType", c => c.Byte(nullable: false));
            AddColumn("Common.tblInsured", "IsOwner", c => c.Boolean());
            AddColumn("Common.tblInsured", "IsJointOwner", c => c.Boolean());
            AddColumn("Common.tblInsured", "BasedOnSpouseAge", c => c.Boolean());

            // These columns of tblInsuredCoverage already exist and are converted in place; SQL
            // Server converts each stored value and stops the migration if one cannot take the new
            // type.
            AlterColumn("Common.tblInsuredCoverage", "UWClass", c => c.Int());
            AlterColumn("Common.tblInsuredCoverage", "PermTableRating", c => c.Int());
            // TempFlatExtra becomes decimal(18,2), so a stored 1.234 turns into 1.23.
            AlterColumn("Common.tblInsuredCoverage", "TempFlatExtra", c => c.Decimal(precision: 18, scale: 2));
            AlterColumn("Common.tblInsuredCoverage", "TempFlatExtraDuration", c => c.Int());

            // tblParticipant drops BirthDate, IsSmoker and five other columns; DateOfBirth and Age
            // are new and nullable, and stored birth dates are not copied into DateOfBirth.
            DropColumn("Common.tblParticipant", "IsSmoker");
            DropColumn("Common.tblParticipant", "BirthDate");
            DropColumn("Common.tblParticipant", "SocialNumber");
            DropColumn("Common.tblParticipant", "EHAInsuranceNumber");
            DropColumn("Common.tblParticipant", "Title");
            DropColumn("Common.tblParticipant", "ShowInGui");
            DropColumn("Common.tblParticipant", "Degree");
            AddColumn("Common.tblParticipant", "HasDateOfBirth", c => c.Boolean());
            AddColumn("Common.tblParticipant", "Age", c => c.Int());
            AddColumn("Common.tblParticipant", "DateOfBirth", c => c.DateTime());
            // Prefix and Suffix hold up to 16 characters each, and MiddleName up to 50.
            AddColumn("Common.tblParticipant", "Prefix", c => c.String(maxLength: 16));
            AddColumn("Common.tblParticipant", "Suffix", c => c.String(maxLength: 16));
            AddColumn("Common.tblParticipant", "MiddleName", c => c.String(maxLength: 50));
            AddColumn("Common.tblParticipant", "PrefixId", c => c.Int());
            AddColumn("Common.tblParticipant", "SuffixId", c => c.Int());

            // tblPolicy drops forty-four columns and gains twenty; every added NOT NULL column,
            // such as InsuredsCounter or PolicyFeeAmount, starts at 0 or false in existing rows.
            DropColumn("Common.tblPolicy", "PolicyType");
            DropColumn("Common.tblPolicy", "IssueStatus");
            DropColumn("Common.tblPolicy", "CurrentPolicyStatus");
            DropColumn("Common.tblPolicy", "DateOfDeathFromPolicyHolder");
            DropColumn("Common.tblPolicy", "DateOfRecalculation");
            DropColumn("Common.tblPolicy", "CompanyCode");
            DropColumn("Common.tblPolicy", "ContractNumber");
            DropColumn("Common.tblPolicy", "CaseNumber");
            DropColumn("Common.tblPolicy", "IsNew");
            DropColumn("Common.tblPolicy", "RegistrationNumber");
            DropColumn("Common.tblPolicy", "ConversionDate");
            DropColumn("Common.tblPolicy", "IssueDate");
            DropColumn("Common.tblPolicy", "IsIndividual");
            DropColumn("Common.tblPolicy", "State");
            DropColumn("Common.tblPolicy", "ModalPremiumAmount");
            DropColumn("Common.tblPolicy", "MonthDayBilling");
            DropColumn("Common.tblPolicy", "IsApl");
            DropColumn("Common.tblPolicy", "InforcePolicyType");
            DropColumn("Common.tblPolicy", "LifepalIncreasingPremiumPeriod");
            DropColumn("Common.tblPolicy", "LifepalPaidUpPeriod");
            DropColumn("Common.tblPolicy", "LifepalIncreasePremiumIndexationType");
            DropColumn("Common.tblPolicy", "UlFixedPremiumAmount");
            DropColumn("Common.tblPolicy", "IsHiddenNameOrInterestProfitPolicy");
            DropColumn("Common.tblPolicy", "PayoutToDeathEstateAmount");
            DropColumn("Common.tblPolicy", "PayoutToDeathEstatePercentage");
            DropColumn("Common.tblPolicy", "IsHiddenRiskProfile");
            DropColumn("Common.tblPolicy", "IsLowNetRiskProfile");
            DropColumn("Common.tblPolicy", "ProfitTransferToPortfolioStatus");
            DropColumn("Common.tblPolicy", "IsRegularFlexOption");
            DropColumn("Common.tblPolicy", "TableNumber");
            DropColumn("Common.tblPolicy", "SetNumber");
            DropColumn("Common.tblPolicy", "AgencyName");
            DropColumn("Common.tblPolicy", "OfficeNumber");
            DropColumn("Common.tblPolicy", "UnderwritingStatus");
            DropColumn("Common.tblPolicy", "IssueSource");
            DropColumn("Common.tblPolicy", "EntryType");
            DropColumn("Common.tblPolicy", "IssueAgentId");
            DropColumn("Common.tblPolicy", "IssueAgentReinsuranceParticipation");
            DropColumn("Common.tblPolicy", "LastChangeStatusDate");
            DropColumn("Common.tblPolicy", "RiskCommencementDate");
            DropColumn("Common.tblPolicy", "CustomName");
            DropColumn("Common.tblPolicy", "IsPolicyTradable");
            DropColumn("Common.tblPolicy", "UlAutomaticIncreasePremiumOption");
            DropColumn("Common.tblPolicy", "PolicyPurpose");
            // CalcResultsAreUpToDate is a NOT NULL bit and starts false for every existing policy.
            AddColumn("Common.tblPolicy", "CalcResultsAreUpToDate", c => c.Boolean(nullable: false));
            // PolicyNumber becomes nvarchar(20); SQL Server stops the ALTER with a truncation
            // error if any stored number is longer than 20 characters.
            AlterColumn("Common.tblPolicy", "PolicyNumber", c => c.String(maxLength: 20));
            AddColumn("Common.tblPolicy", "PaymentMode", c => c.Int());
            AddColumn("Common.tblPolicy", "PaymentMethod", c => c.Int());
            AddColumn("Common.tblPolicy", "PremiumDiscount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Common.tblPolicy", "IsPremiumDiscountApproved", c => c.Boolean(nullable: false));
            AddColumn("Common.tblPolicy", "DeathBenefitOption", c => c.Int());
            AddColumn("Common.tblPolicy", "MarginalTaxRate", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Common.tblPolicy", "TaxStrategy", c => c.Int());
            AddColumn("Common.tblPolicy", "QuickCompareEnabled", c => c.Boolean(nullable: false));
            AddColumn("Common.tblPolicy", "OverridePolicyFee", c => c.Boolean(nullable: false));
            // PolicyFeeAmount is a NOT NULL decimal(18,2) and starts at 0 in existing rows, while
            // PremiumDiscount and MarginalTaxRate are nullable.
            AddColumn("Common.tblPolicy", "PolicyFeeAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("Common.tblPolicy", "PrimaryDividendScale", c => c.Int());
            AddColumn("Common.tblPolicy", "Name", c => c.String(maxLength: 255));
            AddColumn("Common.tblPolicy", "AllowBackDating", c => c.Boolean(nullable: false));
            AddColumn("Common.tblPolicy", "EffectiveDate", c => c.DateTime());
            // InsuredsCounter is NOT NULL, while CoveragesCounter and AnnuitiesCounter allow null.
            AddColumn("Common.tblPolicy", "InsuredsCounter", c => c.Int(nullable: false));
            AddColumn("Common.tblPolicy", "CoveragesCounter", c => c.Int());
            AddColumn("Common.tblPolicy", "AnnuitiesCounter", c => c.Int());
            // CreatedDate and ModifiedDate are NOT NULL datetime columns, so existing rows receive
            // the generator's default date rather than null.
            AddColumn("Common.tblPolicy", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("Common.tblPolicy", "ModifiedDate", c => c.DateTime(nullable: false));
            // DernierNoPersonneMorale and IdParcours are altered in place to a nullable int and an
            // nvarchar(50).
            AlterColumn("Common.tblPolicy", "DernierNoPersonneMorale", c => c.Int());
            AlterColumn("Common.tblPolicy", "IdParcours", c => c.String(maxLength: 50));

            // tblPolicyMetadata drops the same four columns as the other metadata tables and gains
            // the same four.
            DropColumn("Common.tblPolicyMetadata", "ComponentTypeCode");
            DropColumn("Common.tblPolicyMetadata", "Name");
            DropColumn("Common.tblPolicyMetadata", "MimeType");
            DropColumn("Common.tblPolicyMetadata", "SystemTag");
            AddColumn("Common.tblPolicyMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Common.tblPolicyMetadata", "Group", c => c.String());
            AddColumn("Common.tblPolicyMetadata", "Key", c => c.String());
            AddColumn("Common.tblPolicyMetadata", "Nullable", c => c.Boolean(nullable: false));

            // tblPortfolio drops eleven columns and gains twelve; AgentId and Status are NOT NULL
            // and start at 0, and the foreign key on AgentId added at the end requires every row
            // to point to an existing agent.
            DropColumn("Common.tblPortfolio", "CaseId");
            DropColumn("Common.tblPortfolio", "ExternalPortfolioNumber");
            DropColumn("Common.tblPortfolio", "CreationDate");
            DropColumn("Common.tblPortfolio", "PortfolioNumber");
            DropColumn("Common.tblPortfolio", "IsPortfolioHolderGuest");
            DropColumn("Common.tblPortfolio", "PrimaryParticipantId");
            DropColumn("Common.tblPortfolio", "SecondaryParticipantId");
            DropColumn("Common.tblPortfolio", "CurrentAge");
            DropColumn("Common.tblPortfolio", "RiskProfile");
            DropColumn("Common.tblPortfolio", "LastChangeStatusDate");
            DropColumn("Common.tblPortfolio", "RiskCommencementDate");
            AddColumn("Common.tblPortfolio", "AgentId", c => c.Int(nullable: false));
            // BusinessCardId is nullable, so a portfolio may have no card once its foreign key
            // exists.
            AddColumn("Common.tblPortfolio", "BusinessCardId", c => c.Int());
            AddColumn("Common.tblPortfolio", "TemplateCode", c => c.Int());
            AddColumn("Common.tblPortfolio", "TemplateOrderCode", c => c.Int());
            AddColumn("Common.tblPortfolio", "PortfolioServerId", c => c.Int());
            AddColumn("Common.tblPortfolio", "IssueStateCode", c => c.String(maxLength: 50));
            AddColumn("Common.tblPortfolio", "Name", c => c.String(maxLength: 255));
            AddColumn("Common.tblPortfolio", "Status", c => c.Int(nullable: false));
            AddColumn("Common.tblPortfolio", "CreationMode", c => c.Int());
            AddColumn("Common.tblPortfolio", "SynchronizationDate", c => c.DateTime());
            AddColumn("Common.tblPortfolio", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("Common.tblPortfolio", "ModifiedDate", c => c.DateTime(nullable: false));
            // StatutIllustration is altered in place to a nullable int.
            AlterColumn("Common.tblPortfolio", "StatutIllustration", c => c.Int());

            // tblPortfolioEApp replaces EAppStatus with a NOT NULL EAppId and makes PolicyId a
            // nullable int, after its key and index were dropped.
            DropColumn("Common.tblPortfolioEApp", "EAppStatus");
            AddColumn("Common.tblPortfolioEApp", "EAppId", c => c.Int(nullable: false));
            AlterColumn("Common.tblPortfolioEApp", "PolicyId", c => c.Int());

            // Same four-column change as the other metadata tables.
            DropColumn("Common.tblPortfolioMetadata", "ComponentTypeCode");
            DropColumn("Common.tblPortfolioMetadata", "Name");
            DropColumn("Common.tblPortfolioMetadata", "MimeType");
            DropColumn("Common.tblPortfolioMetadata", "SystemTag");
            AddColumn("Common.tblPortfolioMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Common.tblPortfolioMetadata", "Group", c => c.String());
            AddColumn("Common.tblPortfolioMetadata", "Key", c => c.String());
            AddColumn("Common.tblPortfolioMetadata", "Nullable", c => c.Boolean(nullable: false));

            // tblPortfolioStatusHistory drops three columns, and StatusDate, Status and
            // ExtendedStatus, all NOT NULL, start from defaults.
            DropColumn("Common.tblPortfolioStatusHistory", "ChangeDate");
            DropColumn("Common.tblPortfolioStatusHistory", "PortfolioStatus");
            DropColumn("Common.tblPortfolioStatusHistory", "StatusChangeReason");
            AddColumn("Common.tblPortfolioStatusHistory", "StatusDate", c => c.DateTime(nullable: false));
            AddColumn("Common.tblPortfolioStatusHistory", "Status", c => c.Int(nullable: false));
            AddColumn("Common.tblPortfolioStatusHistory", "ExtendedStatus", c => c.Int(nullable: false));

            // tblRate loses nine columns, among them FromDate and ToDate, and gains year and age
            // bounds plus the interest-rate columns.
            DropColumn("Common.tblRate", "DivisionId");
            DropColumn("Common.tblRate", "ReserveType");
            DropColumn("Common.tblRate", "ReserveDivision");
            DropColumn("Common.tblRate", "GuaranteedPeriod");
            DropColumn("Common.tblRate", "Id");
            DropColumn("Common.tblRate", "DeleteFlag");
            DropColumn("Common.tblRate", "Path");
            DropColumn("Common.tblRate", "FromDate");
            DropColumn("Common.tblRate", "ToDate");
            // InterestRateType is NOT NULL, while InterestRateSubType and InterestRateMode allow
            // null.
            AddColumn("Common.tblRate", "InterestRateType", c => c.Int(nullable: false));
            AddColumn("Common.tblRate", "InterestRateSubType", c => c.Int());
            AddColumn("Common.tblRate", "InterestRateMode", c => c.Int());
            // Value becomes decimal(19,4) and InvestmentOptionId a nullable int, both altered in
            // place; the latter's key and index were dropped first for this.
            AlterColumn("Common.tblRate", "Value", c => c.Decimal(precision: 19, scale: 4));
            // FromYear, ToYear, FromAge and ToAge are nullable ints, so any of them may be left
            // unset.
            AddColumn("Common.tblRate", "FromYear", c => c.Int());
            AddColumn("Common.tblRate", "ToYear", c => c.Int());
            AddColumn("Common.tblRate", "FromAge", c => c.Int());
            AddColumn("Common.tblRate", "ToAge", c => c.Int());
            AlterColumn("Common.tblRate", "InvestmentOptionId", c => c.Int());
            AddColumn("Common.tblRate", "Allocation", c => c.Int());
            // CreatedDate and ModifiedDate are NOT NULL, like those of tblPolicy and tblPortfolio.
            AddColumn("Common.tblRate", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("Common.tblRate", "ModifiedDate", c => c.DateTime(nullable: false));

            // tblReport drops three columns and gains seven; the two bit columns are NOT NULL and
            // start false.
            DropColumn("Common.tblReport", "IsOriginalExists");
            DropColumn("Common.tblReport", "IsOriginalValid");
            DropColumn("Common.tblReport", "Type");
            AddColumn("Common.tblReport", "UnderwritingRequirements", c => c.Boolean(nullable: false));
            AddColumn("Common.tblReport", "CommissionSummary", c => c.Boolean(nullable: false));
            AddColumn("Common.tblReport", "DesignedFor", c => c.String(maxLength: 100));
            AddColumn("Common.tblReport", "CommissionOverride", c => c.Int());
            AddColumn("Common.tblReport", "ReportDurations", c => c.Int());
            AddColumn("Common.tblReport", "Language", c => c.Int());
            // ReportNotes holds up to 2000 characters and DesignedFor up to 100.
            AddColumn("Common.tblReport", "ReportNotes", c => c.String(maxLength: 2000));

            // tblReportFile's Data column is dropped and File added as a NOT NULL varbinary(max),
            // so stored file contents are not carried over; FileName is a NOT NULL nvarchar(max).
            DropColumn("Common.tblReportFile", "IsLocalized");
            DropColumn("Common.tblReportFile", "Extension");
            DropColumn("Common.tblReportFile", "MimeType");
            DropColumn("Common.tblReportFile", "Data");
            // Included is a NOT NULL bit that starts false in existing rows.
            AddColumn("Common.tblReportFile", "Included", c => c.Boolean(nullable: false));
            AddColumn("Common.tblReportFile", "FileName", c => c.String(nullable: false));
            AddColumn("Common.tblReportFile", "FileType", c => c.String());
            AddColumn("Common.tblReportFile", "FileSize", c => c.Int());
            AddColumn("Common.tblReportFile", "File", c => c.Binary(nullable: false));

            DropColumn("Common.tblReportMetadata", "ComponentTypeCode");
            DropColumn("Common.tblReportMetadata", "Name");
            DropColumn("Common.tblReportMetadata", "MimeType");
            DropColumn("Common.tblReportMetadata", "SystemTag");
            AddColumn("Common.tblReportMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Common.tblReportMetadata", "Group", c => c.String());
            AddColumn("Common.tblReportMetadata", "Key", c => c.String());
            AddColumn("Common.tblReportMetadata", "Nullable", c => c.Boolean(nullable: false));

            // tblRider drops PolicyId, Name and ProductCode and gains RiderCode and RiderTypeCode
            // as NOT NULL columns, with no foreign key added.
            DropColumn("Common.tblRider", "PolicyId");
            DropColumn("Common.tblRider", "Name");
            DropColumn("Common.tblRider", "ProductCode");
            AddColumn("Common.tblRider", "RiderCode", c => c.String(nullable: false));
            AddColumn("Common.tblRider", "RiderTypeCode", c => c.Int(nullable: false));
            AddColumn("Common.tblRider", "RiderSubTypeCode", c => c.Int());

            // tblTransaction drops seventeen columns, alters its three id columns to nullable
            // ints, and gains twenty-three.
            DropColumn("Common.tblTransaction", "InForceTransType");
            DropColumn("Common.tblTransaction", "DateLastProcessed");
            DropColumn("Common.tblTransaction", "DateProcessed");
            DropColumn("Common.tblTransaction", "DateForCalculation");
            DropColumn("Common.tblTransaction", "DateForPosting");
            DropColumn("Common.tblTransaction", "InForceState");
            DropColumn("Common.tblTransaction", "ProcessStatusId");
            DropColumn("Common.tblTransaction", "TransMetaDescriptionId");
            DropColumn("Common.tblTransaction", "ErrorId");
            DropColumn("Common.tblTransaction", "PremiumAmount");
            DropColumn("Common.tblTransaction", "TotalNetAmountPaidByCompany");
            DropColumn("Common.tblTransaction", "NetAmountPaidByCompany");
            DropColumn("Common.tblTransaction", "NewCoverageLapseDate");
            DropColumn("Common.tblTransaction", "ElapsedDayCount");
            DropColumn("Common.tblTransaction", "PreloanInterestAmount");
            DropColumn("Common.tblTransaction", "BatchId");
            DropColumn("Common.tblTransaction", "AccountingPostingId");
            // The three ids become nullable ints in place, which works only because their keys and
            // indexes were dropped first.
            AlterColumn("Common.tblTransaction", "AnnuityId", c => c.Int());
            AlterColumn("Common.tblTransaction", "CoverageId", c => c.Int());
            AlterColumn("Common.tblTransaction", "PolicyId", c => c.Int());
            // Among the added columns only TransactionType and CalcUniqueIdentifier are NOT NULL.
            AddColumn("Common.tblTransaction", "TransactionType", c => c.Int(nullable: false));
            AddColumn("Common.tblTransaction", "EntryType", c => c.Byte());
            AddColumn("Common.tblTransaction", "SubType", c => c.Int());
            AddColumn("Common.tblTransaction", "Amount", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Common.tblTransaction", "StartAge", c => c.Int());
            AddColumn("Common.tblTransaction", "StartYear", c => c.Int());
            AddColumn("Common.tblTransaction", "MnemonicStartAge", c => c.Int());
            AddColumn("Common.tblTransaction", "EndAge", c => c.Int());
            AddColumn("Common.tblTransaction", "EndYear", c => c.Int());
            AddColumn("Common.tblTransaction", "MnemonicEndAge", c => c.Int());
            AddColumn("Common.tblTransaction", "IncreasePercent", c => c.Decimal(precision: 5, scale: 2));
            AddColumn("Common.tblTransaction", "IncreaseAmount", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Common.tblTransaction", "Mode", c => c.Int());
            AddColumn("Common.tblTransaction", "TertiaryType", c => c.Int());
            AddColumn("Common.tblTransaction", "Source", c => c.Int());
            AddColumn("Common.tblTransaction", "Destination", c => c.Int());
            AddColumn("Common.tblTransaction", "SolveType", c => c.Int());
            AddColumn("Common.tblTransaction", "IncreaseMode", c => c.Byte());
            AddColumn("Common.tblTransaction", "TransitionRemainingBalanceInLastYear", c => c.Boolean());
            AddColumn("Common.tblTransaction", "Frequency", c => c.Int());
            AddColumn("Common.tblTransaction", "Unit", c => c.Int());
            AddColumn("Common.tblTransaction", "EndUnitMode", c => c.Int());
            // A Guid column marked identity cannot be an SQL Server IDENTITY, which only numeric
            // types take; EF6 gives it a server-side default instead, so existing and new rows
            // each get a generated value.
            AddColumn("Common.tblTransaction", "CalcUniqueIdentifier", c => c.Guid(nullable: false, identity: true));

            // tblXmlDocumentData swaps Data for a NOT NULL nvarchar(max) DocumentXml, and stored
            // XML is not copied.
            DropColumn("Common.tblXmlDocumentData", "Data");
            AddColumn("Common.tblXmlDocumentData", "DocumentXml", c => c.String(nullable: false));

            DropColumn("Common.tblXmlDocumentDef", "Name");
            DropColumn("Common.tblXmlDocumentDef", "LastUpdated");
            DropColumn("Common.tblXmlDocumentDef", "ModifiedBy");
            AddColumn("Common.tblXmlDocumentDef", "DocumentKey", c => c.String(nullable: false, maxLength: 100));
            // PolicyId becomes nullable here too, after its key and IX_PolicyId were dropped at
            // the start.
            AlterColumn("Common.tblXmlDocumentDef", "PolicyId", c => c.Int());
            AddColumn("Common.tblXmlDocumentDef", "ModifiedDate", c => c.DateTime());
            AddColumn("Common.tblXmlDocumentDef", "CreatedDate", c => c.DateTime());
            AddColumn("Common.tblXmlDocumentDef", "IllustrationLevel", c => c.String());

            // With the primary key gone, ProductSelector.Link drops IndexId and three other
            // columns and gains LinkId, which becomes its key at the end.
            DropColumn("ProductSelector.Link", "IndexId");
            DropColumn("ProductSelector.Link", "ComponentType");
            DropColumn("ProductSelector.Link", "TypeCode");
            DropColumn("ProductSelector.Link", "ComponentRole");
            // SQL Server fills an IDENTITY column added to a table that has rows, numbering them
            // from 1 in steps of 1.
            AddColumn("ProductSelector.Link", "LinkId", c => c.Int(nullable: false, identity: true));
            // Url, Name and Culture are NOT NULL nvarchar(max).
            AddColumn("ProductSelector.Link", "Url", c => c.String(nullable: false));
            AddColumn("ProductSelector.Link", "Name", c => c.String(nullable: false));
            AddColumn("ProductSelector.Link", "Culture", c => c.String(nullable: false));
            AddColumn("ProductSelector.Link", "SortPosition", c => c.Int());

            // ProductSelector.LinkRole drops the same four columns and gains a NOT NULL RoleId
            // that starts at 0; the composite key on LinkId and RoleId and the foreign keys to
            // Link and tblRole at the end require every row to be unique on that pair and to match
            // both tables.
            DropColumn("ProductSelector.LinkRole", "IndexId");
            DropColumn("ProductSelector.LinkRole", "ComponentType");
            DropColumn("ProductSelector.LinkRole", "TypeCode");
            DropColumn("ProductSelector.LinkRole", "ComponentRole");
            AddColumn("ProductSelector.LinkRole", "RoleId", c => c.Int(nullable: false));

            // ProductSelector.Section drops eleven columns and gains SectionName and SectionType
            // as NOT NULL; ParentSectionId, already freed of its key and index, becomes a nullable
            // int so a section may have no parent.
            DropColumn("ProductSelector.Section", "LanguageCode");
            DropColumn("ProductSelector.Section", "GuideCode");
            DropColumn("ProductSelector.Section", "ProductFamilyLabel");
            DropColumn("ProductSelector.Section", "ComponentLabel");
            DropColumn("ProductSelector.Section", "Description");
            DropColumn("ProductSelector.Section", "Flow");
            DropColumn("ProductSelector.Section", "Group");
            DropColumn("ProductSelector.Section", "IsSelectable");
            DropColumn("ProductSelector.Section", "ParticipantCount");
            DropColumn("ProductSelector.Section", "Level");
            DropColumn("ProductSelector.Section", "ComponentType");
            AddColumn("ProductSelector.Section", "SectionName", c => c.String(nullable: false));
            AddColumn("ProductSelector.Section", "SectionType", c => c.Int(nullable: false));
            AlterColumn("ProductSelector.Section", "ParentSectionId", c => c.Int());
            AddColumn("ProductSelector.Section", "SortPosition", c => c.Int());

            // ProductSelector.SectionLabel trades IndexId and Position for a SectionLabelId
            // identity, its key at the end, and a NOT NULL Culture.
            DropColumn("ProductSelector.SectionLabel", "IndexId");
            DropColumn("ProductSelector.SectionLabel", "Position");
            // SQL Server numbers existing rows in the new identity column from 1, which lets the
            // primary key at the end be built on it.
            AddColumn("ProductSelector.SectionLabel", "SectionLabelId", c => c.Int(nullable: false, identity: true));
            AddColumn("ProductSelector.SectionLabel", "Culture", c => c.String(nullable: false));

            // LargeurColonneRapport is converted in place to decimal(18,2).
            AlterColumn("dbo.IEBT1017_ColonneProjection", "LargeurColonneRapport", c => c.Decimal(precision: 18, scale: 2));

            // tblAgent drops LoginId, Title and IsActive and gains a NOT NULL Code; Email and
            // IdReseau are altered in place, the latter only after its key and index were dropped.
            DropColumn("dbo.tblAgent", "LoginId");
            DropColumn("dbo.tblAgent", "Title");
            DropColumn("dbo.tblAgent", "IsActive");
            // Code is a NOT NULL nvarchar(50) with no unique constraint in this migration.
            AddColumn("dbo.tblAgent", "Code", c => c.String(nullable: false, maxLength: 50));
            AddColumn("dbo.tblAgent", "CompanyName", c => c.String(maxLength: 300));
            // Email is altered in place to nvarchar(200); a stored address longer than 200
            // characters makes the statement fail.
            AlterColumn("dbo.tblAgent", "Email", c => c.String(maxLength: 200));
            // IdReseau becomes a nullable int, so an agent need not reference an IEBT1006_Reseau
            // row once the key is restored.
            AlterColumn("dbo.tblAgent", "IdReseau", c => c.Int());

            // tblBusinessCard drops seven columns and gains fifteen contact and address columns;
            // FirstName, LastName and DefaultCard are NOT NULL.
            DropColumn("dbo.tblBusinessCard", "CarrierCode");
            DropColumn("dbo.tblBusinessCard", "ContractNumber");
            DropColumn("dbo.tblBusinessCard", "ContractDate");
            DropColumn("dbo.tblBusinessCard", "Body");
            DropColumn("dbo.tblBusinessCard", "UtcModified");
            DropColumn("dbo.tblBusinessCard", "StateCode");
            DropColumn("dbo.tblBusinessCard", "Notes");
            AddColumn("dbo.tblBusinessCard", "FirstName", c => c.String(nullable: false, maxLength: 200));
            AddColumn("dbo.tblBusinessCard", "LastName", c => c.String(nullable: false, maxLength: 200));
            AddColumn("dbo.tblBusinessCard", "Title", c => c.String(maxLength: 300));
            AddColumn("dbo.tblBusinessCard", "Company", c => c.String(maxLength: 300));
            AddColumn("dbo.tblBusinessCard", "BusinessPhone", c => c.String(maxLength: 30));
            AddColumn("dbo.tblBusinessCard", "BusinessPhoneExt", c => c.String(maxLength: 7));
            AddColumn("dbo.tblBusinessCard", "CellPhone", c => c.String(maxLength: 30));
            AddColumn("dbo.tblBusinessCard", "Fax", c => c.String(maxLength: 30));
            AddColumn("dbo.tblBusinessCard", "Email", c => c.String(maxLength: 200));
            AddColumn("dbo.tblBusinessCard", "AddressLine1", c => c.String(maxLength: 300));
            AddColumn("dbo.tblBusinessCard", "AddressLine2", c => c.String(maxLength: 300));
            AddColumn("dbo.tblBusinessCard", "City", c => c.String(maxLength: 200));
            AddColumn("dbo.tblBusinessCard", "Jurisdiction", c => c.String(maxLength: 50));
            AddColumn("dbo.tblBusinessCard", "PostalCode", c => c.String(maxLength: 30));
            // DefaultCard is a NOT NULL bit and starts false for every existing card.
            AddColumn("dbo.tblBusinessCard", "DefaultCard", c => c.Boolean(nullable: false));

            // tblCaseAuthority only gains columns; ClaimDate and LastActionDate are NOT NULL
            // datetimes that existing rows receive by default, and its PortfolioId gets a foreign
            // key at the end.
            AddColumn("dbo.tblCaseAuthority", "ClaimDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.tblCaseAuthority", "LastActionDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.tblCaseAuthority", "HostName", c => c.String(maxLength: 100));
            AddColumn("dbo.tblCaseAuthority", "ClientAddress", c => c.String(maxLength: 250));

            // tblGraphOption replaces five columns with GraphOptionKey and ProductCode, both NOT
            // NULL nvarchar(max).
            DropColumn("dbo.tblGraphOption", "Code");
            DropColumn("dbo.tblGraphOption", "DataType");
            DropColumn("dbo.tblGraphOption", "IsObligatory");
            DropColumn("dbo.tblGraphOption", "Category");
            DropColumn("dbo.tblGraphOption", "SystemTag");
            AddColumn("dbo.tblGraphOption", "GraphOptionKey", c => c.String(nullable: false));
            AddColumn("dbo.tblGraphOption", "ProductCode", c => c.String(nullable: false));

            // tblInvestmentOption drops seven columns and gains eight; the rates are nullable
            // decimal(18,2), and IsDefaultOption is a NOT NULL bit starting false.
            DropColumn("dbo.tblInvestmentOption", "GuaranteedStockProtectionPercent");
            DropColumn("dbo.tblInvestmentOption", "GuaranteedStockProtectionPercentForReserve");
            DropColumn("dbo.tblInvestmentOption", "AllowStockProtectionReserve");
            DropColumn("dbo.tblInvestmentOption", "DeleteFlag");
            DropColumn("dbo.tblInvestmentOption", "FromDate");
            DropColumn("dbo.tblInvestmentOption", "ToDate");
            DropColumn("dbo.tblInvestmentOption", "Id");
            AddColumn("dbo.tblInvestmentOption", "MinimumRate", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("dbo.tblInvestmentOption", "MaximumRate", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("dbo.tblInvestmentOption", "DefaultRate", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("dbo.tblInvestmentOption", "IsDefaultOption", c => c.Boolean(nullable: false));
            AddColumn("dbo.tblInvestmentOption", "EffectiveDate", c => c.DateTime());
            AddColumn("dbo.tblInvestmentOption", "ExpirationDate", c => c.DateTime());
            AddColumn("dbo.tblInvestmentOption", "ProductCode", c => c.String());
            AddColumn("dbo.tblInvestmentOption", "SortPosition", c => c.Int());

            // Language and Label make way for a nullable Culture and a NOT NULL Value; stored
            // labels are not copied.
            DropColumn("dbo.tblInvestmentOptionTranslation", "Language");
            DropColumn("dbo.tblInvestmentOptionTranslation", "Label");
            AddColumn("dbo.tblInvestmentOptionTranslation", "Culture", c => c.String());
            AddColumn("dbo.tblInvestmentOptionTranslation", "Value", c => c.String(nullable: false));

            // Name becomes a NOT NULL nvarchar(max); nothing fills nulls first, so a row with a
            // null Name makes this ALTER fail.
            DropColumn("dbo.tblPermission", "Title");
            AlterColumn("dbo.tblPermission", "Name", c => c.String(nullable: false));

            DropColumn("dbo.tblPermissionCategory", "ParentId");
            // tblPermissionCategory drops ParentId, and its Name gets the same NOT NULL change,
            // which fails likewise on a stored null.
            AlterColumn("dbo.tblPermissionCategory", "Name", c => c.String(nullable: false));

            // tblProductPermission loses ProductPermissionId and two other columns; its new key on
            // PermissionId alone allows one row per permission, and duplicates make the
            // AddPrimaryKey at the end fail.
            DropColumn("dbo.tblProductPermission", "ProductPermissionId");
            DropColumn("dbo.tblProductPermission", "ProductPermissionName");
            DropColumn("dbo.tblProductPermission", "Product");
            // ProductGuid and ProductShortName are NOT NULL nvarchar(max); ProductVersionCode
            // allows null, and Priority starts at 0.
            AddColumn("dbo.tblProductPermission", "ProductGuid", c => c.String(nullable: false));
            AddColumn("dbo.tblProductPermission", "ProductShortName", c => c.String(nullable: false));
            AddColumn("dbo.tblProductPermission", "ProductVersionCode", c => c.String());
            AddColumn("dbo.tblProductPermission", "Priority", c => c.Int(nullable: false));

            // tblReportOption's three columns are converted in place to a nullable nvarchar(50),
            // int and bit.
            AlterColumn("dbo.tblReportOption", "Rapport", c => c.String(maxLength: 50));
            AlterColumn("dbo.tblReportOption", "RegleAffichage", c => c.Int());
            AlterColumn("dbo.tblReportOption", "EnregistreeDansPreferenceUtilisateur", c => c.Boolean());

            // tblRole drops RoleName, Discriminator and three other columns and gains a NOT NULL
            // Name; nothing copies RoleName into Name.
            DropColumn("dbo.tblRole", "ParentId");
            DropColumn("dbo.tblRole", "RoleName");
            DropColumn("dbo.tblRole", "Description");
            DropColumn("dbo.tblRole", "AutomaticRole");
            DropColumn("dbo.tblRole", "Discriminator");
            AddColumn("dbo.tblRole", "Name", c => c.String(nullable: false));

            // RolePermissionId goes; the pair RoleId and PermissionId becomes the key at the end,
            // so two rows granting the same permission to the same role make that step fail.
            DropColumn("dbo.tblRolePermission", "RolePermissionId");

            // tblStatisticsFilter drops seven columns and gains seven; AgentId, Product,
            // DateQuickFilter, Role and ExcludeAnonymousUsers are NOT NULL, and AgentId gets an
            // index and a foreign key to tblAgent at the end.
            DropColumn("dbo.tblStatisticsFilter", "JobId");
            DropColumn("dbo.tblStatisticsFilter", "Name");
            DropColumn("dbo.tblStatisticsFilter", "UserId");
            DropColumn("dbo.tblStatisticsFilter", "FromDate");
            DropColumn("dbo.tblStatisticsFilter", "ToDate");
            DropColumn("dbo.tblStatisticsFilter", "FilterText");
            DropColumn("dbo.tblStatisticsFilter", "IsPublic");
            AddColumn("dbo.tblStatisticsFilter", "AgentId", c => c.Int(nullable: false));
            AddColumn("dbo.tblStatisticsFilter", "Product", c => c.String(nullable: false));
            AddColumn("dbo.tblStatisticsFilter", "DateQuickFilter", c => c.Int(nullable: false));
            AddColumn("dbo.tblStatisticsFilter", "DateFrom", c => c.DateTime());
            AddColumn("dbo.tblStatisticsFilter", "DateTo", c => c.DateTime());
            AddColumn("dbo.tblStatisticsFilter", "Role", c => c.String(nullable: false));
            AddColumn("dbo.tblStatisticsFilter", "ExcludeAnonymousUsers", c => c.Boolean(nullable: false));

            // tblTemplate drops three columns and gains Visibility and a NOT NULL AgentId, which
            // is indexed and tied to tblAgent at the end; its former PolicyId key and index are
            // not recreated.
            DropColumn("dbo.tblTemplate", "GuideCode");
            DropColumn("dbo.tblTemplate", "FormCode");
            DropColumn("dbo.tblTemplate", "LanguageCode");
            AddColumn("dbo.tblTemplate", "Visibility", c => c.Int(nullable: false));
            AddColumn("dbo.tblTemplate", "AgentId", c => c.Int(nullable: false));

            // tblTemplateContent drops nine columns, Data among them, and gains seven;
            // TemplateName, ShortDescription, Language and the two dates are NOT NULL.
            DropColumn("dbo.tblTemplateContent", "Filename");
            DropColumn("dbo.tblTemplateContent", "ContentType");
            DropColumn("dbo.tblTemplateContent", "OutputType");
            DropColumn("dbo.tblTemplateContent", "RelativePath");
            DropColumn("dbo.tblTemplateContent", "Data");
            DropColumn("dbo.tblTemplateContent", "Source");
            DropColumn("dbo.tblTemplateContent", "OutputCode");
            DropColumn("dbo.tblTemplateContent", "CreatedTime");
            DropColumn("dbo.tblTemplateContent", "ModifiedTime");
            AddColumn("dbo.tblTemplateContent", "TemplateName", c => c.String(nullable: false));
            // ShortDescription holds up to 200 characters; LongDescription and Image are nullable
            // nvarchar(max).
            AddColumn("dbo.tblTemplateContent", "ShortDescription", c => c.String(nullable: false, maxLength: 200));
            AddColumn("dbo.tblTemplateContent", "LongDescription", c => c.String());
            AddColumn("dbo.tblTemplateContent", "Image", c => c.String());
            AddColumn("dbo.tblTemplateContent", "Language", c => c.String(nullable: false));
            AddColumn("dbo.tblTemplateContent", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.tblTemplateContent", "ModifiedDate", c => c.DateTime(nullable: false));

            // tblUnderwritingRequirementCondition drops six columns, CoverageId and PolicyId among
            // them, and gains nullable age and amount bounds, a NOT NULL ProductCode and a
            // nullable Smoker bit.
            DropColumn("dbo.tblUnderwritingRequirementCondition", "CoverageId");
            DropColumn("dbo.tblUnderwritingRequirementCondition", "PolicyId");
            DropColumn("dbo.tblUnderwritingRequirementCondition", "ConditionCodeId");
            DropColumn("dbo.tblUnderwritingRequirementCondition", "ParentId");
            DropColumn("dbo.tblUnderwritingRequirementCondition", "Value");
            DropColumn("dbo.tblUnderwritingRequirementCondition", "RedirectToBeneficiary");
            AddColumn("dbo.tblUnderwritingRequirementCondition", "StartAge", c => c.Int());
            AddColumn("dbo.tblUnderwritingRequirementCondition", "EndAge", c => c.Int());
            AddColumn("dbo.tblUnderwritingRequirementCondition", "StartAmount", c => c.Int());
            AddColumn("dbo.tblUnderwritingRequirementCondition", "EndAmount", c => c.Int());
            // ProductCode is a NOT NULL nvarchar(max), so every existing condition receives the
            // generator's default until updated.
            AddColumn("dbo.tblUnderwritingRequirementCondition", "ProductCode", c => c.String(nullable: false));
            AddColumn("dbo.tblUnderwritingRequirementCondition", "Smoker", c => c.Boolean());

            // tblUsageMetric drops nine columns and gains eleven; UsageMetricType and Date are NOT
            // NULL.
            DropColumn("dbo.tblUsageMetric", "Timestamp");
            DropColumn("dbo.tblUsageMetric", "Event");
            DropColumn("dbo.tblUsageMetric", "UserName");
            DropColumn("dbo.tblUsageMetric", "UserHostName");
            DropColumn("dbo.tblUsageMetric", "UserHostAddress");
            DropColumn("dbo.tblUsageMetric", "UserAgent");
            DropColumn("dbo.tblUsageMetric", "Url");
            DropColumn("dbo.tblUsageMetric", "ReferrerUrl");
            DropColumn("dbo.tblUsageMetric", "Properties");
            AddColumn("dbo.tblUsageMetric", "PolicyId", c => c.Int());
            AddColumn("dbo.tblUsageMetric", "AgentId", c => c.Int());
            AddColumn("dbo.tblUsageMetric", "ProductCode", c => c.String(maxLength: 100));
            AddColumn("dbo.tblUsageMetric", "AgentCode", c => c.String(maxLength: 100));
            AddColumn("dbo.tblUsageMetric", "HostName", c => c.String(maxLength: 200));
            AddColumn("dbo.tblUsageMetric", "Controller", c => c.String(maxLength: 100));
            AddColumn("dbo.tblUsageMetric", "UsageMetricType", c => c.Int(nullable: false));
            // UsageMetricTypeNew is a nullable nvarchar(max) beside the NOT NULL integer
            // UsageMetricType.
            AddColumn("dbo.tblUsageMetric", "UsageMetricTypeNew", c => c.String());
            AddColumn("dbo.tblUsageMetric", "MetricValue", c => c.String());
            AddColumn("dbo.tblUsageMetric", "AdditionalMetricValue", c => c.String());
            // Date is a NOT NULL datetime; PolicyId and AgentId are nullable ints with no foreign
            // key.
            AddColumn("dbo.tblUsageMetric", "Date", c => c.DateTime(nullable: false));

            // With its primary key dropped first, tblUserAdmin loses UserAdminId and LoginId and
            // gains an identity UserId that becomes its key at the end.
            DropColumn("dbo.tblUserAdmin", "UserAdminId");
            DropColumn("dbo.tblUserAdmin", "LoginId");
            // SQL Server fills UserId for existing rows from 1 upward, which the primary key at
            // the end relies on.
            AddColumn("dbo.tblUserAdmin", "UserId", c => c.Int(nullable: false, identity: true));
            AddColumn("dbo.tblUserAdmin", "Username", c => c.String(nullable: false));
            // Username and Hash are NOT NULL; Lock, ViewOnly and ConnectionTries start at false or
            // 0 for existing rows.
            AddColumn("dbo.tblUserAdmin", "Hash", c => c.String(nullable: false));
            AddColumn("dbo.tblUserAdmin", "Email", c => c.String());
            AddColumn("dbo.tblUserAdmin", "Lock", c => c.Boolean(nullable: false));
            AddColumn("dbo.tblUserAdmin", "ViewOnly", c => c.Boolean(nullable: false));
            AddColumn("dbo.tblUserAdmin", "ConnectionTries", c => c.Int(nullable: false));
            AddColumn("dbo.tblUserAdmin", "LastConnection", c => c.DateTime());
            AddColumn("dbo.tblUserAdmin", "DateAdded", c => c.DateTime(nullable: false));

            // The tables no migration made.
            CreateTable(
                "Common.SectionRole",
                c => new
                    {
                        SectionId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SectionId, t.RoleId });

            // The new tables carry their own primary keys; LinkProducts' LinkId gets its index and
            // foreign key to ProductSelector.Link only after the tables exist.
            CreateTable(
                "dbo.LinkProducts",
                c => new
                    {
                        LinkProductId = c.Int(nullable: false, identity: true),
                        LinkId = c.Int(nullable: false),
                        ProductGuid = c.String(),
                    })
                .PrimaryKey(t => t.LinkProductId);

            // ProductModules.ProductId has no foreign key to Products here, so the database does
            // not check it.
            CreateTable(
                "dbo.ProductModules",
                c => new
                    {
                        ProductModuleId = c.Int(nullable: false, identity: true),
                        ProductId = c.Int(nullable: false),
                        Code = c.String(),
                        AvailableInProductSelector = c.Boolean(nullable: false),
                        AvailableInDesktop = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ProductModuleId);

            // Products.ProductGuid is a nullable nvarchar(max) with no unique constraint.
            CreateTable(
                "dbo.Products",
                c => new
                    {
                        ProductId = c.Int(nullable: false, identity: true),
                        ProductGuid = c.String(),
                        ProductVersionCode = c.String(),
                        HasStrategy = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ProductId);
            // New primary keys go on only now that their columns exist; EF names each PK_<table>,
            // for example PK_dbo.tblProductPermission, the same name dropped at the start.
            // Existing rows must be unique and non-null on the key columns, or the statement
            // fails.
            AddPrimaryKey("dbo.tblProductPermission", "PermissionId");
            // A composite key: each RoleId and PermissionId pair may appear only once.
            AddPrimaryKey("dbo.tblRolePermission", new[] { "RoleId", "PermissionId" });
            AddPrimaryKey("dbo.tblUserAdmin", "UserId");
            AddPrimaryKey("ProductSelector.Link", "LinkId");
            AddPrimaryKey("ProductSelector.LinkRole", new[] { "LinkId", "RoleId" });
            // SectionLabelId, filled by identity, becomes the key of ProductSelector.SectionLabel.
            AddPrimaryKey("ProductSelector.SectionLabel", "SectionLabelId");

            // The model's indexes and foreign keys.
            CreateIndex("Common.SectionRole", "RoleId");
            // Indexes use EF's default name IX_<column>, for example IX_SectionId on
            // Common.SectionRole; only the columns listed here are indexed, so several foreign
            // keys added afterwards, such as those of tblCaseTransaction, get no index from this
            // migration.
            CreateIndex("Common.SectionRole", "SectionId");
            // IX_PolicyId and the other indexes dropped at the start return here on the altered
            // columns.
            CreateIndex("Common.tblBinaryDocumentDef", "PolicyId");
            CreateIndex("Common.tblCoverage", "ParentCoverageId");
            CreateIndex("Common.tblGraph", "AnnuityId");
            CreateIndex("Common.tblGraph", "CoverageId");
            CreateIndex("Common.tblGraph", "PolicyId");
            // AgentId and BusinessCardId are new on tblPortfolio, so their indexes are created
            // rather than restored.
            CreateIndex("Common.tblPortfolio", "AgentId");
            CreateIndex("Common.tblPortfolio", "BusinessCardId");
            CreateIndex("Common.tblPortfolioEApp", "PolicyId");
            CreateIndex("Common.tblRate", "InvestmentOptionId");
            CreateIndex("Common.tblTransaction", "AnnuityId");
            CreateIndex("Common.tblTransaction", "CoverageId");
            CreateIndex("Common.tblTransaction", "PolicyId");
            CreateIndex("Common.tblXmlDocumentDef", "PolicyId");
            CreateIndex("dbo.LinkProducts", "LinkId");
            // IX_IdReseau returns on tblAgent now that IdReseau is nullable.
            CreateIndex("dbo.tblAgent", "IdReseau");
            CreateIndex("dbo.tblStatisticsFilter", "AgentId");
            CreateIndex("dbo.tblTemplate", "AgentId");
            CreateIndex("ProductSelector.LinkRole", "RoleId");
            CreateIndex("ProductSelector.Section", "ParentSectionId");
            // AddForeignKey without cascadeDelete gives ON DELETE NO ACTION, so deleting a
            // referenced row fails while rows point to it. The name is generated as
            // FK_<dependent>_<principal>_<column>, here
            // FK_Common.IEBT2001_PersonneMorale_Common.tblPolicy_IdPolice. SQL Server checks
            // existing rows when each key is added, so any dangling id stops the migration.
            AddForeignKey("Common.IEBT2001_PersonneMorale", "IdPolice", "Common.tblPolicy", "PolicyId");
            // Common.SectionRole was just created empty, so these two keys find no rows to check
            // and tie each later row to a ProductSelector.Section and a tblRole row.
            AddForeignKey("Common.SectionRole", "SectionId", "ProductSelector.Section", "SectionId");
            AddForeignKey("Common.SectionRole", "RoleId", "dbo.tblRole", "RoleId");
            AddForeignKey("Common.tblBinaryDocumentDef", "PolicyId", "Common.tblPolicy", "PolicyId");
            // tblCaseTransaction gets keys on AnnuityId, CoverageId and PolicyId, columns this
            // migration neither adds nor alters, so they must already exist in the table.
            AddForeignKey("Common.tblCaseTransaction", "AnnuityId", "Common.tblAnnuity", "AnnuityId");
            AddForeignKey("Common.tblCaseTransaction", "CoverageId", "Common.tblCoverage", "CoverageId");
            AddForeignKey("Common.tblCaseTransaction", "PolicyId", "Common.tblPolicy", "PolicyId");
            // With no cascade, a coverage cannot be deleted while another coverage names it as
            // ParentCoverageId.
            AddForeignKey("Common.tblCoverage", "ParentCoverageId", "Common.tblCoverage", "CoverageId");
            // tblGraph's three ids may each be null, and a non-null value must match its table.
            AddForeignKey("Common.tblGraph", "AnnuityId", "Common.tblAnnuity", "AnnuityId");
            AddForeignKey("Common.tblGraph", "CoverageId", "Common.tblCoverage", "CoverageId");
            AddForeignKey("Common.tblGraph", "PolicyId", "Common.tblPolicy", "PolicyId");
            AddForeignKey("Common.tblPortfolioEApp", "PolicyId", "Common.tblPolicy", "PolicyId");
            // Existing portfolios received AgentId 0 when the column was added, so this key is
            // added only if every such value matches a tblAgent row.
            AddForeignKey("Common.tblPortfolio", "AgentId", "dbo.tblAgent", "AgentId");
            AddForeignKey("Common.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            // InvestmentOptionId on tblRate is nullable, so a rate may have no investment option,
            // but a set one must exist in tblInvestmentOption.
            AddForeignKey("Common.tblRate", "InvestmentOptionId", "dbo.tblInvestmentOption", "InvestmentOptionId");
            AddForeignKey("Common.tblTransaction", "AnnuityId", "Common.tblAnnuity", "AnnuityId");
            AddForeignKey("Common.tblTransaction", "CoverageId", "Common.tblCoverage", "CoverageId");
            AddForeignKey("Common.tblTransaction", "PolicyId", "Common.tblPolicy", "PolicyId");
            AddForeignKey("Common.tblXmlDocumentDef", "PolicyId", "Common.tblPolicy", "PolicyId");
            // The link from LinkRole to Link returns now that Link has its LinkId key; SQL Server
            // needs a primary key or unique constraint on the referenced column.
            AddForeignKey("ProductSelector.LinkRole", "LinkId", "ProductSelector.Link", "LinkId");
            AddForeignKey("ProductSelector.LinkRole", "RoleId", "dbo.tblRole", "RoleId");
            // The Section self-reference returns; a ParentSectionId, when set, must name an
            // existing section, and a parent cannot be deleted while it has children.
            AddForeignKey("ProductSelector.Section", "ParentSectionId", "ProductSelector.Section", "SectionId");
            // These keys go on the Id-prefixed columns of the IEBT tables under EF-generated
            // names, which differ from the names dropped at the start.
            AddForeignKey("dbo.IEBT1001_AgentAssureur", "IdAgent", "dbo.tblAgent", "AgentId");
            AddForeignKey("dbo.IEBT1003_CentreFinancierNom", "IdCentreFinancier", "dbo.IEBT1002_CentreFinancier", "IdCentreFinancier");
            AddForeignKey("dbo.IEBT1004_DesignationPro", "IdReseau", "dbo.IEBT1006_Reseau", "IdReseau");
            AddForeignKey("dbo.IEBT1005_DesignationProNom", "IdDesignationPro", "dbo.IEBT1004_DesignationPro", "IdDesignationPro");
            AddForeignKey("dbo.IEBT1007_ReseauNom", "IdReseau", "dbo.IEBT1006_Reseau", "IdReseau");
            AddForeignKey("dbo.IEBT1008_RoleReseau", "IdReseau", "dbo.IEBT1006_Reseau", "IdReseau");
            AddForeignKey("dbo.IEBT1008_RoleReseau", "IdRole", "dbo.tblRole", "RoleId");
            AddForeignKey("dbo.LinkProducts", "LinkId", "ProductSelector.Link", "LinkId");
            // tblAgentDelegate and tblAgentRole get back the keys dropped at the start; their
            // generated names equal the dropped ones.
            AddForeignKey("dbo.tblAgentDelegate", "AgentId", "dbo.tblAgent", "AgentId");
            AddForeignKey("dbo.tblAgentRole", "AgentId", "dbo.tblAgent", "AgentId");
            AddForeignKey("dbo.tblAgentRole", "RoleId", "dbo.tblRole", "RoleId");
            // tblAgent.IdReseau may be null; when set it must match IEBT1006_Reseau.
            AddForeignKey("dbo.tblAgent", "IdReseau", "dbo.IEBT1006_Reseau", "IdReseau");
            AddForeignKey("dbo.tblBusinessCard", "IdDesignationPro", "dbo.IEBT1004_DesignationPro", "IdDesignationPro");
            // tblCaseAuthority.PortfolioId is tied to tblPortfolio here, though this migration
            // does not add that column.
            AddForeignKey("dbo.tblCaseAuthority", "PortfolioId", "Common.tblPortfolio", "PortfolioId");
            // The permission keys dropped at the start come back;
            // tblProductPermission.PermissionId is now both its primary key and a foreign key, so
            // each permission has at most one product-permission row.
            AddForeignKey("dbo.tblPermission", "PermissionCategoryId", "dbo.tblPermissionCategory", "PermissionCategoryId");
            AddForeignKey("dbo.tblProductPermission", "PermissionId", "dbo.tblPermission", "PermissionId");
            AddForeignKey("dbo.tblRolePermission", "PermissionId", "dbo.tblPermission", "PermissionId");
            AddForeignKey("dbo.tblRolePermission", "RoleId", "dbo.tblRole", "RoleId");
            // The new AgentId columns of tblStatisticsFilter and tblTemplate, which started at 0,
            // must each match a tblAgent row for these keys to be added.
            AddForeignKey("dbo.tblStatisticsFilter", "AgentId", "dbo.tblAgent", "AgentId");
            // With no cascade, an agent cannot be deleted while templates or statistics filters
            // point to it.
            AddForeignKey("dbo.tblTemplate", "AgentId", "dbo.tblAgent", "AgentId");
        }

        /// <summary>
        /// The older tables and columns are not made again.
        /// </summary>
        public override void Down()
        {
        }
    }
}
