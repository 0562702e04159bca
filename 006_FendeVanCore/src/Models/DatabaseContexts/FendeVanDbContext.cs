/*
 * Entity Framework 6 context for the Common schema that exposes its tables as IDbSet properties
 * and builds its model by reflecting over them. OnModelCreating drops the one-to-many
 * cascade-delete convention, then hands the entity types, their mapping types and the schema name
 * to DbContextHelper. The UpdateEntityDates override stamps CreatedDate and ModifiedDate on
 * changed entries and touches the current portfolio's ModifiedDate. Two refresh methods reach the
 * ObjectContext underneath.
 */
using FendeVan.Core.Models.Mappings;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Models.DatabaseContexts.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using FendeVan.Shared.Infrastructure;
using System.Data.Entity.Infrastructure;

namespace FendeVan.Core.Models.DatabaseContexts
{
    public class FendeVanDbContext : BaseDbContext, ICommonDbContext, ISharedDbContext, IFendeVanPortfolioDbContext
    {
        /// <summary>
        /// Schema name passed to RegisterEntitiesConfig from OnModelCreating; the migration
        /// contexts supply their own names, such as CaseTemplate or Snapshot.
        /// </summary>
        private const string DbContextSchema = "Common";

        #region Shared Dbsets

        /// <summary>
        /// RegisterEntitiesConfig reads these IDbSet properties by reflection, so an entity enters
        /// the model only by having a property in one of these regions; EF also fills the settable
        /// properties when the context is created.
        /// </summary>
        public virtual IDbSet<Agent> Agents { get; set; }
        public virtual IDbSet<AgentDelegate> AgentDelegates { get; set; }
        public virtual IDbSet<AgentRole> AgentRoles { get; set; }
        public virtual IDbSet<CaseAuthority> CaseAuthorities { get; set; }
        public virtual IDbSet<BusinessCard> BusinessCards { get; set; }
        public virtual IDbSet<Role> Roles { get; set; }
        public virtual IDbSet<RolePermission> RolePermissions { get; set; }
        public virtual IDbSet<Permission> Permissions { get; set; }
        public virtual IDbSet<PermissionCategory> PermissionCategories { get; set; }
        public virtual IDbSet<UserAdmin> UserAdmins { get; set; }
        public virtual IDbSet<ProductPermission> ProductPermissions { get; set; }
        public virtual IDbSet<ReportOption> ReportOptions { get; set; }
        public virtual IDbSet<GraphOption> GraphOptions { get; set; }
        public virtual IDbSet<UnderwritingRequirement> UnderwritingRequirements { get; set; }
        public virtual IDbSet<UnderwritingRequirementCondition> UnderwritingRequirementConditions { get; set; }
        public virtual IDbSet<UsageMetric> UsageMetrics { get; set; }
        public virtual IDbSet<DesktopToken> DesktopTokens { get; set; }
        public virtual IDbSet<Template> Templates { get; set; }
        public virtual IDbSet<TemplateContent> TemplateContents { get; set; }
        public virtual IDbSet<InvestmentOption> InvestmentOptions { get; set; }
        public virtual IDbSet<InvestmentOptionTranslation> InvestmentOptionTranslations { get; set; }
        public virtual IDbSet<Link> Links { get; set; }
        public virtual IDbSet<LinkRole> LinkRoles { get; set; }
        public virtual IDbSet<Section> Sections { get; set; }
        public virtual IDbSet<SectionLabel> SectionLabels { get; set; }
        public virtual IDbSet<SectionRole> SectionRoles { get; set; }
        public virtual IDbSet<Product> Products { get; set; }
        public virtual IDbSet<ProductModule> ProductModules { get; set; }
        public virtual IDbSet<LinkProduct> LinkProducts { get; set; }
        public virtual IDbSet<StatisticsFilter> StatisticsFilters { get; set; }
        public virtual IDbSet<Update> Updates { get; set; }
        public virtual IDbSet<UpdateContent> UpdateContents { get; set; }
        public virtual IDbSet<UpdateTracking> UpdateTrackings { get; set; }
        #endregion

