/*
 * Builds one serialized snapshot of a portfolio and the records that hang off it. The handler
 * loads the portfolio and then walks its navigation properties level by level into flat lists.
 * Policies and status histories come from the portfolio; insureds, reports and coverages come from
 * each policy; report options come from reports; and transactions and insured coverages come from
 * coverages. Binary document definitions and their data are collected only on request. The lists,
 * the portfolio and its agent are packed into one container, lazy loading is turned off, and the
 * serialization tool's string goes back in the response.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// When IncludeBinaryDocuments is false, both binary document lists are still passed to the
    /// serializer, only empty.
    /// </summary>
    public class SerializePortfolioQuery : IAsyncRequest<SerializePortfolioQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        /// <summary>
        /// Include binary documents in the serialized case
        /// </summary>
        public bool IncludeBinaryDocuments { get; set; }
    }

    public class SerializePortfolioQueryResponse : QueryResponse
    {
        public string SerializedCase { get; set; }
    }

    [Bind]
    public class SerializePortfolioQueryHandler : IAsyncRequestHandler<SerializePortfolioQuery, SerializePortfolioQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ISerializationTool _serializationTool;

        public SerializePortfolioQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            ISerializationTool serializationTool)
        {
            _serializationTool = serializationTool;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<SerializePortfolioQueryResponse> HandleAsync(SerializePortfolioQuery query)
        {
            // Unlike the save query, this handler takes its context straight from the factory,
            // with no schema choice.
            var dbContext = _dbContextFactory.Get();
            var queryResponse = new SerializePortfolioQueryResponse();

            var dbPortfolio = dbContext.Portfolios.FirstOrDefault(i => i.PortfolioId == query.PortfolioId);

            // When no portfolio is found, nothing is serialized and SerializedCase stays null.
            if (dbPortfolio == null) 
            {
                queryResponse.Messages.Add(new Message("ErrorSerializingPortfolioQuery",
                    MessageSeverity.Error, "dbPortfolioNotFound"));

                return queryResponse;
            }

            var dbAgent = dbPortfolio.Agent;
            // Each collection is copied into a list here, while lazy loading is still on, so the
            // later serialization works from data that is already loaded.
            var dbPolicies = dbPortfolio.Policies.ToList();
            var dbStatusHistories = dbPortfolio.PortfolioStatusHistories.ToList();

            var binaryDocumentsDefinitions = new List<BinaryDocumentDef>();
            var binaryDocumentsData = new List<BinaryDocumentData>();
            if(query.IncludeBinaryDocuments)
            {
                foreach (var policy in dbPolicies)
                {
                    foreach (var binaryDocDefinition in policy.BinaryDocumentDefs.ToList())
                    {
                        // A definition and its data are added in the same step, so index i of the
                        // data list belongs to index i of the definitions list. A policy with no
                        // definitions adds nothing.
                        binaryDocumentsData.Add(binaryDocDefinition.BinaryDocumentData);
                        binaryDocumentsDefinitions.Add(binaryDocDefinition);
                    }

                }
            }

            // None of these flattened lists removes duplicates, so an entity reached through two
            // parents would be listed twice.
            var dbInsureds = new List<Insured>();
            foreach (var policy in dbPolicies)
            {
                var subset = policy.Insureds.ToList();
                dbInsureds.AddRange(subset);
            }

            var dbReports = new List<Report>();
            foreach (var policy in dbPolicies)
            {
                var subset = policy.Reports.ToList();
                dbReports.AddRange(subset);
            }

            // Report options are gathered only after every policy's reports are in dbReports.
            var dbReportOptions = new List<ReportReportOption>();
            foreach (var report in dbReports)
            {
                var subset = report.ReportOptions.ToList();
                dbReportOptions.AddRange(subset);
            }

            var dbCoverages = new List<Coverage>();
            foreach (var policy in dbPolicies)
            {
                var subset = policy.Coverages.ToList();
                dbCoverages.AddRange(subset);
            }

            // This loop depends on dbCoverages being filled first, because transactions and
            // insured coverages come from coverages and not directly from policies.
            var dbTransactions = new List<Transaction>();
            foreach (var coverage in dbCoverages)
            {
                var subset = coverage.Transactions.ToList();
                dbTransactions.AddRange(subset);
            }


            var dbInsuredCoverages = new List<InsuredCoverage>();
            foreach (var coverage in dbCoverages)
            {
                var subset = coverage.InsuredCoverages.ToList();
                dbInsuredCoverages.AddRange(subset);
            }

            // transaction scaffolding
            var portfolioTransactionElements = new Transaction<
                                                    Portfolio,
                                                    Agent,
                                                    List<Policy>,
                                                    List<PortfolioStatusHistory>,
                                                    List<Insured>,
                                                    List<Coverage>,
                                                    List<Transaction>,
                                                    List<InsuredCoverage>,
                                                    List<Report>,
                                                    List<ReportReportOption>,
                                                    List<BinaryDocumentDef>,
                                                    List<BinaryDocumentData>>
            (
                        dbPortfolio,
                        dbAgent,
                        dbPolicies,
                        dbStatusHistories,
                        dbInsureds,
                        dbCoverages,
                        dbTransactions,
                        dbInsuredCoverages,
                        dbReports,
                        dbReportOptions,
                        binaryDocumentsDefinitions,
                        binaryDocumentsData
             );

            //Preventing Lazy-loading
            dbContext.Configuration.LazyLoadingEnabled = false;
            //Disabling tracking on Navigation properties
            dbContext.Configuration.ProxyCreationEnabled = false;

            // Lazy loading is off at this point, so the serializer's walk over entity properties
            // cannot trigger further database queries for navigation properties that were not
            // already loaded.
            queryResponse.SerializedCase = _serializationTool.Serialize(portfolioTransactionElements);

            return queryResponse;
        }
    }
}
