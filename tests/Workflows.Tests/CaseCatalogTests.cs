/*
 * Tests handlers that read and write cases against a real catalog. The catalog is dropped and
 * rebuilt by migrations once per test run, through the Lazy field Made. Every test first calls
 * NewCase, which forces that build and saves a fresh agent, portfolio and two policies. Tests
 * usually write in one context and run the handler in a second one, so the handler reads from the
 * database and not from tracked entities. Factory hands that one context to the handler. Moq
 * stands in for the mediator, settings, data providers and persistence the handlers also take.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.CaseAuthority.Commands;
using FendeVan.Core.Workflows.CaseTemplates.Commands;
using FendeVan.Core.Workflows.CaseTemplates.Queries;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Reports.Queries.TalbeRio;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Engines.Persistence.Interfaces;
using ShortBus;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Commands.TalbeRio;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Moq;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using Xunit;

namespace Workflows.Tests
{
    /// <summary>
    /// Handlers that read a case from the database, on a catalog of the SQL Server stand-in that
    /// the Common and IPA migrations make once a run.
    /// </summary>
    public class CaseCatalogTests
    {
        /// <summary>
        /// This catalog is deleted and remade by Made on first use, so within a run it holds only
        /// what these tests save.
        /// </summary>
        private const string ConnectionString = "Data Source=127.0.0.1,14330;Initial Catalog=FendeVanWorkflowsTests;User ID=sa;Password=sa";

        /// <summary>
        /// The default Lazy mode runs the body once, even if tests touch it from several threads.
        /// If the body throws, that exception is cached and rethrown to every later caller. The
        /// bool is never read; only the side effects matter.
        /// </summary>
        private static readonly Lazy<bool> Made = new Lazy<bool>(() =>
        {
            // The saves stamp their dates through the kernel's date helper, as a host binds it.
            var kernel = new StandardKernel();
            // The generator is bound under its name before the assembly's modules are loaded into
            // this kernel.
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            // Stored statically, so handler code that reaches for the kernel's date helper finds
            // this kernel instead of none.
            FendeVanStaticKernel.Kernel = kernel;
            // Drops the catalog if it exists, so the migrations below always start from an empty
            // database.
            Database.Delete(ConnectionString);
            // The Common migrations, then the IPA ones that complete its tables (the agents' code).
            foreach (var configuration in new DbMigrationsConfiguration[] { new FendeVan.Core.Migrations.Common.Configuration(), new FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext.Configuration() })
            {
                // Points each migrator at this catalog instead of the connection its configuration
                // would otherwise use.
                configuration.TargetDatabase = new DbConnectionInfo(ConnectionString, "System.Data.SqlClient");
                // Applies every pending migration of that configuration. The array order runs
                // Common before IPA, whose migrations complete Common's tables.
                new DbMigrator(configuration).Update();
            }
            // Returns a fixed value; reaching this line is what marks the catalog as made.
            return true;
        });

        /// <summary>
        /// Answers the same context for every type and schema asked, so the handler under test
        /// works on the test's own context. Get&lt;T&gt; throws InvalidCastException when T is not
        /// implemented by that context.
        /// </summary>
        private class Factory : IFendeVanDbContextFactory
        {
            public IFendeVanDbContext Context;
            public T Get<T>() => (T)Context;
            public object Get(Type type) => Context;
            public IFendeVanDbContext Get(SchemaName schema = SchemaName.Common) => Context;
        }

        /// <summary>
        /// Answers null for every key, as a host with no such settings would.
        /// </summary>
        private class NoSetting : IConfigurationTool
        {
            public object GetConfigurationValue(string key) => null;
        }

        /// <summary>
        /// A new case of an agent, with two policies (so the second one's id is not the case's).
        /// </summary>
        private static Portfolio NewCase(FendeVanDbContext context)
        {
            // Forces the catalog build before the first insert; the value itself is discarded.
            _ = Made.Value;
            // A new Guid as the code keeps agents from different tests in the shared catalog
            // apart.
            var agent = new Agent { Code = Guid.NewGuid().ToString(), FirstName = "Anne", LastName = "Roy" };
            var portfolio = new Portfolio { Agent = agent, Name = "Case" };
            portfolio.Policies.Add(new Policy { PolicyProductCode = "1037400001" });
            portfolio.Policies.Add(new Policy { PolicyProductCode = "1037400001" });
            context.Portfolios.Add(portfolio);
            // Adding the portfolio inserts its agent and both policies with it. After this save
            // the entities carry the keys the database gave them.
            context.SaveChanges();
            return portfolio;
        }

        private static FendeVanDbContext NewContext()
        {
            var context = new FendeVanDbContext();
            // Set before the context first opens its connection, so it uses this catalog rather
            // than its configured default.
            context.Database.Connection.ConnectionString = ConnectionString;
            return context;
        }

        /// <summary>
        /// A case's template is the one saved on a policy of the case.
        /// </summary>
        [Fact]
        public async Task Template_query_finds_the_template_saved_on_a_policy_of_the_case()
        {
            int portfolioId;
            using (var context = NewContext())
            {
                var portfolio = NewCase(context);
                // Saved on the last policy, so a handler that confused the portfolio id with a
                // policy id would find nothing.
                var template = new Template { PolicyId = portfolio.Policies.Last().PolicyId, AgentId = portfolio.AgentId };
                template.TemplateContents.Add(new TemplateContent { TemplateName = "Family", ShortDescription = "Family", Language = "fr" });
                context.Templates.Add(template);
                context.SaveChanges();
                portfolioId = portfolio.PortfolioId;
            }

            // A fresh context, so the template is read back from the database, not from the first
            // context's tracked entities.
            using (var context = NewContext())
            {
                var response = await new TemplateQueryHandler(new Factory { Context = context }).HandleAsync(new TemplateQuery { PortfolioId = portfolioId });

                Assert.Equal("Family", response.TemplateName);
            }
        }

        /// <summary>
        /// The first claim of a case (no claim saved yet) is saved and answered with its agent; once
        /// it has expired, another agent's claim replaces it.
        /// </summary>
        [Fact]
        public async Task Refresh_case_authority_answers_a_first_claim_and_saves_a_takeover()
        {
            Portfolio portfolio;
            using (var context = NewContext())
            {
                portfolio = NewCase(context);
            }

            using (var context = NewContext())
            {
                // The first claim runs with no configuration tool at all. The host and client
                // addresses given here should come back in the answer.
                var response = await new RefreshCaseAuthorityCommandHandler(new Factory { Context = context }, null).HandleAsync(
                    new RefreshCaseAuthorityCommand { PortfolioId = portfolio.PortfolioId, AgentId = portfolio.AgentId, AgentName = portfolio.Agent.Code, HostAddress = "host", ClientAddress = "10.0.0.1" });

                Assert.Empty(response.Messages);
                Assert.Equal(portfolio.Agent.Code, response.CaseAuthorityInformation.AgentUserName);
                Assert.Equal("host", response.CaseAuthorityInformation.HostAddress);
                // Confirms the claim was saved as a row for this portfolio and agent, not only
                // answered.
                Assert.True(await context.CaseAuthorities.AnyAsync(c => c.PortfolioId == portfolio.PortfolioId && c.AgentId == portfolio.AgentId));
            }

            // No timeout is set, so the claim has expired: another agent takes the case over.
            var other = new Agent { Code = Guid.NewGuid().ToString(), FirstName = "Marc", LastName = "Roy" };
            using (var context = NewContext())
            {
                // Saved first so the other agent has a database id to claim with.
                context.Agents.Add(other);
                context.SaveChanges();
            }

            using (var context = NewContext())
            {
                var response = await new RefreshCaseAuthorityCommandHandler(new Factory { Context = context }, new NoSetting()).HandleAsync(
                    new RefreshCaseAuthorityCommand { PortfolioId = portfolio.PortfolioId, AgentId = other.AgentId, AgentName = other.Code });

                // A takeover of an expired claim is not reported as a claim by another user.
                Assert.False(response.ClaimedByAnotherUser);
                // SingleAsync also checks that the takeover replaced the row rather than adding a
                // second one.
                Assert.Equal(other.AgentId, (await context.CaseAuthorities.SingleAsync(c => c.PortfolioId == portfolio.PortfolioId)).AgentId);
            }
        }

        /// <summary>
        /// A synchronous claim denied because another agent holds the case (not timed out) answers
        /// with the holder, not with the agent who asked.
        /// </summary>
        [Fact]
        public void Refresh_case_authority_denied_answers_with_the_holder()
        {
            Portfolio portfolio;
            var other = new Agent { Code = Guid.NewGuid().ToString(), FirstName = "Marc", LastName = "Roy" };
            using (var context = NewContext())
            {
                portfolio = NewCase(context);
                context.Agents.Add(other);
                context.SaveChanges();
            }

            // Moq's LINQ setup answers the string "30" for this key and null for any other key.
            var setting = Mock.Of<IConfigurationTool>(c => c.GetConfigurationValue("CaseAuthorityTimeoutMinutes") == (object)"30");
            RefreshCaseAuthorityCommandResponse response = null;
            // The holder claims first; then the other agent claims within the 30 minutes and is
            // denied. Only the last answer is kept.
            foreach (var agent in new[] { portfolio.Agent, other })
            {
                using (var context = NewContext())
                {
                    // Uses the synchronous Handle, which must give the same holder information as
                    // the async path.
                    response = new RefreshCaseAuthorityCommandHandler(new Factory { Context = context }, setting).Handle(
                        new RefreshCaseAuthorityCommand { PortfolioId = portfolio.PortfolioId, AgentId = agent.AgentId, AgentName = agent.Code });
                }
            }

            Assert.True(response.ClaimedByAnotherUser);
            // The answer names the holder (Anne's code), not the other agent who asked.
            Assert.Equal(portfolio.Agent.Code, response.CaseAuthorityInformation.AgentUserName);
            Assert.Equal("Anne", response.CaseAuthorityInformation.AgentFirstName);
        }

        /// <summary>
        /// The TalbeRio report of a policy is that policy's report, not the one of the case's first
        /// policy.
        /// </summary>
        [Fact]
        public async Task Talbe_rio_report_query_answers_the_report_of_the_requested_policy()
        {
            Policy requested;
            using (var context = NewContext())
            {
                var portfolio = NewCase(context);
                portfolio.BusinessCard = new BusinessCard { Agent = portfolio.Agent, FirstName = "Anne", LastName = "Roy" };
                foreach (var policy in portfolio.Policies)
                {
                    // One report per policy, so each policy has its own ReportId and the assert
                    // can tell which one came back.
                    policy.Reports.Add(new Report());
                }
                context.SaveChanges();
                requested = portfolio.Policies.Last();
            }

            var mediator = new Mock<ShortBus.IMediator>();
            // Every PolicyQuery the handler sends is answered with the requested policy's ids,
            // whatever the request holds.
            mediator.Setup(m => m.RequestAsync(It.IsAny<ShortBus.IAsyncRequest<PolicyQueryResponse>>())).ReturnsAsync(
                new ShortBus.Response<PolicyQueryResponse> { Data = new PolicyQueryResponse { PortfolioId = requested.PortfolioId, PolicyId = requested.PolicyId } });
            using (var context = NewContext())
            {
                var response = await new ReportQueryHandler(new Factory { Context = context }, mediator.Object, null).HandleAsync(new ReportQuery { PolicyId = requested.PolicyId });

                // The ReportId was filled in on this entity by the first context's save.
                Assert.Equal(requested.Reports.Single().ReportId, response.Report.ReportId);
            }
        }

        /// <summary>
        /// A calc flag without a transaction identifier refers to the elect-income transaction of
        /// the policy validated, not to the first one of another policy.
        /// </summary>
        [Fact]
        public async Task Flag_without_a_transaction_refers_to_the_elect_income_of_its_own_policy()
        {
            using (var context = NewContext())
            {
                var portfolio = NewCase(context);
                // Each call gives the policy a new annuity holding one elect-income transaction
                // with its own calc identifier.
                CaseTransaction ElectIncome(Policy policy)
                {
                    var electIncome = new CaseTransaction { TransactionType = CaseTransactionType.ElectIncome, CalcUniqueIdentifier = Guid.NewGuid() };
                    policy.Annuities.Add(new Annuity { CaseTransactions = new List<CaseTransaction> { electIncome } });
                    return electIncome;
                }
                // The first policy also gets one, so picking the catalog's first elect income
                // would return the wrong id.
                ElectIncome(portfolio.Policies.First());
                var own = ElectIncome(portfolio.Policies.Last());
                context.SaveChanges();
                // Read through the saved transaction's annuity, which links it to the last policy.
                var policyId = own.Annuity.PolicyId;
                var dataProvider = new Mock<IDataProvider>();
                // Only this policy id gets the flag W31; for any other id Moq returns its default.
                dataProvider.Setup(d => d.GetCalcFlags(policyId)).ReturnsAsync(new Dictionary<string, List<string>> { { "", new List<string> { "W31" } } });
                var dataProviders = new Mock<IDataProviderFactory>();
                // Any product gets this provider.
                dataProviders.Setup(d => d.GetDataProvider(It.IsAny<PolicyProduct>())).Returns(dataProvider.Object);

                var response = await new ValidateCaseFromCalcCommandHandler(new Factory { Context = context }, new Mock<ICurrentInformationService>().Object, dataProviders.Object)
                    .HandleAsync(new ValidatePolicyFromCalcCommand { PolicyId = policyId });

                // Assert.Single checks there is exactly one message and returns it, and its entity
                // must be the own policy's transaction.
                Assert.Equal(own.CaseTransactionId, Assert.Single(response.ValidationMessages).EntityId);
            }
        }

        /// <summary>
        /// Saving a case as a template answers the saved template's id and its portfolio's id.
        /// </summary>
        [Fact]
        public async Task Saving_a_case_template_answers_its_template_and_portfolio_ids()
        {
            using (var context = NewContext())
            {
                var portfolio = NewCase(context);
                var validation = new Mock<IValidationHelper>();
                // No validation messages, so the handler goes on to save.
                validation.Setup(v => v.ValidateEntityAsync(It.IsAny<object>(), It.IsAny<EntityType>(), It.IsAny<string[]>())).ReturnsAsync(new List<ValidationMessage>());
                var contexts = new Mock<IPersistenceEngineDbContextFactory>();
                // The persistence factory hands out the test's context for any schema.
                contexts.Setup(c => c.Get<IFendeVanDbContext>(It.IsAny<SchemaName>())).Returns(context);
                var persistence = new Mock<IPersistenceEngine>();
                persistence.Setup(p => p.InsertEntity(It.IsAny<IBaseDbContext>(), It.IsAny<IBaseDbContext>(), It.IsAny<Policy>(), It.IsAny<bool>(), It.IsAny<SchemaName?>()))
                    .Returns((IBaseDbContext source, IBaseDbContext destination, Policy policy, bool preserve, SchemaName? schema) => Task.FromResult(new List<object> { policy }));
                // DefaultValue.Mock makes every request not set up below return a mock instead of
                // null.
                var mediator = new Mock<IMediator> { DefaultValue = DefaultValue.Mock };
                mediator.Setup(m => m.RequestAsync(It.IsAny<SaveCaseTemplateDetailsCommand>()))
                    .ReturnsAsync(new Response<SaveCaseTemplateDetailsCommandResponse> { Data = new SaveCaseTemplateDetailsCommandResponse { PortfolioTemplateId = 7 } });
                var command = new SaveCaseTemplateCommand { TemplateName = "Family", PortfolioId = portfolio.PortfolioId, PolicyId = portfolio.Policies.First().PolicyId, AgentId = portfolio.AgentId };

                var response = await new SaveCaseTemplateCommandHandler(mediator.Object, validation.Object, new Factory { Context = context }, contexts.Object, persistence.Object, new Mock<IDuplicateParticipantHelper>().Object)
                    .HandleAsync(command);

                Assert.Empty(response.Messages);
                // Compares both ids as one tuple: 7 from the mocked details command, and the
                // command's own portfolio id.
                Assert.Equal((7, command.PortfolioId), (response.PortfolioTemplateId, response.PortfolioId));
            }
        }
    }
}