        #region Table Dbsets
        /// <summary>
        /// Unlike CommonMigrationDbContext, this context also declares sets such as Agents,
        /// Products and CaseTransactions, which the migration model lacks.
        /// </summary>
        public virtual IDbSet<BinaryDocumentData> BinaryDocumentDatas { get; set; }
        public virtual IDbSet<BinaryDocumentDef> BinaryDocumentDefs { get; set; }
        public virtual IDbSet<Coverage> Coverages { get; set; }
        public virtual IDbSet<DividendOption> DividendOptions { get; set; }
        public virtual IDbSet<Annuity> Annuities { get; set; }
        public virtual IDbSet<Portfolio> Portfolios { get; set; }
        public virtual IDbSet<PortfolioMetadata> PortfolioMetadata { get; set; }
        public virtual IDbSet<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }
        public virtual IDbSet<PortfolioEApp> PortfolioEApps { get; set; }
        public virtual IDbSet<Transaction> Transactions { get; set; }
        public virtual IDbSet<CaseTransaction> CaseTransactions { get; set; }
        public virtual IDbSet<Insured> Insureds { get; set; }
        public virtual IDbSet<InsuredCoverage> InsuredCoverages { get; set; }
        public virtual IDbSet<InsuredRelation> InsuredRelations { get; set; }
        public virtual IDbSet<InsuredAnnuity> InsuredAnnuities { get; set; }
        public virtual IDbSet<Rate> Rates { get; set; }
        public virtual IDbSet<Rider> Riders { get; set; }
        public virtual IDbSet<FundClass> FundClasses { get; set; }
        public virtual IDbSet<FundClassAssetAllocation> FundClassAssetAllocations { get; set; }
        public virtual IDbSet<Policy> Policies { get; set; }
        public virtual IDbSet<PolicyMetadata> PolicyMetadata { get; set; }
        public virtual IDbSet<XmlDocumentData> XmlDocumentDatas { get; set; }
        public virtual IDbSet<XmlDocumentDef> XmlDocumentDefs { get; set; }
        public virtual IDbSet<Report> Reports { get; set; }
        public virtual IDbSet<ReportFile> ReportFiles { get; set; }
        public virtual IDbSet<ReportMetadata> ReportMetadata { get; set; }
        public virtual IDbSet<ReportReportOption> ReportReportOptions { get; set; }
        public virtual IDbSet<GraphGraphOption> GraphGraphOptions { get; set; }
        public virtual IDbSet<Graph> Graphs { get; set; }
        public virtual IDbSet<Participant> Participants { get; set; }
        public virtual IDbSet<Contact> Contacts { get; set; }
        public virtual IDbSet<Owner> Owners { get; set; }
        public virtual IDbSet<PortfolioHolder> PortfolioHolders { get; set; }
        public virtual IDbSet<GenericMetadata> Metadata { get; set; }
        public virtual IDbSet<InsuredRoleCodeType> InsuredRoleCodeTypes { get; set; }
        #endregion

        public FendeVanDbContext() : base()
        {
            // Turns off EF database initialization for this context type, so opening it never
            // creates or checks the database; the setting is static and covers every instance.
            Database.SetInitializer<FendeVanDbContext>(null);
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // Without this convention, required one-to-many relationships get no cascade delete
            // unless a mapping configures one.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.OneToManyCascadeDeleteConvention>();

            RegisterEntitiesConfig(modelBuilder, DbContextSchema);
        }

