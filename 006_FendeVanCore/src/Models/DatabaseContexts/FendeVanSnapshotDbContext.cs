/*
 * Builds the Entity Framework 6 context for the snapshot schema, exposing the same sixty-eight
 * entity sets as the case-template context. Model building funnels through a virtual
 * RegisterEntitiesConfig that takes the schema as a parameter. A derived context can therefore
 * reuse the reflection-driven registration with another schema or replace it entirely. Database
 * initialization is disabled once, in a static constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using FendeVan.Core.Models.Mappings;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Models.DatabaseContexts.Helpers;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// Implements ISnapshotDbContext on top of BaseDbContext; its only configuration inputs are the
    /// set properties and the schema constant.
    /// </summary>
    public class FendeVanSnapshotDbContext : BaseDbContext, ISnapshotDbContext
    {
        /// <summary>
        /// The schema name handed to RegisterEntitiesConfig by OnModelCreating; overrides of that
        /// method receive it as a parameter instead of reading this private constant.
        /// </summary>
        private const string DbContextSchema = "Snapshot";

        #region Shared namespaced entities definition
        /// <summary>
        /// These properties are read by reflection during model building, so the list decides which
        /// entity types get mapped in the snapshot schema.
        /// </summary>
        public IDbSet<Agent> Agents { get; set; }
        public IDbSet<AgentDelegate> AgentDelegates { get; set; }
        public IDbSet<AgentRole> AgentRoles { get; set; }
        public IDbSet<BusinessCard> BusinessCards { get; set; }
        public IDbSet<Role> Roles { get; set; }
        public IDbSet<RolePermission> RolePermissions { get; set; }
        public IDbSet<Permission> Permissions { get; set; }
        public IDbSet<PermissionCategory> PermissionCategories { get; set; }
        public IDbSet<UserAdmin> UserAdmins { get; set; }
        public IDbSet<ProductPermission> ProductPermissions { get; set; }
        public IDbSet<ReportOption> ReportOptions { get; set; }
        public IDbSet<GraphOption> GraphOptions { get; set; }
        public IDbSet<UnderwritingRequirement> UnderwritingRequirements { get; set; }
        public IDbSet<UnderwritingRequirementCondition> UnderwritingRequirementConditions { get; set; }
        public IDbSet<CaseAuthority> CaseAuthorities { get; set; }
        public IDbSet<UsageMetric> UsageMetrics { get; set; }
        public IDbSet<DesktopToken> DesktopTokens { get; set; }
        public IDbSet<Template> Templates { get; set; }
        public IDbSet<TemplateContent> TemplateContents { get; set; }
        public IDbSet<InvestmentOption> InvestmentOptions { get; set; }
        public IDbSet<InvestmentOptionTranslation> InvestmentOptionTranslations { get; set; }
        public IDbSet<Link> Links { get; set; }
        public IDbSet<LinkRole> LinkRoles { get; set; }
        public IDbSet<Section> Sections { get; set; }
        public IDbSet<SectionLabel> SectionLabels { get; set; }
        public IDbSet<SectionRole> SectionRoles { get; set; }
        public IDbSet<Product> Products { get; set; }
        public IDbSet<ProductModule> ProductModules { get; set; }
        public IDbSet<LinkProduct> LinkProducts { get; set; }
        public IDbSet<StatisticsFilter> StatisticsFilters { get; set; }
        public IDbSet<Update> Updates { get; set; }
        public IDbSet<UpdateContent> UpdateContents { get; set; }
        public IDbSet<UpdateTracking> UpdateTrackings { get; set; }
        public IDbSet<BinaryDocumentData> BinaryDocumentDatas { get; set; }
        public IDbSet<BinaryDocumentDef> BinaryDocumentDefs { get; set; }
        public IDbSet<Coverage> Coverages { get; set; }
        public IDbSet<DividendOption> DividendOptions { get; set; }
        public IDbSet<Annuity> Annuities { get; set; }
        public IDbSet<Portfolio> Portfolios { get; set; }
        public IDbSet<PortfolioMetadata> PortfolioMetadata { get; set; }
        public IDbSet<PortfolioEApp> PortfolioEApps { get; set; }
        public IDbSet<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }
        public IDbSet<Transaction> Transactions { get; set; }
        public IDbSet<CaseTransaction> CaseTransactions { get; set; }
        public IDbSet<Insured> Insureds { get; set; }
        public IDbSet<InsuredCoverage> InsuredCoverages { get; set; }
        public IDbSet<InsuredRelation> InsuredRelations { get; set; }
        public IDbSet<InsuredAnnuity> InsuredAnnuities { get; set; }
        public IDbSet<Rate> Rates { get; set; }
        public IDbSet<Rider> Riders { get; set; }
        public IDbSet<FundClass> FundClasses { get; set; }
        public IDbSet<FundClassAssetAllocation> FundClassAssetAllocations { get; set; }
        public IDbSet<Policy> Policies { get; set; }
        public IDbSet<PolicyMetadata> PolicyMetadata { get; set; }
        public IDbSet<XmlDocumentData> XmlDocumentDatas { get; set; }
        public IDbSet<XmlDocumentDef> XmlDocumentDefs { get; set; }
        public IDbSet<Report> Reports { get; set; }
        public IDbSet<ReportMetadata> ReportMetadata { get; set; }
        public IDbSet<ReportFile> ReportFiles { get; set; }
        public IDbSet<ReportReportOption> ReportReportOptions { get; set; }
        public IDbSet<GraphGraphOption> GraphGraphOptions { get; set; }
        public IDbSet<Graph> Graphs { get; set; }
        public IDbSet<Participant> Participants { get; set; }
        public IDbSet<Contact> Contacts { get; set; }
        public IDbSet<Owner> Owners { get; set; }
        public IDbSet<PortfolioHolder> PortfolioHolders { get; set; }
        public IDbSet<GenericMetadata> Metadata { get; set; }
        public IDbSet<InsuredRoleCodeType> InsuredRoleCodeTypes { get; set; }
        #endregion

        /// <summary>
        /// A static constructor runs once per AppDomain before the type is first used, so the null
        /// initializer is registered a single time. Initializers are keyed by exact context type,
        /// so a subclass needs its own call to get the same behaviour.
        /// </summary>
        static FendeVanSnapshotDbContext()
        {
            // Defualt database initialization
            Database.SetInitializer<FendeVanSnapshotDbContext>(null);
        }

        /// <summary>
        /// Runs once per context type when EF first builds the model; the result is cached, so
        /// changes to the steps below take effect only on a fresh AppDomain.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The base configuration is applied first, so the steps below add to it rather than
            // being overwritten by it.
            base.OnModelCreating(modelBuilder);
            // Stops EF from adding cascade delete to required one-to-many relationships by
            // convention, leaving cascading to explicit mappings.
            modelBuilder.Conventions.Remove<OneToManyCascadeDeleteConvention>();

            // The convention removal above stays outside the virtual method, so it still applies
            // even when a subclass overrides the registration.
            RegisterEntitiesConfig(modelBuilder, DbContextSchema);
        }
        /// <summary>
        /// An override that does not call this base version must register its own mappings, or the
        /// model will lack the configuration types resolved here.
        /// </summary>
        protected virtual void RegisterEntitiesConfig(DbModelBuilder modelBuilder, string schema)
        {
            // GetType() returns the runtime type, so in a subclass the sets it adds are included
            // alongside the ones declared here.
            IList<Type> modelMapTypes = DbContextHelper.ExtractTypeFromIDbSetProperties(GetType());
            // Resolves the mapping types from AnnuityMap as the reference type and the set-derived
            // list; these are the types registered in the last step.
            IList<Type> modelConfigurationTypes = DbContextHelper.ExtractMapTypesFromBaseTypes(typeof(AnnuityMap), modelMapTypes);
            // Must come before the configurations are added, and uses the same list, so the
            // builder excludes the other subtypes before mappings are applied.
            DbContextHelper.IgnoreOtherPartsSubtypes(modelBuilder, modelMapTypes);
            // Uses the schema parameter rather than DbContextSchema, which is what lets a subclass
            // redirect the same mappings to another schema.
            DbContextHelper.CreateAndConfiguration(modelBuilder, modelConfigurationTypes, schema, false);
        }
    }
}
