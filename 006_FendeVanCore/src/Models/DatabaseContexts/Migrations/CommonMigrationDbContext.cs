/*
 * Entity Framework 6 context for migrations that declares its own IDbSet list and builds the model
 * with the same DbContextHelper steps as FendeVanDbContext. The schema comes from the constructor:
 * the parameterless form leaves it unset, while the CaseTemplate and Snapshot subclasses pass
 * their schema names. Both constructors switch off database initialization.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Mappings;
using FendeVan.Shared.Models.DatabaseContexts.Helpers;
using System.Collections.Generic;
using System.Data.Entity;

namespace FendeVan.Core.Models.DatabaseContexts.Migrations
{
    public class CommonMigrationDbContext : DbContext, IFendeVanBaseDbContext
    {
        #region Tables
        /// <summary>
        /// This list, not FendeVanDbContext's, decides which tables the migration model contains,
        /// since OnModelCreating reflects over this type's IDbSet properties; an entity added only
        /// to FendeVanDbContext does not reach migrations.
        /// </summary>
        public IDbSet<Annuity> Annuities { get; set; }
        public IDbSet<BinaryDocumentData> BinaryDocumentDatas { get; set; }
        public IDbSet<BinaryDocumentDef> BinaryDocumentDefs { get; set; }
        public IDbSet<Transaction> Transactions { get; set; }
        public IDbSet<Coverage> Coverages { get; set; }
        public IDbSet<DividendOption> DividendOptions { get; set; }
        public IDbSet<FundClass> FundClasses { get; set; }
        public IDbSet<FundClassAssetAllocation> FundClassAssetAllocations { get; set; }
        public IDbSet<Graph> Graphs { get; set; }
        public IDbSet<GraphGraphOption> GraphGraphOptions { get; set; }
        public IDbSet<GraphOption> GraphOptions { get; set; }
        public IDbSet<Insured> Insureds { get; set; }
        public IDbSet<InsuredAnnuity> InsuredAnnuities { get; set; }
        public IDbSet<InsuredCoverage> InsuredCoverages { get; set; }
        public IDbSet<InsuredRelation> InsuredRelations { get; set; }
        public IDbSet<Rate> Rates { get; set; }
        public IDbSet<Rider> Riders { get; set; }
        public IDbSet<InvestmentOption> InvestmentOptions { get; set; }
        public IDbSet<InvestmentOptionTranslation> InvestmentOptionTranslations { get; set; }
        public IDbSet<Owner> Owners { get; set; }
        public IDbSet<Participant> Participants { get; set; }
        public IDbSet<Contact> Contacts { get; set; }
        public IDbSet<Portfolio> Portfolios { get; set; }
        public IDbSet<PortfolioMetadata> PortfolioMetadata { get; set; }
        public IDbSet<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }
        public IDbSet<Template> Templates { get; set; }
        public IDbSet<TemplateContent> TemplateContents { get; set; }
        public IDbSet<Policy> Policies { get; set; }
        public IDbSet<PolicyMetadata> PolicyMetadata { get; set; }
        public IDbSet<Report> Reports { get; set; }
        public IDbSet<ReportMetadata> ReportMetadata { get; set; }
        public IDbSet<ReportFile> ReportFiles { get; set; }
        public IDbSet<ReportOption> ReportOptions { get; set; }
        public IDbSet<ReportReportOption> ReportReportOptions { get; set; }
        public IDbSet<UnderwritingRequirement> UnderwritingRequirements { get; set; }
        public IDbSet<UnderwritingRequirementCondition> UnderwritingRequirementConditions { get; set; }
        public IDbSet<XmlDocumentData> XmlDocumentDatas { get; set; }
        public IDbSet<XmlDocumentDef> XmlDocumentDefs { get; set; }
        public IDbSet<PortfolioHolder> PortfolioHolders { get; set; }
        public IDbSet<PortfolioEApp> PortfolioEApps { get; set; }
        public IDbSet<GenericMetadata> Metadata { get; set; }
        public IDbSet<StatisticsFilter> StatisticsFilters { get; set; }
        public IDbSet<InsuredRoleCodeType> InsuredRoleCodeTypes { get; set; }
        #endregion

        /// <summary>
        /// Null with the parameterless constructor; set once by the other constructor and read only
        /// in OnModelCreating.
        /// </summary>
        private readonly string _schema;

        public CommonMigrationDbContext() : base() 
        {
            Database.SetInitializer<CommonMigrationDbContext>(null);
        }

        /// <summary>
        /// EF6 caches the built model per context type, so OnModelCreating and this schema take
        /// effect for the first instance of a type; the subclasses give each schema its own type.
        /// </summary>
        public CommonMigrationDbContext(string schema) : base() 
        {
            _schema = schema;
            Database.SetInitializer<CommonMigrationDbContext>(null);
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // Cascade delete is dropped by convention here just as in FendeVanDbContext, so both
            // models share that delete behaviour.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.OneToManyCascadeDeleteConvention>();

            // Reflects over the runtime type, so a subclass inherits this exact list of entity
            // sets.
            var entityTypes = DbContextHelper.ExtractTypeFromIDbSetProperties(GetType());
            var entityConfigTypes = DbContextHelper.ExtractMapTypesFromBaseTypes(typeof(AnnuityMap), entityTypes);
            DbContextHelper.IgnoreOtherPartsSubtypes(modelBuilder, entityTypes);

            // An empty or null schema becomes null, e.g. new CommonMigrationDbContext() passes
            // null while SnapshotMigrationDbContext passes "Snapshot"; the final true differs from
            // the false used by FendeVanDbContext.
            DbContextHelper.CreateAndConfiguration(modelBuilder, entityConfigTypes,
                !string.IsNullOrEmpty(_schema) ? _schema : null, true);
        }
    }
}