        /// <summary>
        /// GetType() reports the runtime type, so a derived context's own IDbSet properties decide
        /// which entities are configured; being virtual, a subclass can also replace this step.
        /// </summary>
        protected virtual void RegisterEntitiesConfig(DbModelBuilder modelBuilder, string schema)
        {
            var entityTypes = DbContextHelper.ExtractTypeFromIDbSetProperties(GetType());
            // Both this lookup and the next call take the entity types found above; the same
            // helper sequence runs in CommonMigrationDbContext.OnModelCreating.
            var entityConfigTypes = DbContextHelper.ExtractMapTypesFromBaseTypes(typeof(AnnuityMap), entityTypes);
            DbContextHelper.IgnoreOtherPartsSubtypes(modelBuilder, entityTypes);

            // The final argument is false here, while CommonMigrationDbContext passes true; the
            // schema arrives as the fixed Common name.
            DbContextHelper.CreateAndConfiguration(modelBuilder, entityConfigTypes, schema, false);
        }

        #region Overridens
        /// <summary>
        /// Does nothing when preserveDates is true. Otherwise one timestamp from GetUtcNow is used
        /// for every stamp in this pass, so an entity added here gets identical CreatedDate and
        /// ModifiedDate.
        /// </summary>
        protected override void UpdateEntityDates(bool preserveDates)
        {
            if (preserveDates)
            {
                return;
            }

            var dateTimeHelper = FendeVanStaticKernel.GetInstance<IDateTimeHelper>();
            var dateNow = dateTimeHelper.GetUtcNow(false);

            // Keep track if any entity has been changed
            var modifiedPortfolio = false;

            // Only Added, Modified and Deleted entries pass this filter; date properties are found
            // by reflection on the runtime type, so entities lacking them are skipped for that
            // date.
            foreach (var entry in ChangeTracker.Entries().Where(e => e.State != EntityState.Detached && e.State != EntityState.Unchanged))
            {
                // Written only for newly added entities, so a later update never overwrites the
                // creation time.
                if (entry.State == EntityState.Added && entry.Entity.GetType().GetProperty("CreatedDate") != null)
                {
                    entry.Property("CreatedDate").CurrentValue = dateNow;
                }

                // Update ModifiedDate for all types that support chanes
                if (entry.Entity.GetType().GetProperty("ModifiedDate") != null)
                {
                    entry.Property("ModifiedDate").CurrentValue = dateNow;
                }

                // Set by the first changed entry of any entity type, not only portfolio entries.
                if (!modifiedPortfolio)
                {
                    modifiedPortfolio = true;
                }
            }

            // The portfolio to touch comes from ICurrentInformationService through the static
            // kernel; with no current information or a null id, nothing more happens.
            if (modifiedPortfolio)
            {
                var CurrentInformationService = FendeVanStaticKernel.GetInstance<ICurrentInformationService>();
                if (!CurrentInformationService.HasCurrentInformation())
                {
                    return;
                }
                var portfolioId = CurrentInformationService.GetPortfolioId();

                if (portfolioId != null)
                {
                    // A missing portfolio row is ignored; a found one gets the same timestamp as
                    // the entries above.
                    Portfolio portfolio = Portfolios.FirstOrDefault(p => p.PortfolioId == portfolioId);
                    if (portfolio != null)
                    {
                        portfolio.ModifiedDate = dateNow;
                    }
                }
            }
        }
        #endregion

        #region IFendeVanPortfolioDbContext
        /// <summary>
        /// Reloads the given tracked entities from the store, by the refresh mode given.
        /// </summary>
        public void Refesh<T>(System.Data.Entity.Core.Objects.RefreshMode refreshMode, IEnumerable<T> entities)
        {
            ((IObjectContextAdapter)this).ObjectContext.Refresh(refreshMode, entities);
        }

        /// <summary>
        /// Async counterpart of Refesh; both go through the ObjectContext behind this DbContext,
        /// and the entities passed must be attached to it.
        /// </summary>
        public System.Threading.Tasks.Task RefeshAsync<T>(System.Data.Entity.Core.Objects.RefreshMode refreshMode, IEnumerable<T> entities)
        {
            return ((IObjectContextAdapter)this).ObjectContext.RefreshAsync(refreshMode, entities);
        }

        #endregion
    }
}
