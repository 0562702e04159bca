/*
 * Brings the Snapshot schema's tables in line with the context's current model in one migration.
 * When EF applies it, Up first drops the foreign keys and indexes that sit on columns about to
 * change, then drops, adds and retypes columns table by table, then creates SectionRole, and
 * finally puts indexes and foreign keys back on the columns in their final form. The
 * IMigrationMetadata members give EF the migration's Id and the model it leaves behind, and that
 * model is read from the class's resources. Down does nothing, so nothing can be rolled back.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    /// <summary>
    /// Brings the catalog's saved copies to the context's model. Each migration's Target holds the
    /// model as it now is, so EF saw no change to migrate: the tables and columns the model maps that
    /// no migration made are made here, the columns whose type the model changed take it, and the
    /// columns and keys the migrations left that the model no longer maps go.
    /// </summary>
    public sealed class Snapshot_Modele : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// A ResourceManager built on this type looks up the resources compiled under the class's
        /// full name, which is the .resx that EF tooling places next to a migration. Target is read
        /// through this field each time EF asks for it, and the field is created once per migration
        /// instance.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_Modele));

        /// <summary>
        /// EF stores this string in its migrations history table when Up succeeds and sorts
        /// migrations by it. The digits before the underscore therefore set where this migration
        /// runs among the others. If the string is changed after the migration has been applied, EF
        /// no longer finds it in the history and treats it as a new migration to run.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202001130000000_Snapshot_Modele"; }
        }

        /// <summary>
        /// Returning null means this migration supplies no source model of its own. Only Target
        /// describes a model for EF to compare.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        /// <summary>
        /// EF compares this stored model with the model built from the context's classes to decide
        /// whether changes are still pending. The resource must match the classes as they are after
        /// Up; otherwise EF reports a difference again or scaffolds it into the next migration.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// The three phases must run in this order. SQL Server refuses to alter or drop a column
        /// that a foreign key or index still covers, so those constraints go first. Indexes and
        /// keys come back last because they name columns that must already exist in their final
        /// nullable int form, such as tblGraph.PolicyId.
        /// </summary>
        public override void Up()
        {
            // The keys, indexes and primary keys on the columns that change or go.
            DropForeignKey("Snapshot.tblGraph", "FK_Snapshot.tblGraph_Snapshot.tblCoverage_CoverageId");
            // Each name follows EF's pattern FK_<dependent table>_<principal table>_<column>, and
            // it must match the constraint in the database exactly, or SQL Server reports that the
            // constraint does not exist. For example, the key from tblGraph.PolicyId to tblPolicy
            // is FK_Snapshot.tblGraph_Snapshot.tblPolicy_PolicyId. AddForeignKey at the end builds
            // the same name again when it recreates the key.
            DropForeignKey("Snapshot.tblGraph", "FK_Snapshot.tblGraph_Snapshot.tblPolicy_PolicyId");
            DropForeignKey("Snapshot.tblGraph", "FK_Snapshot.tblGraph_Snapshot.tblAnnuity_AnnuityId");
            DropForeignKey("Snapshot.tblCoverage", "FK_Snapshot.tblCoverage_Snapshot.tblCoverage_ParentCoverageId");
            DropForeignKey("Snapshot.tblBinaryDocumentDef", "FK_Snapshot.tblBinaryDocumentDef_Snapshot.tblPolicy_PolicyId");
            DropForeignKey("Snapshot.tblPortfolioEApp", "FK_Snapshot.tblPortfolioEApp_Snapshot.tblPolicy_PolicyId");
            // This key points to dbo.tblInvestmentOption, a table outside the Snapshot schema. It
            // is dropped only so that InvestmentOptionId can become nullable further down, and the
            // same key is added back at the end.
            DropForeignKey("Snapshot.tblRate", "FK_Snapshot.tblRate_dbo.tblInvestmentOption_InvestmentOptionId");
            DropForeignKey("Snapshot.tblTransaction", "FK_Snapshot.tblTransaction_Snapshot.tblPolicy_PolicyId");
            DropForeignKey("Snapshot.tblXmlDocumentDef", "FK_Snapshot.tblXmlDocumentDef_Snapshot.tblPolicy_PolicyId");
            DropForeignKey("Snapshot.tblInsuredRoleCodeType", "FK_Snapshot.tblInsuredRoleCodeType_Snapshot.tblInsured_InsuredId");
            // The name dropped here is built from IPAPersonneMorale and IPA_PolicyId. The key
            // added back at the end uses the IdPolice column, so the new constraint carries a name
            // built from IEBT2001_PersonneMorale and IdPolice instead.
            DropForeignKey("Snapshot.IEBT2001_PersonneMorale", "FK_Snapshot.IPAPersonneMorale_Snapshot.tblPolicy_IPA_PolicyId");
            // tblPolicy.IdReferenceAppariement is retyped to a nullable int below. Its key to
            // IEBT2009_ReferenceAppariement has to be gone before that ALTER and is recreated
            // after it.
            DropForeignKey("Snapshot.tblPolicy", "FK_Snapshot.tblPolicy_Snapshot.IEBT2009_ReferenceAppariement_IdReferenceAppariement");
            // Every index name here is IX_ followed by the column name, which is what EF gives a
            // single-column index by default. CreateIndex at the end produces the same names
            // again, so after Up the database keeps the names these drops expect.
            DropIndex("Snapshot.tblBinaryDocumentDef", "IX_PolicyId");
            DropIndex("Snapshot.tblCoverage", "IX_ParentCoverageId");
            DropIndex("Snapshot.tblGraph", "IX_PolicyId");
            DropIndex("Snapshot.tblGraph", "IX_AnnuityId");
            DropIndex("Snapshot.tblGraph", "IX_CoverageId");
            // This index covers IdReferenceAppariement, which is altered below. Dropping it
            // together with the matching foreign key above clears both objects that would block
            // the ALTER.
            DropIndex("Snapshot.tblPolicy", "IX_IdReferenceAppariement");
            DropIndex("Snapshot.tblPortfolioEApp", "IX_PolicyId");
            DropIndex("Snapshot.tblRate", "IX_InvestmentOptionId");
            DropIndex("Snapshot.tblTransaction", "IX_PolicyId");
            DropIndex("Snapshot.tblXmlDocumentDef", "IX_PolicyId");

            // The columns: those the model does not have go, those it has anew are added, the others
            // take its type.
            DropColumn("Snapshot.IEBT2002_ModificationFuture", "Identification");
            // EF's SQL Server generator gives a non-nullable column added without a default a
            // default value from its CLR type. Rows already in IEBT2002_ModificationFuture
            // therefore get 0 for Duree instead of making the ADD fail.
            AddColumn("Snapshot.IEBT2002_ModificationFuture", "Duree", c => c.Int(nullable: false));

            // Each DropColumn also makes EF's generator remove any default constraint it finds on
            // the column before dropping it. No step copies the old values into the new columns,
            // so for example the contents of Montant do not carry over into MontantSpecifie.
            DropColumn("Snapshot.IEBT2003_Epargne", "Identification");
            DropColumn("Snapshot.IEBT2003_Epargne", "Montant");
            DropColumn("Snapshot.IEBT2003_Epargne", "Occurence");
            DropColumn("Snapshot.IEBT2003_Epargne", "MontantGaranti");
            DropColumn("Snapshot.IEBT2003_Epargne", "RepartitionCapital");
            DropColumn("Snapshot.IEBT2003_Epargne", "TauxRemunerationTotal");
            DropColumn("Snapshot.IEBT2003_Epargne", "TauxRemunerationGaranti");
            DropColumn("Snapshot.IEBT2003_Epargne", "SeverAgeJournee");
            DropColumn("Snapshot.IEBT2003_Epargne", "Sommaire");
            DropColumn("Snapshot.IEBT2003_Epargne", "CalculPrestationRachat");
            DropColumn("Snapshot.IEBT2003_Epargne", "EstParticiantInactif");
            DropColumn("Snapshot.IEBT2003_Epargne", "EstRegimeDesactive");
            DropColumn("Snapshot.IEBT2003_Epargne", "EstEligibleLiquidation");
            AddColumn("Snapshot.IEBT2003_Epargne", "ModeDepot", c => c.Int(nullable: false));
            // decimal(19,2) keeps two places after the point, so SQL Server stores 12345.678 as
            // 12345.68. The column is nullable, so existing rows start as NULL.
            AddColumn("Snapshot.IEBT2003_Epargne", "MontantSpecifie", c => c.Decimal(precision: 19, scale: 2));
            AddColumn("Snapshot.IEBT2003_Epargne", "DureeDepot", c => c.Int());
            AddColumn("Snapshot.IEBT2003_Epargne", "ValeurFonds", c => c.Decimal(precision: 19, scale: 2));
            AddColumn("Snapshot.IEBT2003_Epargne", "DureeFonds", c => c.Int());
            // decimal(5,2) holds at most 999.99; a rate of 1000 overflows, and 12.345 is stored as
            // 12.35. Because the column is non-nullable, existing rows receive the generator's
            // default of 0.
            AddColumn("Snapshot.IEBT2003_Epargne", "TauxImpot", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            AddColumn("Snapshot.IEBT2003_Epargne", "TauxCompteTransitoire", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            AddColumn("Snapshot.IEBT2003_Epargne", "TauxRendementInitial", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            // TauxRendementDuree is non-nullable and starts at 0 in existing rows, while
            // TauxRendementFinal is nullable and starts as NULL. Reading code can tell an unset
            // final rate from a zero one only for the second column.
            AddColumn("Snapshot.IEBT2003_Epargne", "TauxRendementDuree", c => c.Int(nullable: false));
            AddColumn("Snapshot.IEBT2003_Epargne", "TauxRendementFinal", c => c.Decimal(precision: 5, scale: 2));
            // Non-nullable Boolean columns become bit NOT NULL, so rows that already exist read as
            // false for all three flags.
            AddColumn("Snapshot.IEBT2003_Epargne", "InclureVersements", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.IEBT2003_Epargne", "InclureRetraits", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.IEBT2003_Epargne", "CalculerRetraitNet", c => c.Boolean(nullable: false));

            DropColumn("Snapshot.IEBT2004_VersementRetrait", "IdFonds");
            DropColumn("Snapshot.IEBT2004_VersementRetrait", "Type");
            // The Type column is replaced by TypeInfoDepot rather than renamed, so old type values
            // are lost and existing rows hold 0.
            AddColumn("Snapshot.IEBT2004_VersementRetrait", "TypeInfoDepot", c => c.Int(nullable: false));
            AddColumn("Snapshot.IEBT2004_VersementRetrait", "Duree", c => c.Int(nullable: false));

            DropColumn("Snapshot.IEBT2005_Placement", "Solde");
            DropColumn("Snapshot.IEBT2005_Placement", "NbUnitesDisponibles");
            // Every existing placement starts with Repartition 0.00 and Ordre 0. Rows sorted on
            // Ordre therefore tie until new values are written.
            AddColumn("Snapshot.IEBT2005_Placement", "Repartition", c => c.Decimal(nullable: false, precision: 5, scale: 2));
            AddColumn("Snapshot.IEBT2005_Placement", "Ordre", c => c.Int(nullable: false));

            // All eight old columns of IEBT2006_Participation go; none of the new ones keeps an
            // old name or its data.
            DropColumn("Snapshot.IEBT2006_Participation", "Compagnie");
            DropColumn("Snapshot.IEBT2006_Participation", "PolicySequence");
            DropColumn("Snapshot.IEBT2006_Participation", "Taux");
            DropColumn("Snapshot.IEBT2006_Participation", "IndicatriceApplicationTaxeProvinciale");
            DropColumn("Snapshot.IEBT2006_Participation", "Nb_DossierExpert");
            DropColumn("Snapshot.IEBT2006_Participation", "NumeroExpertQuanedor");
            DropColumn("Snapshot.IEBT2006_Participation", "NumeroExpertBellevilleLemay");
            DropColumn("Snapshot.IEBT2006_Participation", "TauxCommission");
            AddColumn("Snapshot.IEBT2006_Participation", "CodeOptionParticipation", c => c.Int(nullable: false));
            // A String column without maxLength maps to nvarchar(max) on SQL Server. The nullable
            // Int, Decimal and Boolean columns after it start as NULL in existing rows.
            AddColumn("Snapshot.IEBT2006_Participation", "CodeDureeSupplement", c => c.String());
            AddColumn("Snapshot.IEBT2006_Participation", "MontantSupplement", c => c.Decimal(precision: 19, scale: 2));
            AddColumn("Snapshot.IEBT2006_Participation", "EstMontantMaxSupplement", c => c.Boolean());
            AddColumn("Snapshot.IEBT2006_Participation", "CodePaiementAbrege", c => c.Int(nullable: false));
            AddColumn("Snapshot.IEBT2006_Participation", "TypeDureePaiementAbrege", c => c.Int());
            AddColumn("Snapshot.IEBT2006_Participation", "DureePaiementAbrege", c => c.Int());
            AddColumn("Snapshot.IEBT2006_Participation", "TauxImpot", c => c.Decimal(nullable: false, precision: 5, scale: 2));

            // IdUtilisateur is dropped with no index or key removed first. The drop can only
            // succeed if nothing else covers that column.
            DropColumn("Snapshot.IEBT2007_ProjectionPerso", "IdUtilisateur");
            AddColumn("Snapshot.IEBT2007_ProjectionPerso", "Ordre", c => c.Int(nullable: false));

            // c.Int() with no nullable argument makes these columns nullable int. SQL Server
            // converts the stored values during the ALTER, and any value it cannot turn into an
            // int makes the statement fail.
            AlterColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "SituationEmploi", c => c.Int());
            AlterColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixTravailDomicile", c => c.Int());
            AlterColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixAdmissibiliteEssentiel", c => c.Int());

            // The four old columns go, and NumeroReferenceAppariement is a new non-nullable
            // column, so existing rows hold the generator's default for that type, not their
            // former reference values.
            DropColumn("Snapshot.IEBT2009_ReferenceAppariement", "ReferenceAppariement");
            DropColumn("Snapshot.IEBT2009_ReferenceAppariement", "Message1");
            DropColumn("Snapshot.IEBT2009_ReferenceAppariement", "Message2");
            DropColumn("Snapshot.IEBT2009_ReferenceAppariement", "Message3");
            // maxLength 15 gives nvarchar(15), so a later insert or update with a 16-character
            // number fails with a truncation error.
            AddColumn("Snapshot.IEBT2009_ReferenceAppariement", "NumeroReferenceAppariement", c => c.String(nullable: false, maxLength: 15));
            AddColumn("Snapshot.IEBT2009_ReferenceAppariement", "TransitRemunere", c => c.String());
            AddColumn("Snapshot.IEBT2009_ReferenceAppariement", "TransitSource", c => c.String());
            // maxLength 2 gives nvarchar(2) for this nullable code, so existing rows start as
            // NULL.
            AddColumn("Snapshot.IEBT2009_ReferenceAppariement", "CodeOrigineCapsil", c => c.String(maxLength: 2));

            DropColumn("Snapshot.IEBT2010_DocumentProposition", "TypeDocumentProposition");
            DropColumn("Snapshot.IEBT2010_DocumentProposition", "Document");
            DropColumn("Snapshot.IEBT2010_DocumentProposition", "DateTimeCreation");
            // unicode false with maxLength 255 gives varchar(255). It stores one byte per
            // character in the column's code page, and characters outside that code page are not
            // kept as written.
            AddColumn("Snapshot.IEBT2010_DocumentProposition", "NomDocumentProposition", c => c.String(nullable: false, maxLength: 255, unicode: false));
            // A Binary column without maxLength maps to varbinary(max). Being non-nullable, it
            // receives the generator's default in rows that already exist.
            AddColumn("Snapshot.IEBT2010_DocumentProposition", "ContenuDocumentProposition", c => c.Binary(nullable: false));
            // DateTime maps to SQL Server datetime, whose range starts in the year 1753. A .NET
            // DateTime.MinValue written here is therefore rejected.
            AddColumn("Snapshot.IEBT2010_DocumentProposition", "DateReceptionDocumentProposition", c => c.DateTime(nullable: false));

            // The three parent-level columns and the other old annuity fields are dropped with no
            // key removed first. These drops therefore need no constraint or index to remain on
            // them.
            DropColumn("Snapshot.tblAnnuity", "ExchangeMappingIdentifier");
            DropColumn("Snapshot.tblAnnuity", "ParentL1AnnuityId");
            DropColumn("Snapshot.tblAnnuity", "ParentL2AnnuityId");
            DropColumn("Snapshot.tblAnnuity", "ParentL3AnnuityId");
            DropColumn("Snapshot.tblAnnuity", "WeightPercentage");
            DropColumn("Snapshot.tblAnnuity", "SumAssured");
            DropColumn("Snapshot.tblAnnuity", "SumAssuredLapseDate");
            DropColumn("Snapshot.tblAnnuity", "CommencementDate");
            DropColumn("Snapshot.tblAnnuity", "FundValue");
            DropColumn("Snapshot.tblAnnuity", "AllocatedBasePremium");
            DropColumn("Snapshot.tblAnnuity", "Load");
            DropColumn("Snapshot.tblAnnuity", "IsRetrenchment");
            DropColumn("Snapshot.tblAnnuity", "RetrenchmentId");
            // ProductCode on tblAnnuity is an nvarchar(max) string, while the column of the same
            // name added to tblCoverage below is a non-nullable int.
            AddColumn("Snapshot.tblAnnuity", "ProductCode", c => c.String());
            AddColumn("Snapshot.tblAnnuity", "CertainPeriod", c => c.Int());
            AddColumn("Snapshot.tblAnnuity", "PlanType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblAnnuity", "AnnuityLivesType", c => c.Int(nullable: false));
            // decimal(18,2) keeps two decimals, so a fixed rate of 3.125 is stored as 3.13.
            AddColumn("Snapshot.tblAnnuity", "FixedRate", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblAnnuity", "InterestRateType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblAnnuity", "ElectedAge", c => c.Int());
            AddColumn("Snapshot.tblAnnuity", "WizardMode", c => c.Int());
            AddColumn("Snapshot.tblAnnuity", "CreatedBySolve", c => c.Boolean(nullable: false));

            // Data is dropped and DocumentData is added in its place without any copy. Bytes
            // stored before this migration are gone, and existing rows hold the generator's
            // default for a non-nullable varbinary(max).
            DropColumn("Snapshot.tblBinaryDocumentData", "Data");
            AddColumn("Snapshot.tblBinaryDocumentData", "DocumentData", c => c.Binary(nullable: false));

            // DocumentKey and DocumentName are non-nullable with lengths 100 and 200, so existing
            // definitions get default values. Later writes longer than those lengths fail.
            DropColumn("Snapshot.tblBinaryDocumentDef", "Name");
            DropColumn("Snapshot.tblBinaryDocumentDef", "NameOfDataFile");
            DropColumn("Snapshot.tblBinaryDocumentDef", "Description");
            DropColumn("Snapshot.tblBinaryDocumentDef", "DataLength");
            DropColumn("Snapshot.tblBinaryDocumentDef", "WhenCreated");
            DropColumn("Snapshot.tblBinaryDocumentDef", "WhenModified");
            DropColumn("Snapshot.tblBinaryDocumentDef", "Path");
            AddColumn("Snapshot.tblBinaryDocumentDef", "DocumentKey", c => c.String(nullable: false, maxLength: 100));
            AddColumn("Snapshot.tblBinaryDocumentDef", "DocumentType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblBinaryDocumentDef", "DocumentName", c => c.String(nullable: false, maxLength: 200));
            // This ALTER can only run because the foreign key to tblPolicy and IX_PolicyId were
            // dropped above. Once PolicyId is nullable, a definition may belong to no policy, and
            // the key added at the end does not check rows whose PolicyId is NULL.
            AlterColumn("Snapshot.tblBinaryDocumentDef", "PolicyId", c => c.Int());
            AddColumn("Snapshot.tblBinaryDocumentDef", "ModifiedDate", c => c.DateTime());
            AddColumn("Snapshot.tblBinaryDocumentDef", "CreatedDate", c => c.DateTime());
            AddColumn("Snapshot.tblBinaryDocumentDef", "IllustrationLevel", c => c.String());

            // tblCaseTransaction loses thirteen columns. AnnuityId, CoverageId and PolicyId are
            // not touched in Up, so the keys added for them at the end rely on those columns
            // already being in the table.
            DropColumn("Snapshot.tblCaseTransaction", "AgentId");
            DropColumn("Snapshot.tblCaseTransaction", "CaseTransactionType");
            DropColumn("Snapshot.tblCaseTransaction", "TransactionCode");
            DropColumn("Snapshot.tblCaseTransaction", "Premium");
            DropColumn("Snapshot.tblCaseTransaction", "VPolicyYear");
            DropColumn("Snapshot.tblCaseTransaction", "TransactionDate");
            DropColumn("Snapshot.tblCaseTransaction", "AccountingDate");
            DropColumn("Snapshot.tblCaseTransaction", "FundId");
            DropColumn("Snapshot.tblCaseTransaction", "UnitCount");
            DropColumn("Snapshot.tblCaseTransaction", "BelongsBonus");
            DropColumn("Snapshot.tblCaseTransaction", "PolicySection");
            DropColumn("Snapshot.tblCaseTransaction", "UPolicyYear");
            DropColumn("Snapshot.tblCaseTransaction", "RelevantCaseTransaction");
            AddColumn("Snapshot.tblCaseTransaction", "TransactionType", c => c.Int(nullable: false));
            // Byte maps to tinyint, which only holds 0 through 255. Larger enum values cannot be
            // stored in EntryType or IncreaseMode.
            AddColumn("Snapshot.tblCaseTransaction", "EntryType", c => c.Byte());
            AddColumn("Snapshot.tblCaseTransaction", "SubType", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "StartAge", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "MnemonicStartAge", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "EndAge", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "MnemonicEndAge", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "IncreasePercent", c => c.Decimal(precision: 5, scale: 2));
            // IncreasePercent keeps two decimals in decimal(5,2), while IncreaseAmount keeps four
            // in decimal(19,4). An increase of 2.5 percent is stored as 2.50, and an amount of
            // 10.12345 is stored as 10.1235.
            AddColumn("Snapshot.tblCaseTransaction", "IncreaseAmount", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Snapshot.tblCaseTransaction", "TertiaryType", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "SolveType", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "IncreaseMode", c => c.Byte());

            // The name, position, mail and telephone columns go and are not copied. The new phone
            // fields hold up to 30 characters, and the extension holds up to 7.
            DropColumn("Snapshot.tblContact", "FirstName");
            DropColumn("Snapshot.tblContact", "LastName");
            DropColumn("Snapshot.tblContact", "Position");
            DropColumn("Snapshot.tblContact", "Mail");
            DropColumn("Snapshot.tblContact", "Tel");
            DropColumn("Snapshot.tblContact", "Contact");
            AddColumn("Snapshot.tblContact", "Phone", c => c.String(maxLength: 30));
            AddColumn("Snapshot.tblContact", "BusinessPhone", c => c.String(maxLength: 30));
            AddColumn("Snapshot.tblContact", "BusinessPhoneExt", c => c.String(maxLength: 7));
            AddColumn("Snapshot.tblContact", "CellPhone", c => c.String(maxLength: 30));
            AddColumn("Snapshot.tblContact", "Fax", c => c.String(maxLength: 30));
            AddColumn("Snapshot.tblContact", "Email", c => c.String(maxLength: 200));

            // Twenty-four old coverage columns are dropped first, so that the retyping and
            // additions after them work on the remaining columns.
            DropColumn("Snapshot.tblCoverage", "InterestId");
            DropColumn("Snapshot.tblCoverage", "ProductExtensionId");
            DropColumn("Snapshot.tblCoverage", "ProductGroupCode");
            DropColumn("Snapshot.tblCoverage", "ProductType");
            DropColumn("Snapshot.tblCoverage", "ExchangeMappingIdentifier");
            DropColumn("Snapshot.tblCoverage", "CoverPeriod");
            DropColumn("Snapshot.tblCoverage", "ProratisationPremium");
            DropColumn("Snapshot.tblCoverage", "ProratisationBenefit");
            DropColumn("Snapshot.tblCoverage", "PaymentMode");
            DropColumn("Snapshot.tblCoverage", "RestitutionMode");
            DropColumn("Snapshot.tblCoverage", "BenefitIncreaseMode");
            DropColumn("Snapshot.tblCoverage", "IncreasePercentage");
            DropColumn("Snapshot.tblCoverage", "IncreaseValue");
            DropColumn("Snapshot.tblCoverage", "IncreaseType");
            DropColumn("Snapshot.tblCoverage", "IncreasePremium");
            DropColumn("Snapshot.tblCoverage", "IncreasePremiumType");
            DropColumn("Snapshot.tblCoverage", "ValidFrom");
            DropColumn("Snapshot.tblCoverage", "ValidTo");
            DropColumn("Snapshot.tblCoverage", "RetirementAge");
            DropColumn("Snapshot.tblCoverage", "IsRetrenchment");
            DropColumn("Snapshot.tblCoverage", "RetrenchmentFundMode");
            DropColumn("Snapshot.tblCoverage", "RetrenchmentId");
            DropColumn("Snapshot.tblCoverage", "EstimatedTerminationDate");
            DropColumn("Snapshot.tblCoverage", "ActualTerminationDate");
            // ParentCoverageId refers back to tblCoverage itself. Making it nullable lets a
            // top-level coverage hold NULL, and the ALTER depends on the self-referencing key and
            // IX_ParentCoverageId having been dropped above.
            AlterColumn("Snapshot.tblCoverage", "ParentCoverageId", c => c.Int());
            // CoverageType, ProductCode, CoverageLivesType and the two Boolean flags are
            // non-nullable, so existing coverages start with 0 or false in them. The other new
            // coverage columns start as NULL.
            AddColumn("Snapshot.tblCoverage", "CoverageType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblCoverage", "ProductCode", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblCoverage", "ShortName", c => c.String(maxLength: 50));
            AddColumn("Snapshot.tblCoverage", "LevelTermPeriod", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "InitialGuaranteedPremiumPeriod", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "CoverageLivesType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblCoverage", "RenewalProtectionBenefit", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblCoverage", "EarlyCoverageTermination", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblCoverage", "CoverageDuration", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "CoverageDurationUnitType", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PermTableRating", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PlanType", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PremiumOptionDuration", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PremiumOptionToAge", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "CostOfInsuranceType", c => c.String());
            AddColumn("Snapshot.tblCoverage", "PremiumIncrease", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "MaturityBenefitOption", c => c.Int());
            // AgeEquivalent and CodeProduitSupplementaire become nullable int. As with the other
            // AlterColumn calls, stored values that SQL Server cannot convert make the statement
            // fail.
            AlterColumn("Snapshot.tblCoverage", "AgeEquivalent", c => c.Int());
            AlterColumn("Snapshot.tblCoverage", "CodeProduitSupplementaire", c => c.Int());

            // The positional and per-thousand dividend columns are dropped. The new amounts use
            // decimal(18,2), and DividendOptionType and ChangeToCash start at 0 and false.
            DropColumn("Snapshot.tblDividendOption", "AccumulatedDividendId");
            DropColumn("Snapshot.tblDividendOption", "DividendOptionPosition");
            DropColumn("Snapshot.tblDividendOption", "DividendInterval");
            DropColumn("Snapshot.tblDividendOption", "AmountPerThousand");
            DropColumn("Snapshot.tblDividendOption", "StartingBonusUsed");
            DropColumn("Snapshot.tblDividendOption", "DividendStartYear");
            DropColumn("Snapshot.tblDividendOption", "DividendEndYear");
            AddColumn("Snapshot.tblDividendOption", "DividendOptionType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblDividendOption", "BaseAmount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblDividendOption", "EnhancedAmount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblDividendOption", "ChangeToCash", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblDividendOption", "ChangeToCashOption", c => c.Int());
            AddColumn("Snapshot.tblDividendOption", "BeginningOfYear", c => c.Int());

            // Class is replaced by a non-nullable FundClassType. Existing rows read 0 until they
            // are rewritten.
            DropColumn("Snapshot.tblFundClass", "Class");
            AddColumn("Snapshot.tblFundClass", "FundClassType", c => c.Int(nullable: false));

            DropColumn("Snapshot.tblFundClassAssetAllocation", "AssetId");
            AddColumn("Snapshot.tblFundClassAssetAllocation", "FundClassAssetAllocationType", c => c.Int(nullable: false));

            // The new key-value columns are named Group and Key, which are reserved words in
            // T-SQL. EF brackets the identifiers in the SQL it generates, so the statements still
            // run.
            DropColumn("Snapshot.tblGenericMetadata", "Entity");
            DropColumn("Snapshot.tblGenericMetadata", "Year");
            DropColumn("Snapshot.tblGenericMetadata", "MappedToHistoricalScenario");
            DropColumn("Snapshot.tblGenericMetadata", "MetadataKey");
            DropColumn("Snapshot.tblGenericMetadata", "MetadataValue");
            DropColumn("Snapshot.tblGenericMetadata", "MetadataGroup");
            AddColumn("Snapshot.tblGenericMetadata", "EntityType", c => c.String());
            AddColumn("Snapshot.tblGenericMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblGenericMetadata", "Group", c => c.String());
            AddColumn("Snapshot.tblGenericMetadata", "Key", c => c.String());
            AddColumn("Snapshot.tblGenericMetadata", "Value", c => c.String());
            AddColumn("Snapshot.tblGenericMetadata", "Nullable", c => c.Boolean(nullable: false));

            // All three ids on tblGraph become nullable ints after their foreign keys and indexes
            // were dropped above. A graph row can then reference any combination of policy,
            // annuity and coverage, and NULL values are not checked by the keys added back later.
            AlterColumn("Snapshot.tblGraph", "PolicyId", c => c.Int());
            AlterColumn("Snapshot.tblGraph", "AnnuityId", c => c.Int());
            AlterColumn("Snapshot.tblGraph", "CoverageId", c => c.Int());

            // Fifteen insured columns go without copies. TobaccoUse, InsuredHasRating and
            // InsuredType are non-nullable, so existing insureds start with false, false and 0.
            DropColumn("Snapshot.tblInsured", "CategoryClass");
            DropColumn("Snapshot.tblInsured", "IsSmoker");
            DropColumn("Snapshot.tblInsured", "IsOccupational");
            DropColumn("Snapshot.tblInsured", "OccupationSection");
            DropColumn("Snapshot.tblInsured", "AverageAnnualIncome");
            DropColumn("Snapshot.tblInsured", "DisabilitySchedule");
            DropColumn("Snapshot.tblInsured", "HazardGroup");
            DropColumn("Snapshot.tblInsured", "IndexationPercentage");
            DropColumn("Snapshot.tblInsured", "IndexationCessation");
            DropColumn("Snapshot.tblInsured", "PremiumIncreasePercentage");
            DropColumn("Snapshot.tblInsured", "CommencementDate");
            DropColumn("Snapshot.tblInsured", "LastIndexedDate");
            DropColumn("Snapshot.tblInsured", "CessationDate");
            DropColumn("Snapshot.tblInsured", "RetireAge");
            DropColumn("Snapshot.tblInsured", "Functionary");
            AddColumn("Snapshot.tblInsured", "UWClass", c => c.Int());
            AddColumn("Snapshot.tblInsured", "TobaccoUse", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblInsured", "InsuredHasRating", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblInsured", "PermTableRating", c => c.Int());
            AddColumn("Snapshot.tblInsured", "PermFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Snapshot.tblInsured", "TempFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Snapshot.tblInsured", "TempFlatExtraDuration", c => c.Int());
            AddColumn("Snapshot.tblInsured", "TempFlatExtraDurationUnitType", c => c.Int());
            // InsuredType is a tinyint, so its values must stay between 0 and 255.
            AddColumn("Snapshot.tblInsured", "InsuredType", c => c.Byte(nullable: false));
            AddColumn("Snapshot.tblInsured", "IsOwner", c => c.Boolean());
            AddColumn("Snapshot.tblInsured", "IsJointOwner", c => c.Boolean());
            AddColumn("Snapshot.tblInsured", "BasedOnSpouseAge", c => c.Boolean());

            // The ALTER turns this column into a nullable decimal(18,2), so stored values are
            // rounded to two places, for example 1.2345 becomes 1.23. The TempFlatExtra added to
            // tblInsured above keeps four places instead.
            AlterColumn("Snapshot.tblInsuredCoverage", "TempFlatExtra", c => c.Decimal(precision: 18, scale: 2));

            // Up drops no foreign key or index on tblOwner.PolicyId, and none on
            // tblPortfolioHolder.PortfolioId further down. These drops succeed only when nothing
            // else covers those columns.
            DropColumn("Snapshot.tblOwner", "PolicyId");

            // The code, sex, birth and identity columns go. Gender is added as nvarchar(1), and
            // DateOfBirth and Age are added as separate nullable columns.
            DropColumn("Snapshot.tblParticipant", "Code");
            DropColumn("Snapshot.tblParticipant", "Male");
            DropColumn("Snapshot.tblParticipant", "Birthdate");
            DropColumn("Snapshot.tblParticipant", "IdentityFire");
            DropColumn("Snapshot.tblParticipant", "IdentityCompany");
            DropColumn("Snapshot.tblParticipant", "Category");
            DropColumn("Snapshot.tblParticipant", "CategoryClass");
            DropColumn("Snapshot.tblParticipant", "ClientReferenceId");
            // Narrowing LastName to nvarchar(50) fails while any stored name is longer than 50
            // characters, because SQL Server does not truncate data in an ALTER COLUMN.
            AlterColumn("Snapshot.tblParticipant", "LastName", c => c.String(maxLength: 50));
            AddColumn("Snapshot.tblParticipant", "Gender", c => c.String(maxLength: 1));
            AddColumn("Snapshot.tblParticipant", "HasDateOfBirth", c => c.Boolean());
            AddColumn("Snapshot.tblParticipant", "Age", c => c.Int());
            AddColumn("Snapshot.tblParticipant", "DateOfBirth", c => c.DateTime());
            AddColumn("Snapshot.tblParticipant", "Prefix", c => c.String(maxLength: 16));
            AddColumn("Snapshot.tblParticipant", "Suffix", c => c.String(maxLength: 16));
            AddColumn("Snapshot.tblParticipant", "MiddleName", c => c.String(maxLength: 50));
            AddColumn("Snapshot.tblParticipant", "PrefixId", c => c.Int());
            AddColumn("Snapshot.tblParticipant", "SuffixId", c => c.Int());

            // Thirty-one old policy columns go, including the date columns and PolicyId1 and
            // PortfolioId1, and none of their values is copied into the columns added after them.
            DropColumn("Snapshot.tblPolicy", "ExchangeMappingIdentifier");
            DropColumn("Snapshot.tblPolicy", "ChecksumLink");
            DropColumn("Snapshot.tblPolicy", "Timestamp");
            DropColumn("Snapshot.tblPolicy", "ProductCode");
            DropColumn("Snapshot.tblPolicy", "T0");
            DropColumn("Snapshot.tblPolicy", "NumberOfSettlements");
            DropColumn("Snapshot.tblPolicy", "FundValueEstimated");
            DropColumn("Snapshot.tblPolicy", "IsEstimatedFundValue");
            DropColumn("Snapshot.tblPolicy", "Sensitised");
            DropColumn("Snapshot.tblPolicy", "LockForageDate");
            DropColumn("Snapshot.tblPolicy", "ProjectedMaturityDate");
            DropColumn("Snapshot.tblPolicy", "LockDate");
            DropColumn("Snapshot.tblPolicy", "CurrentDate");
            DropColumn("Snapshot.tblPolicy", "ValDate");
            DropColumn("Snapshot.tblPolicy", "RecalculationDate");
            DropColumn("Snapshot.tblPolicy", "ReceivedDate");
            DropColumn("Snapshot.tblPolicy", "PaymentDate");
            DropColumn("Snapshot.tblPolicy", "ActivationDate");
            DropColumn("Snapshot.tblPolicy", "CreationDate");
            DropColumn("Snapshot.tblPolicy", "RuleDate");
            DropColumn("Snapshot.tblPolicy", "ApplicationDate");
            DropColumn("Snapshot.tblPolicy", "Unitized");
            DropColumn("Snapshot.tblPolicy", "Linked");
            DropColumn("Snapshot.tblPolicy", "RefNumber");
            DropColumn("Snapshot.tblPolicy", "DeclineReason");
            DropColumn("Snapshot.tblPolicy", "InsuredSameAsHolder");
            DropColumn("Snapshot.tblPolicy", "EndOfRisk");
            DropColumn("Snapshot.tblPolicy", "LastPremiumReceipt");
            DropColumn("Snapshot.tblPolicy", "LastBonusPremiumReceipt");
            DropColumn("Snapshot.tblPolicy", "PolicyId1");
            DropColumn("Snapshot.tblPolicy", "PortfolioId1");
            // CalcResultsAreUpToDate is non-nullable, so every existing policy starts as false.
            AddColumn("Snapshot.tblPolicy", "CalcResultsAreUpToDate", c => c.Boolean(nullable: false));
            // The same truncation rule applies here: the ALTER to nvarchar(20) fails if any stored
            // policy number is longer than 20 characters.
            AlterColumn("Snapshot.tblPolicy", "PolicyNumber", c => c.String(maxLength: 20));
            AddColumn("Snapshot.tblPolicy", "PaymentMode", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "PaymentMethod", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "PremiumDiscount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblPolicy", "IsPremiumDiscountApproved", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblPolicy", "DeathBenefitOption", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "MarginalTaxRate", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblPolicy", "TaxStrategy", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "QuickCompareEnabled", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblPolicy", "OverridePolicyFee", c => c.Boolean(nullable: false));
            // PolicyFeeAmount is non-nullable decimal(18,2) and starts at 0.00, while
            // OverridePolicyFee starts as false.
            AddColumn("Snapshot.tblPolicy", "PolicyFeeAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("Snapshot.tblPolicy", "PrimaryDividendScale", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "Name", c => c.String(maxLength: 255));
            AddColumn("Snapshot.tblPolicy", "AllowBackDating", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblPolicy", "EffectiveDate", c => c.DateTime());
            // InsuredsCounter is non-nullable and starts at 0, while CoveragesCounter and
            // AnnuitiesCounter are nullable and start as NULL.
            AddColumn("Snapshot.tblPolicy", "InsuredsCounter", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblPolicy", "CoveragesCounter", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "AnnuitiesCounter", c => c.Int());
            // CreatedDate and ModifiedDate are non-nullable. Existing policies receive the
            // generator's default for the type, not the times at which they were actually created
            // or changed.
            AddColumn("Snapshot.tblPolicy", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("Snapshot.tblPolicy", "ModifiedDate", c => c.DateTime(nullable: false));
            AlterColumn("Snapshot.tblPolicy", "SituationFamiliale", c => c.Int());
            // This retyping is the reason IX_IdReferenceAppariement and the key to
            // IEBT2009_ReferenceAppariement were dropped at the start. A policy without a
            // reference can now hold NULL.
            AlterColumn("Snapshot.tblPolicy", "IdReferenceAppariement", c => c.Int());
            AlterColumn("Snapshot.tblPolicy", "NumeroAbf", c => c.Int());

            // tblPolicyMetadata, tblPortfolioMetadata and tblReportMetadata end up with the same
            // five columns: Type, Group, Key, Value and Nullable. tblGenericMetadata has the same
            // shape plus EntityType.
            DropColumn("Snapshot.tblPolicyMetadata", "Year");
            DropColumn("Snapshot.tblPolicyMetadata", "MappedToHistoricalScenario");
            DropColumn("Snapshot.tblPolicyMetadata", "MetadataKey");
            DropColumn("Snapshot.tblPolicyMetadata", "MetadataValue");
            DropColumn("Snapshot.tblPolicyMetadata", "MetadataGroup");
            AddColumn("Snapshot.tblPolicyMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblPolicyMetadata", "Group", c => c.String());
            AddColumn("Snapshot.tblPolicyMetadata", "Key", c => c.String());
            AddColumn("Snapshot.tblPolicyMetadata", "Value", c => c.String());
            AddColumn("Snapshot.tblPolicyMetadata", "Nullable", c => c.Boolean(nullable: false));

            // Eleven old portfolio columns are dropped before the agent, card, template, status
            // and date columns are added.
            DropColumn("Snapshot.tblPortfolio", "ProductGroup");
            DropColumn("Snapshot.tblPortfolio", "ProductType");
            DropColumn("Snapshot.tblPortfolio", "Scope");
            DropColumn("Snapshot.tblPortfolio", "Code");
            DropColumn("Snapshot.tblPortfolio", "ExchangeMappingIdentifier");
            DropColumn("Snapshot.tblPortfolio", "FundCode");
            DropColumn("Snapshot.tblPortfolio", "UsePremiumForInvestmentOption");
            DropColumn("Snapshot.tblPortfolio", "Modified");
            DropColumn("Snapshot.tblPortfolio", "FactsheetModified");
            DropColumn("Snapshot.tblPortfolio", "BuildingConstructionModified");
            DropColumn("Snapshot.tblPortfolio", "DividendModified");
            // AgentId is non-nullable and gets a foreign key to dbo.tblAgent at the end. Existing
            // portfolio rows must therefore hold an AgentId that dbo.tblAgent contains, or adding
            // the key fails.
            AddColumn("Snapshot.tblPortfolio", "AgentId", c => c.Int(nullable: false));
            // BusinessCardId is nullable and starts as NULL, which its foreign key to
            // dbo.tblBusinessCard accepts.
            AddColumn("Snapshot.tblPortfolio", "BusinessCardId", c => c.Int());
            AddColumn("Snapshot.tblPortfolio", "TemplateCode", c => c.Int());
            AddColumn("Snapshot.tblPortfolio", "TemplateOrderCode", c => c.Int());
            AddColumn("Snapshot.tblPortfolio", "PortfolioServerId", c => c.Int());
            AddColumn("Snapshot.tblPortfolio", "IssueStateCode", c => c.String(maxLength: 50));
            AddColumn("Snapshot.tblPortfolio", "Name", c => c.String(maxLength: 255));
            AddColumn("Snapshot.tblPortfolio", "Status", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblPortfolio", "CreationMode", c => c.Int());
            AddColumn("Snapshot.tblPortfolio", "SynchronizationDate", c => c.DateTime());
            AddColumn("Snapshot.tblPortfolio", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("Snapshot.tblPortfolio", "ModifiedDate", c => c.DateTime(nullable: false));
            // StatutIllustration becomes a nullable int, following the same conversion rule as the
            // other AlterColumn calls.
            AlterColumn("Snapshot.tblPortfolio", "StatutIllustration", c => c.Int());

            // EvaluationTransactionId is replaced by a non-nullable EAppId that starts at 0. The
            // PolicyId ALTER relies on the foreign key and IX_PolicyId having been dropped above.
            DropColumn("Snapshot.tblPortfolioEApp", "EvaluationTransactionId");
            AddColumn("Snapshot.tblPortfolioEApp", "EAppId", c => c.Int(nullable: false));
            AlterColumn("Snapshot.tblPortfolioEApp", "PolicyId", c => c.Int());

            DropColumn("Snapshot.tblPortfolioHolder", "PortfolioId");

            DropColumn("Snapshot.tblPortfolioMetadata", "Year");
            DropColumn("Snapshot.tblPortfolioMetadata", "MappedToHistoricalScenario");
            DropColumn("Snapshot.tblPortfolioMetadata", "MetadataKey");
            DropColumn("Snapshot.tblPortfolioMetadata", "MetadataValue");
            DropColumn("Snapshot.tblPortfolioMetadata", "MetadataGroup");
            AddColumn("Snapshot.tblPortfolioMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblPortfolioMetadata", "Group", c => c.String());
            AddColumn("Snapshot.tblPortfolioMetadata", "Key", c => c.String());
            AddColumn("Snapshot.tblPortfolioMetadata", "Value", c => c.String());
            AddColumn("Snapshot.tblPortfolioMetadata", "Nullable", c => c.Boolean(nullable: false));

            // The three old status columns give way to StatusDate, Status and ExtendedStatus, all
            // non-nullable, so existing history rows receive default values in them.
            DropColumn("Snapshot.tblPortfolioStatusHistory", "AsAtDate");
            DropColumn("Snapshot.tblPortfolioStatusHistory", "StatusCode");
            DropColumn("Snapshot.tblPortfolioStatusHistory", "ReasonCode");
            AddColumn("Snapshot.tblPortfolioStatusHistory", "StatusDate", c => c.DateTime(nullable: false));
            AddColumn("Snapshot.tblPortfolioStatusHistory", "Status", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblPortfolioStatusHistory", "ExtendedStatus", c => c.Int(nullable: false));

            // Year and Rate are replaced by FromYear, ToYear and Value without any copy, so stored
            // rates do not survive in Value.
            DropColumn("Snapshot.tblRate", "Year");
            DropColumn("Snapshot.tblRate", "Rate");
            DropColumn("Snapshot.tblRate", "Counter");
            DropColumn("Snapshot.tblRate", "IsRetrenchment");
            DropColumn("Snapshot.tblRate", "RetrenchmentId");
            DropColumn("Snapshot.tblRate", "RetrenchmentModeId");
            DropColumn("Snapshot.tblRate", "RetrenchmentLink");
            AddColumn("Snapshot.tblRate", "InterestRateType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblRate", "InterestRateSubType", c => c.Int());
            AddColumn("Snapshot.tblRate", "InterestRateMode", c => c.Int());
            AddColumn("Snapshot.tblRate", "Value", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Snapshot.tblRate", "FromYear", c => c.Int());
            AddColumn("Snapshot.tblRate", "ToYear", c => c.Int());
            AddColumn("Snapshot.tblRate", "FromAge", c => c.Int());
            AddColumn("Snapshot.tblRate", "ToAge", c => c.Int());
            // InvestmentOptionId becomes nullable only after the key to dbo.tblInvestmentOption
            // and IX_InvestmentOptionId were dropped at the start. Both are recreated at the end.
            AlterColumn("Snapshot.tblRate", "InvestmentOptionId", c => c.Int());
            AddColumn("Snapshot.tblRate", "Allocation", c => c.Int());
            AddColumn("Snapshot.tblRate", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("Snapshot.tblRate", "ModifiedDate", c => c.DateTime(nullable: false));

            // Eight old report columns go. The two new Boolean flags start as false, and the text
            // and int options start as NULL.
            DropColumn("Snapshot.tblReport", "IsLocked");
            DropColumn("Snapshot.tblReport", "IsUnitized");
            DropColumn("Snapshot.tblReport", "Name");
            DropColumn("Snapshot.tblReport", "Year");
            DropColumn("Snapshot.tblReport", "Element");
            DropColumn("Snapshot.tblReport", "Instance");
            DropColumn("Snapshot.tblReport", "StatusId");
            DropColumn("Snapshot.tblReport", "PortfolioDataJson");
            AddColumn("Snapshot.tblReport", "UnderwritingRequirements", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblReport", "CommissionSummary", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblReport", "DesignedFor", c => c.String(maxLength: 100));
            AddColumn("Snapshot.tblReport", "CommissionOverride", c => c.Int());
            AddColumn("Snapshot.tblReport", "ReportDurations", c => c.Int());
            AddColumn("Snapshot.tblReport", "Language", c => c.Int());
            // maxLength 2000 gives nvarchar(2000), so longer notes fail on write.
            AddColumn("Snapshot.tblReport", "ReportNotes", c => c.String(maxLength: 2000));

            DropColumn("Snapshot.tblReportFile", "HasError");
            DropColumn("Snapshot.tblReportFile", "CultureName");
            DropColumn("Snapshot.tblReportFile", "XsltFileName");
            DropColumn("Snapshot.tblReportFile", "Data");
            AddColumn("Snapshot.tblReportFile", "Included", c => c.Boolean(nullable: false));
            // FileName becomes non-nullable nvarchar(max), so the ALTER fails if any existing row
            // holds NULL there. File is added as a non-nullable varbinary(max).
            AlterColumn("Snapshot.tblReportFile", "FileName", c => c.String(nullable: false));
            AddColumn("Snapshot.tblReportFile", "FileType", c => c.String());
            AddColumn("Snapshot.tblReportFile", "FileSize", c => c.Int());
            AddColumn("Snapshot.tblReportFile", "File", c => c.Binary(nullable: false));

            DropColumn("Snapshot.tblReportMetadata", "Year");
            DropColumn("Snapshot.tblReportMetadata", "IsLocked");
            DropColumn("Snapshot.tblReportMetadata", "ProcessType");
            DropColumn("Snapshot.tblReportMetadata", "Profile");
            DropColumn("Snapshot.tblReportMetadata", "ProcessVersion");
            AddColumn("Snapshot.tblReportMetadata", "Type", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblReportMetadata", "Group", c => c.String());
            AddColumn("Snapshot.tblReportMetadata", "Key", c => c.String());
            AddColumn("Snapshot.tblReportMetadata", "Value", c => c.String());
            AddColumn("Snapshot.tblReportMetadata", "Nullable", c => c.Boolean(nullable: false));

            // Active is dropped and Value is added as a nullable nvarchar(max), so existing report
            // options have no value.
            DropColumn("Snapshot.tblReportReportOption", "Active");
            AddColumn("Snapshot.tblReportReportOption", "Value", c => c.String());

            DropColumn("Snapshot.tblRider", "Label");
            DropColumn("Snapshot.tblRider", "Type");
            DropColumn("Snapshot.tblRider", "MaxAmount");
            // RiderCode is a non-nullable nvarchar(max), and RiderTypeCode is a non-nullable int.
            // Both start at the generator's defaults in existing riders.
            AddColumn("Snapshot.tblRider", "RiderCode", c => c.String(nullable: false));
            AddColumn("Snapshot.tblRider", "RiderTypeCode", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblRider", "RiderSubTypeCode", c => c.Int());

            // Sixteen old transaction columns go, including TransactionId and XmlId. The PolicyId
            // ALTER after them relies on the key and index dropped at the start.
            DropColumn("Snapshot.tblTransaction", "IsLinked");
            DropColumn("Snapshot.tblTransaction", "TransactionId");
            DropColumn("Snapshot.tblTransaction", "ExecutionDate");
            DropColumn("Snapshot.tblTransaction", "CommissionType");
            DropColumn("Snapshot.tblTransaction", "Timestamp");
            DropColumn("Snapshot.tblTransaction", "PaymentMode");
            DropColumn("Snapshot.tblTransaction", "AccountFrom");
            DropColumn("Snapshot.tblTransaction", "AccountTo");
            DropColumn("Snapshot.tblTransaction", "GrossPercentage");
            DropColumn("Snapshot.tblTransaction", "Interest");
            DropColumn("Snapshot.tblTransaction", "InvestmentOptionId");
            DropColumn("Snapshot.tblTransaction", "ValidToDate");
            DropColumn("Snapshot.tblTransaction", "Breakeven");
            DropColumn("Snapshot.tblTransaction", "TerminationReason");
            DropColumn("Snapshot.tblTransaction", "ComponentName");
            DropColumn("Snapshot.tblTransaction", "XmlId");
            AlterColumn("Snapshot.tblTransaction", "PolicyId", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "TransactionType", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblTransaction", "EntryType", c => c.Byte());
            AddColumn("Snapshot.tblTransaction", "SubType", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "StartAge", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "StartYear", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "MnemonicStartAge", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "EndAge", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "EndYear", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "MnemonicEndAge", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "IncreasePercent", c => c.Decimal(precision: 5, scale: 2));
            AddColumn("Snapshot.tblTransaction", "IncreaseAmount", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Snapshot.tblTransaction", "Mode", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "TertiaryType", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "Source", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "Destination", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "SolveType", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "IncreaseMode", c => c.Byte());
            AddColumn("Snapshot.tblTransaction", "TransitionRemainingBalanceInLastYear", c => c.Boolean());
            AddColumn("Snapshot.tblTransaction", "Frequency", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "Unit", c => c.Int());
            AddColumn("Snapshot.tblTransaction", "EndUnitMode", c => c.Int());
            // CalcUniqueIdentifier is a non-nullable uniqueidentifier. Every existing transaction
            // receives the same default value, so old rows are not told apart by it until new
            // values are written.
            AddColumn("Snapshot.tblTransaction", "CalcUniqueIdentifier", c => c.Guid(nullable: false));

            // Data is dropped and DocumentXml is added as a non-nullable nvarchar(max), so stored
            // XML is not carried over.
            DropColumn("Snapshot.tblXmlDocumentData", "Data");
            AddColumn("Snapshot.tblXmlDocumentData", "DocumentXml", c => c.String(nullable: false));

            // This table gets the same key, dates and level columns as tblBinaryDocumentDef,
            // without DocumentType and DocumentName. Its PolicyId becomes nullable after the
            // foreign key and IX_PolicyId were dropped.
            DropColumn("Snapshot.tblXmlDocumentDef", "Name");
            DropColumn("Snapshot.tblXmlDocumentDef", "Path");
            DropColumn("Snapshot.tblXmlDocumentDef", "WhenCreated");
            DropColumn("Snapshot.tblXmlDocumentDef", "WhenModified");
            DropColumn("Snapshot.tblXmlDocumentDef", "CpiCalculation");
            AddColumn("Snapshot.tblXmlDocumentDef", "DocumentKey", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("Snapshot.tblXmlDocumentDef", "PolicyId", c => c.Int());
            AddColumn("Snapshot.tblXmlDocumentDef", "ModifiedDate", c => c.DateTime());
            AddColumn("Snapshot.tblXmlDocumentDef", "CreatedDate", c => c.DateTime());
            AddColumn("Snapshot.tblXmlDocumentDef", "IllustrationLevel", c => c.String());

            // The tables no migration made.
            CreateTable(
                "Snapshot.SectionRole",
                c => new
                    {
                        SectionId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SectionId, t.RoleId });

            // The model's indexes and foreign keys.
            CreateIndex("Snapshot.SectionRole", "RoleId");
            // SectionRole's primary key is the pair (SectionId, RoleId), so each section and role
            // pair can appear only once. The two single-column indexes support the foreign keys
            // added below.
            CreateIndex("Snapshot.SectionRole", "SectionId");
            // Each index is recreated under the same IX_ name dropped earlier, now over the final
            // nullable int column. Each one is created before the foreign key on the same column
            // is added.
            CreateIndex("Snapshot.tblBinaryDocumentDef", "PolicyId");
            CreateIndex("Snapshot.tblCoverage", "ParentCoverageId");
            CreateIndex("Snapshot.tblGraph", "AnnuityId");
            CreateIndex("Snapshot.tblGraph", "CoverageId");
            CreateIndex("Snapshot.tblGraph", "PolicyId");
            CreateIndex("Snapshot.tblPolicy", "IdReferenceAppariement");
            // These indexes are new, because AgentId and BusinessCardId did not exist before this
            // migration.
            CreateIndex("Snapshot.tblPortfolio", "AgentId");
            CreateIndex("Snapshot.tblPortfolio", "BusinessCardId");
            CreateIndex("Snapshot.tblPortfolioEApp", "PolicyId");
            CreateIndex("Snapshot.tblRate", "InvestmentOptionId");
            CreateIndex("Snapshot.tblTransaction", "PolicyId");
            CreateIndex("Snapshot.tblXmlDocumentDef", "PolicyId");
            // AddForeignKey without cascadeDelete creates a key that does not cascade deletes. SQL
            // Server checks existing rows when the constraint is added, so any row whose non-null
            // value has no match in the principal table makes the statement fail.
            AddForeignKey("Snapshot.IEBT2001_PersonneMorale", "IdPolice", "Snapshot.tblPolicy", "PolicyId");
            // SectionRole links to ProductSelector.Section and dbo.tblRole, tables in other
            // schemas. Both must exist with those key columns when this runs.
            AddForeignKey("Snapshot.SectionRole", "SectionId", "ProductSelector.Section", "SectionId");
            AddForeignKey("Snapshot.SectionRole", "RoleId", "dbo.tblRole", "RoleId");
            AddForeignKey("Snapshot.tblBinaryDocumentDef", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
            // These three keys on tblCaseTransaction are added without any matching CreateIndex in
            // Up.
            AddForeignKey("Snapshot.tblCaseTransaction", "AnnuityId", "Snapshot.tblAnnuity", "AnnuityId");
            AddForeignKey("Snapshot.tblCaseTransaction", "CoverageId", "Snapshot.tblCoverage", "CoverageId");
            AddForeignKey("Snapshot.tblCaseTransaction", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
            // The coverage table references itself, so a coverage's parent must be another row of
            // tblCoverage, or NULL for a top-level coverage.
            AddForeignKey("Snapshot.tblCoverage", "ParentCoverageId", "Snapshot.tblCoverage", "CoverageId");
            AddForeignKey("Snapshot.tblGraph", "AnnuityId", "Snapshot.tblAnnuity", "AnnuityId");
            AddForeignKey("Snapshot.tblGraph", "CoverageId", "Snapshot.tblCoverage", "CoverageId");
            AddForeignKey("Snapshot.tblGraph", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
            AddForeignKey("Snapshot.tblInsuredRoleCodeType", "InsuredId", "Snapshot.tblInsured", "InsuredId");
            AddForeignKey("Snapshot.tblPolicy", "IdReferenceAppariement", "Snapshot.IEBT2009_ReferenceAppariement", "IdReferenceAppariement");
            AddForeignKey("Snapshot.tblPortfolioEApp", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
            // This is the key that requires every existing portfolio's non-nullable AgentId to
            // match a row in dbo.tblAgent.
            AddForeignKey("Snapshot.tblPortfolio", "AgentId", "dbo.tblAgent", "AgentId");
            AddForeignKey("Snapshot.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            // The key to dbo.tblInvestmentOption is added back with the same generated name that
            // was dropped at the start of Up.
            AddForeignKey("Snapshot.tblRate", "InvestmentOptionId", "dbo.tblInvestmentOption", "InvestmentOptionId");
            AddForeignKey("Snapshot.tblTransaction", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
            AddForeignKey("Snapshot.tblXmlDocumentDef", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
        }

        /// <summary>
        /// The older tables and columns are not made again.
        /// </summary>
        public override void Down()
        {
        }
    }
}
