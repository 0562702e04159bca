/*
 * Defines an Entity Framework 6 context for the case-template schema, where the public IDbSet
 * properties serve both as the query surface and as the input to model building. When EF first
 * builds the model, OnModelCreating reads those properties from the runtime type and derives the
 * mapping configuration types from them. It then has the builder ignore other subtypes and
 * registers the configurations under the schema constant. Database initialization is switched off
 * in the constructor, so no initializer creates or checks the database when the context is first
 * used.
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
    /// Implements ICaseTemplateDbContext on top of BaseDbContext and holds the same entity sets as
    /// FendeVanSnapshotDbContext. It differs in the schema name and in where the null initializer
    /// is set.
    /// </summary>
    public class FendeVanCaseTemplateDbContext : BaseDbContext, ICaseTemplateDbContext
    {
        /// <summary>
        /// Passed as the schema argument of CreateAndConfiguration, so this is where the
        /// case-template model and the snapshot model part ways.
        /// </summary>
        private const string DbContextSchema = "CaseTemplate";

        #region Shared namespaced entities definition
        /// <summary>
        /// Each set here is also read by reflection in OnModelCreating, so adding or removing a
        /// property changes which entity types are configured, not only what callers can query.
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
        public IDbSet<PortfolioEApp> PortfolioEApps { get; set; }
        public IDbSet<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }
        public IDbSet<Transaction> Transactions { get; set; }
        public IDbSet<CaseTransaction> CaseTransactions { get; set; }
        public IDbSet<Portfolio> Portfolios { get; set; }
        public IDbSet<PortfolioMetadata> PortfolioMetadata { get; set; }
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
        /// A null initializer stops EF from running any create or compatibility-check strategy for
        /// this context type. Here it is set again on every construction, not once per type as a
        /// static constructor would do.
        /// </summary>
        public FendeVanCaseTemplateDbContext()
        {
            // Defualt database initialization
            Database.SetInitializer<FendeVanCaseTemplateDbContext>(null);
        }

        /// <summary>
        /// EF6 calls this once per context type per AppDomain when the model is first needed and
        /// caches the model, so the reflection below does not repeat for each new instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The base configuration runs first, so the convention removal and mappings below are
            // layered on top of it.
            base.OnModelCreating(modelBuilder);

            // Without this, EF would configure cascade delete by convention on every required
            // one-to-many relationship. With it removed, relationships cascade only where a
            // mapping asks for it.
            modelBuilder.Conventions.Remove<OneToManyCascadeDeleteConvention>();

            // GetType() yields the runtime type rather than this class, so a derived context's
            // extra IDbSet properties are included in the list.
            IList<Type> modelMapTypes = DbContextHelper.ExtractTypeFromIDbSetProperties(GetType());
            // The mapping types are resolved from AnnuityMap as the reference type together with
            // the set-derived list, and this result is what gets registered below.
            IList<Type> modelConfigurationTypes = DbContextHelper.ExtractMapTypesFromBaseTypes(typeof(AnnuityMap), modelMapTypes);
            // Uses the same list as the mapping lookup and runs before the configurations are
            // added, so the builder already knows which subtypes to leave out when the mappings
            // are applied.
            DbContextHelper.IgnoreOtherPartsSubtypes(modelBuilder, modelMapTypes);
            // Registers the resolved configurations with DbContextSchema as the schema, completing
            // the model that EF then caches.
            DbContextHelper.CreateAndConfiguration(modelBuilder, modelConfigurationTypes, DbContextSchema, false);
        }
    }
}
