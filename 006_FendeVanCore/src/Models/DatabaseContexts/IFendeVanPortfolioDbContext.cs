using FendeVan.Core.Models;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// Contract for the portfolio database, grouping common, case, product, document, reporting,
    /// graphing and template tables. It is IDisposable, so whoever obtains an instance owns it and
    /// must dispose it once the unit of work is done.
    /// </summary>
    public interface IFendeVanPortfolioDbContext 
        : IDisposable
    {
        #region Common Db Tables
        /// <summary>
        /// Insurance agent (carrier side)
        /// </summary>
        IDbSet<Agent> Agents { get; set; }

        /// <summary>
        /// Binary Document Data
        /// </summary>
        IDbSet<BinaryDocumentData> BinaryDocumentDatas { get; set; }

        /// <summary>
        /// Binary Document Definition
        /// </summary>
        IDbSet<BinaryDocumentDef> BinaryDocumentDefs { get; set; }
        #endregion

        #region Portfolio Db Tables
        /// <summary>
        /// Annuities sold within a case
        /// </summary>
        IDbSet<Annuity> Annuities { get; set; }

        /// <summary>
        /// Coverages sold within a case
        /// </summary>
        IDbSet<Coverage> Coverages { get; set; }

        /// <summary>
        /// Cases (portfolios)
        /// </summary>
        IDbSet<Portfolio> Portfolios { get; set; }

        /// <summary>
        /// Portfolio element-specific data
        /// </summary>
        IDbSet<PortfolioEApp> PortfolioEApps { get; set; }

        /// <summary>
        /// Portfolio status history
        /// </summary>
        IDbSet<PortfolioStatusHistory> PortfolioStatusHistories { get; set; }

        /// <summary>
        /// Annuity transactions
        /// </summary>
        IDbSet<CaseTransaction> CaseTransactions { get; set; }

        /// <summary>
        /// Persons covered in an annuity or coverage case
        /// </summary>
        IDbSet<Participant> Participants { get; set; }

        /// <summary>
        /// Properties of a person that are covered in an annuity or
        /// coverage case
        /// </summary>
        IDbSet<Insured> Insureds { get; set; }

        /// <summary>
        /// Relationship bewteen coverages sold within a case and their
        /// related insureds (the insured is covered under the coverage)
        /// </summary>
        IDbSet<InsuredCoverage> InsuredCoverages { get; set; }

        /// <summary>
        /// Relationship between annuities sold within a case and their
        /// related insureds
        /// </summary>
        IDbSet<InsuredAnnuity> InsuredAnnuities { get; set; }
        #endregion

        #region Policy Product Tables

        /// <summary>
        /// Fund Classes
        /// </summary>
        IDbSet<FundClass> FundClasses { get; set; }

        /// <summary>
        /// Asset Allocations for Funds
        /// </summary>
        IDbSet<FundClassAssetAllocation> FundClassAssetAllocations { get; set; }

        /// <summary>
        /// Policy contract document data
        /// </summary>
        IDbSet<Policy> Policies { get; set; }
        #endregion

        #region Xml Document Tables
        /// <summary>
        /// Stored Illustrations
        /// </summary>
        IDbSet<XmlDocumentData> XmlDocumentDatas { get; set; }

        /// <summary>
        /// Stored Illustration Definitions
        /// </summary>
        IDbSet<XmlDocumentDef> XmlDocumentDefs { get; set; }
        #endregion

        #region Reporting Tables
        /// <summary>
        /// Report reference
        /// </summary>
        IDbSet<ReportReportOption> ReportReportOptions { get; set; }

        /// <summary>
        /// Reporting options
        /// </summary>
        IDbSet<ReportOption> ReportOptions { get; set; }

        /// <summary>
        /// Report report formats
        /// </summary>
        IDbSet<ReportFile> ReportFiles { get; set; }

        /// <summary>
        /// Reporting to the box.
        /// </summary>
        IDbSet<Report> Reports { get; set; }
        #endregion

        #region Graphing Tables
        /// <summary>
        /// Graph reference values
        /// </summary>
        IDbSet<GraphGraphOption> GraphGraphOptions { get; set; }

        /// <summary>
        /// Instance of a set of graphs
        /// </summary>
        IDbSet<Graph> Graphs { get; set; }

        /// <summary>
        /// All graphs available to render
        /// </summary>
        IDbSet<GraphOption> GraphOptions { get; set; }
        #endregion

        #region Template Tables
        /// <summary>
        /// Template access information
        /// </summary>
        IDbSet<CaseAuthority> CaseAuthorities { get; set; }

        /// <summary>
        /// Template usage information
        /// </summary>
        IDbSet<UsageMetric> UsageMetrics { get; set; }

        /// <summary>
        /// Template header information
        /// </summary>
        IDbSet<Template> Templates { get; set; }

        /// <summary>
        /// Template content/settings (json blobs)
        /// </summary>
        IDbSet<TemplateContent> TemplateContents { get; set; }
        #endregion

        /// <summary>
        /// Saves any changes made to entities mapped via Code-First in this context,
        /// including all entities reachable via associations.
        /// </summary>
        /// <returns>The number of state entries written to the underlying database.</returns>
        int SaveChanges();

        /// <summary>
        /// Saves any changes made to entities mapped via Code-First in this context,
        /// including all entities reachable via associations, asynchronously.
        /// </summary>
        /// <returns>A task that represents the asynchronous save operation.</returns>
        Task<int> SaveChangesAsync();

        /// <summary>
        /// Allow to keep or modify created/modified/deleted dates (enable save of date into database)
        /// </summary>
        /// <param name="preserveDates">false allow data modification</param>
        Task<int> SaveChangesAsync(bool preserveDates);

        /// <summary>
        /// Allow to bulk insert entities for better performance using a sql bulk copy
        /// </summary>
        /// 
        /// 
        /// <typeparam name="T">Table mapping type</typeparam>
        /// <param name="entities">Table mapping to class type</param>
        /// <param name="sqlBulkCopyOptions">Sql Bulk Copy option</param>
        void EntitiesBulkInsert<T>(IEnumerable<T> entities, SqlBulkCopyOptions sqlBulkCopyOptions = SqlBulkCopyOptions.Default);

        /// <summary>
        /// Refresh properties of an entities 
        /// </summary>
        /// 
        /// 
        /// <typeparam name="T">Type of objects to fresh</typeparam>
        /// <param name="refreshMode">Refresh mode (how to handle data)</param>
        /// <param name="entities">List of objects to refresh</param>
        void Refesh<T>(RefreshMode refreshMode, IEnumerable<T> entities);


        /// <summary>
        /// Refresh properties of an entities 
        /// </summary>
        /// <typeparam name="T">Type of objects to fresh</typeparam>
        /// <param name="refreshMode">Refresh mode (how to handle data)</param>
        /// <param name="entities">List of objects to refresh</param>
        Task RefeshAsync<T>(RefreshMode refreshMode, IEnumerable<T> entities);


        /// <summary>
        /// Returns a DbEntityEntry for the given entity. The entry provides
        /// access to information about the entity and the ability to perform
        /// actions on the entity.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="entity">The entity to get the entry for.</param>
        /// <returns>The entry for the entity.</returns>
        DbEntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class;

        /// <summary>
        /// Sets flags that determine how the context behaves.
        /// </summary>
        /// <returns>An object to configure the context.</returns>
        DbContextConfiguration Configuration { get; }

        /// <summary>
        /// Returns a DbSet instance for access to entities of the given type in the context,
        /// the ObjectStateManager, and the underlying store.
        /// </summary>
        /// <typeparam name="T">The type entity for which a set should be returned.</typeparam>
        /// <returns>A set for the given entity type.</returns>
        IDbSet<T> DbSet<T>() where T : class;
    }
}
