using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Threading.Tasks;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// A FendeVan database context, whatever its schema (Common, Snapshot or CaseTemplate): the
    /// entity sets that every schema holds and the unit-of-work members of the Entity Framework
    /// context behind it. Whoever gets one from the factory disposes it. Every schema's context is
    /// also a portfolio context, as the portfolio helpers hand it out.
    /// </summary>
    public interface IFendeVanDbContext : IDisposable, IFendeVanBaseDbContext, FendeVan.Shared.Engines.Persistence.Interfaces.IBaseDbContext, IFendeVanPortfolioDbContext
    {
        IDbSet<Agent> Agents { get; set; }
        IDbSet<AgentDelegate> AgentDelegates { get; set; }
        IDbSet<AgentRole> AgentRoles { get; set; }
        IDbSet<CaseAuthority> CaseAuthorities { get; set; }
        IDbSet<BusinessCard> BusinessCards { get; set; }
        IDbSet<Role> Roles { get; set; }
        IDbSet<RolePermission> RolePermissions { get; set; }
        IDbSet<Permission> Permissions { get; set; }
        IDbSet<PermissionCategory> PermissionCategories { get; set; }
        IDbSet<UserAdmin> UserAdmins { get; set; }
        IDbSet<ProductPermission> ProductPermissions { get; set; }
        IDbSet<ReportOption> ReportOptions { get; set; }
        IDbSet<GraphOption> GraphOptions { get; set; }
        IDbSet<UnderwritingRequirement> UnderwritingRequirements { get; set; }
        IDbSet<UnderwritingRequirementCondition> UnderwritingRequirementConditions { get; set; }
        IDbSet<UsageMetric> UsageMetrics { get; set; }
        IDbSet<DesktopToken> DesktopTokens { get; set; }
        IDbSet<Template> Templates { get; set; }
        IDbSet<TemplateContent> TemplateContents { get; set; }
        IDbSet<InvestmentOption> InvestmentOptions { get; set; }
        IDbSet<InvestmentOptionTranslation> InvestmentOptionTranslations { get; set; }
        IDbSet<Link> Links { get; set; }
        IDbSet<LinkRole> LinkRoles { get; set; }
        IDbSet<Section> Sections { get; set; }
        IDbSet<SectionLabel> SectionLabels { get; set; }
        IDbSet<SectionRole> SectionRoles { get; set; }
        IDbSet<Product> Products { get; set; }
        IDbSet<ProductModule> ProductModules { get; set; }
        IDbSet<LinkProduct> LinkProducts { get; set; }
        IDbSet<StatisticsFilter> StatisticsFilters { get; set; }
        IDbSet<Update> Updates { get; set; }
        IDbSet<UpdateContent> UpdateContents { get; set; }
        IDbSet<UpdateTracking> UpdateTrackings { get; set; }
        IDbSet<BinaryDocumentData> BinaryDocumentDatas { get; set; }
        IDbSet<BinaryDocumentDef> BinaryDocumentDefs { get; set; }
        IDbSet<Coverage> Coverages { get; set; }
        IDbSet<DividendOption> DividendOptions { get; set; }
        IDbSet<Annuity> Annuities { get; set; }
        IDbSet<Portfolio> Portfolios { get; set; }
        IDbSet<PortfolioMetadata> PortfolioMetadata { get; set; }
        IDbSet<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }
        IDbSet<PortfolioEApp> PortfolioEApps { get; set; }
        IDbSet<Transaction> Transactions { get; set; }
        IDbSet<CaseTransaction> CaseTransactions { get; set; }
        IDbSet<Insured> Insureds { get; set; }
        IDbSet<InsuredCoverage> InsuredCoverages { get; set; }
        IDbSet<InsuredRelation> InsuredRelations { get; set; }
        IDbSet<InsuredAnnuity> InsuredAnnuities { get; set; }
        IDbSet<Rate> Rates { get; set; }
        IDbSet<Rider> Riders { get; set; }
        IDbSet<FundClass> FundClasses { get; set; }
        IDbSet<FundClassAssetAllocation> FundClassAssetAllocations { get; set; }
        IDbSet<Policy> Policies { get; set; }
        IDbSet<PolicyMetadata> PolicyMetadata { get; set; }
        IDbSet<XmlDocumentData> XmlDocumentDatas { get; set; }
        IDbSet<XmlDocumentDef> XmlDocumentDefs { get; set; }
        IDbSet<Report> Reports { get; set; }
        IDbSet<ReportFile> ReportFiles { get; set; }
        IDbSet<ReportMetadata> ReportMetadata { get; set; }
        IDbSet<ReportReportOption> ReportReportOptions { get; set; }
        IDbSet<GraphGraphOption> GraphGraphOptions { get; set; }
        IDbSet<Graph> Graphs { get; set; }
        IDbSet<Participant> Participants { get; set; }
        IDbSet<Contact> Contacts { get; set; }
        IDbSet<Owner> Owners { get; set; }
        IDbSet<PortfolioHolder> PortfolioHolders { get; set; }
        IDbSet<GenericMetadata> Metadata { get; set; }
        IDbSet<InsuredRoleCodeType> InsuredRoleCodeTypes { get; set; }

        Database Database { get; }

        DbContextConfiguration Configuration { get; }

        DbChangeTracker ChangeTracker { get; }

        DbSet<TEntity> Set<TEntity>() where TEntity : class;

        DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class;

        /// <summary>
        /// Runs raw SQL (a stored procedure call, a query) and reads all its rows as TElement.
        /// </summary>
        List<TElement> SqlQuery<TElement>(string sql, params object[] parameters);

        /// <summary>
        /// Runs a stored procedure call (or any SQL) and reads all its rows as TElement.
        /// </summary>
        List<TElement> ExecuteStoredProcedure<TElement>(string sql, params object[] parameters);

        /// <summary>
        /// Runs a SQL command that reads no rows; returns the number of rows it changed.
        /// </summary>
        int ExecuteNonQuery(string sql, params object[] parameters);

        /// <summary>
        /// Reloads the entities from the database, as the refresh mode says.
        /// </summary>
        void Refesh<T>(RefreshMode refreshMode, IEnumerable<T> entities);

        /// <summary>
        /// Asynchronous form of Refesh.
        /// </summary>
        Task RefeshAsync<T>(RefreshMode refreshMode, IEnumerable<T> entities);

        int SaveChanges();

        /// <summary>
        /// Saves; with preserveDates the CreatedDate/ModifiedDate the entities carry are kept.
        /// </summary>
        int SaveChanges(bool preserveDates);

        Task<int> SaveChangesAsync();

        Task<int> SaveChangesAsync(bool preserveDates);
    }
}
