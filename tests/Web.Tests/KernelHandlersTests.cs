using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Roles.Common;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.PolicySummary.Queries;
using FendeVan.Core.Workflows.Rates.Commands;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Core.Workflows.Statistics.Queries;
using Ninject;
using ShortBus;
using Xunit;
using QuanedorCards = FendeVan.Clients.Quanedor.Core.Workflows.BusinessCards;

namespace Web.Tests
{
    public class KernelHandlersTests
    {
        /// <summary>
        /// Every request handler that the site's kernel binds (each binding of each command and
        /// query handler service, named or not) can be built, as the mediator asks for it.
        /// </summary>
        [Fact]
        public void Kernel_builds_every_bound_request_handler()
        {
            var kernel = Kernel();
            var services = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .SelectMany(t => t.GetInterfaces())
                .Where(i => i.IsGenericType && !i.ContainsGenericParameters
                    && (i.GetGenericTypeDefinition() == typeof(IRequestHandler<,>) || i.GetGenericTypeDefinition() == typeof(IAsyncRequestHandler<,>)))
                .Distinct().ToList();
            var bindings = services.SelectMany(kernel.GetBindings).ToList();

            Assert.True(bindings.Count > 300, bindings.Count.ToString());
            var failures = bindings.Select(b =>
            {
                try { kernel.Get(b.Service, m => ReferenceEquals(m, b.Metadata)); return null; }
                catch (Exception e) { return b.Service.GenericTypeArguments[0].Name + (b.Metadata.Name == null ? "" : " (" + b.Metadata.Name + ")") + ": " + e.GetBaseException().Message; }
            }).Where(m => m != null).ToList();
            Assert.True(failures.Count == 0, failures.Count + " of " + bindings.Count + "\n\n" + string.Join("\n\n", failures));
        }

        private class Pdf : IGenerateReportHelper
        {
            public Task<byte[]> GeneratePdfReport(GenerateReportCommand command) => Task.FromResult(new byte[] { 37, 80, 68, 70 });
        }

        /// <summary>
        /// A report mailed (EmailReportsCommand's handler with the kernel's mail helper, the report
        /// PDF made by the test): the mail, with the PDF attached, is written to the pickup folder
        /// that mailSettings name.
        /// </summary>
        [Fact]
        public async Task Reports_mail_is_written_to_the_pickup_folder()
        {
            var kernel = Kernel();
            var folder = ((System.Net.Configuration.SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).SpecifiedPickupDirectory.PickupDirectoryLocation;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var handler = new EmailReportsCommandHandler(kernel.Get<IEmailCommunicationHelper>(), new Pdf(), kernel.Get<IMediator>(), kernel.Get<FendeVan.Core.Engines.Validation.Helpers.IValidationHelper>());
            var email = new Email { Sender = "rep0001@example.com", Recipients = { "client@example.com" }, Subject = "Illustration Roy", Body = "Voici l'illustration." };

            var response = await handler.HandleAsync(new EmailReportsCommand { PolicyId = 1, Email = email, ReportInformation = new ReportInformation() });

            Assert.True(response.Success, string.Join(", ", response.Messages.Select(m => m.MessageId).Concat(response.ValidationMessages.Select(m => m.Key))));
            var mail = File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "*.eml")));
            Assert.Contains("To: client@example.com", mail);
            Assert.Contains("Subject: Illustration Roy", mail);
            Assert.Contains("content-type: application/pdf", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("JVBERg==", mail);
        }

        /// <summary>
        /// A rate added (AddRateCommand) after a policy's marginal rate from age 40 to 64: the new
        /// band takes the first one's value from 65 to 100.
        /// </summary>
        [Fact]
        public async Task Added_rate_follows_the_last_band()
        {
            var kernel = Kernel();
            var policy = SavedPolicy(kernel, new Rate { InterestRateType = InterestRateType.Marginal, InterestRateMode = InterestRateMode.Age, FromAge = 40, ToAge = 64, Value = 3.5m });

            var response = await kernel.Get<IMediator>().RequestAsync(new AddRateCommand { PolicyId = policy.PolicyId, InterestRateType = InterestRateType.Marginal });

            Assert.Null(response.Exception);
            var rates = kernel.Get<IFendeVanDbContextFactory>().Get().Rates.Where(r => r.PolicyId == policy.PolicyId).OrderBy(r => r.FromAge).ToList();
            Assert.Equal(2, rates.Count);
            Assert.Equal(new int?[] { 65, 100 }, new[] { rates[1].FromAge, rates[1].ToAge });
            Assert.Equal(3.5m, rates[1].Value);
            Assert.Equal(InterestRateMode.Age, rates[1].InterestRateMode);
        }

        /// <summary>
        /// The first of a policy's two marginal rate bands (ages 40 to 64, then 65 to 100) deleted
        /// (DeleteRateCommand): it is gone and the second band is left as it was.
        /// </summary>
        [Fact]
        public async Task Deleting_the_first_rate_band_keeps_the_next_one()
        {
            var kernel = Kernel();
            var first = new Rate { InterestRateType = InterestRateType.Marginal, InterestRateMode = InterestRateMode.Age, FromAge = 40, ToAge = 64, Value = 3.5m };
            var policy = SavedPolicy(kernel, first, new Rate { InterestRateType = InterestRateType.Marginal, InterestRateMode = InterestRateMode.Age, FromAge = 65, ToAge = 100, Value = 4m });

            var response = await kernel.Get<IMediator>().RequestAsync(new DeleteRateCommand { PolicyId = policy.PolicyId, InterestRateId = first.InterestRateId, InterestRateType = InterestRateType.Marginal });

            Assert.Null(response.Exception);
            var rate = Assert.Single(kernel.Get<IFendeVanDbContextFactory>().Get().Rates.Where(r => r.PolicyId == policy.PolicyId).ToList());
            Assert.Equal(new int?[] { 65, 100 }, new[] { rate.FromAge, rate.ToAge });
        }

        /// <summary>
        /// A portfolio primary rate on the summary (PolicySummaryRatesQuery) is its investment
        /// options' rates weighted by allocation: 4% on 25% and 6% on 75% give 5.5%.
        /// </summary>
        [Fact]
        public async Task Portfolio_rate_is_the_allocation_weighted_average()
        {
            var kernel = Kernel();
            var policy = SavedPolicy(kernel,
                new Rate { InterestRateType = InterestRateType.Primary, InterestRateSubType = InterestRateSubType.Portfolio, Value = 4m, Allocation = 25 },
                new Rate { InterestRateType = InterestRateType.Primary, InterestRateSubType = InterestRateSubType.Portfolio, Value = 6m, Allocation = 75 },
                new Rate { InterestRateType = InterestRateType.Marginal, Value = 30m });

            var summary = (await kernel.Get<IMediator>().RequestAsync(new PolicySummaryRatesQuery { PolicyId = policy.PolicyId })).Data;

            Assert.Equal(5.5m, summary.PrimaryRate);
            Assert.False(summary.IsSpecified);
            Assert.Equal(30m, summary.MarginalRate);
        }

        /// <summary>
        /// An agent without a statistics filter (StatisticsFilterQuery) is given the first one: all
        /// products and roles ("All", listed first), the last month.
        /// </summary>
        [Fact]
        public async Task First_statistics_filter_takes_every_product_over_the_last_month()
        {
            var kernel = Kernel();
            var policy = SavedPolicy(kernel);
            var request = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            request.User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(policy.Portfolio.Agent.Code), new string[0]);
            request.Items["CurrentAgent"] = new AgentInformation { AgentId = policy.Portfolio.AgentId, Code = policy.Portfolio.Agent.Code, Roles = new List<RoleInformation>() };
            // Mono's HttpContext.Current stands in the call context under "c", which an await's
            // continuation does not carry (ASP.NET's synchronization context puts it back): the
            // test carries it in the logical call context, which the continuations take.
            CallContext.LogicalSetData("c", request);
            ResetConfiguration();
            Response<StatisticsFilterQueryResponse> response;
            try
            {
                response = await kernel.Get<IMediator>().RequestAsync(new StatisticsFilterQuery());
            }
            finally
            {
                CallContext.FreeNamedDataSlot("c");
                HttpContext.Current = null;
            }

            Assert.Null(response.Exception);
            var filter = response.Data;
            var firstOfMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            Assert.Equal(filter.Products[0], filter.SelectedProduct);
            Assert.Equal(filter.Roles[0], filter.SelectedRole);
            Assert.Equal(0, filter.DateQuickFilter);
            Assert.Equal(firstOfMonth.AddMonths(-1), filter.DateFrom);
            Assert.Equal(firstOfMonth.AddDays(-1), filter.DateTo);
        }

        /// <summary>
        /// The post-calculation adjustment of a policy whose calculation has no results yet adjusts
        /// nothing.
        /// </summary>
        [Fact]
        public async Task Post_calculation_adjustment_without_results_adjusts_nothing()
        {
            var kernel = Kernel();
            var policy = SavedPolicy(kernel);

            var messages = await kernel.Get<IPolicyPostCalcAdjustmentAndNotificationHelper>().AdjustAndNotifyAsync(policy.PolicyId, kernel.Get<IFendeVanDbContextFactory>().Get());

            Assert.Empty(messages);
        }

        /// <summary>
        /// The Quanedor default card query (014's handler, which the report handlers ask) for an
        /// adviser of network 1 with a default card: the response carries the adviser and the
        /// names of his network's designations in the culture's language.
        /// </summary>
        [Fact]
        public void Default_card_query_carries_the_agent_and_the_designations_of_his_network()
        {
            var kernel = Kernel();
            var context = kernel.Get<IFendeVanDbContextFactory>().Get();
            var agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "R" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            context.BusinessCards.Add(new IPABusinessCardEx { Agent = agent, FirstName = "Marie", LastName = "Tremblay", DefaultCard = true });
            context.SaveChanges();
            var cultures = new[] { CultureInfo.DefaultThreadCurrentUICulture, Thread.CurrentThread.CurrentUICulture };
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA");
            try
            {
                var response = kernel.Get<IAsyncRequestHandler<QuanedorCards.DefaultBusinessCardQuery, QuanedorCards.BusinessCardQueryResponse>>()
                    .HandleAsync(new QuanedorCards.DefaultBusinessCardQuery { AgentId = agent.AgentId, CodeLangue = "fr" }).GetAwaiter().GetResult();

                Assert.Equal(agent.Code, response.Agent?.Code);
                Assert.Equal(new[] { "Conseiller en sécurité financière" }, response.IPADesignationProNoms.Select(d => d.IPA_Nom));
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentUICulture = cultures[0];
                Thread.CurrentThread.CurrentUICulture = cultures[1];
            }
        }

        private static IKernel Kernel()
        {
            SiteCatalog.Make();
            return NinjectWebCommon.GetKernel();
        }

        /// <summary>
        /// A test that made a request before leaves Mono reading the configuration as a web
        /// application's: the process's own (App.config) is put back.
        /// </summary>
        private static void ResetConfiguration()
        {
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
        }

        /// <summary>A policy of platform 1 with the given rates, saved under an agent of its own.</summary>
        private static Policy SavedPolicy(IKernel kernel, params Rate[] rates)
        {
            var context = kernel.Get<IFendeVanDbContextFactory>().Get();
            var agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "R" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            var policy = new IPAPolicyEx { Portfolio = new IPAPortfolioEx { Agent = agent }, PolicyProductCode = "1037400001" };
            foreach (var rate in rates)
            {
                policy.Rates.Add(rate);
            }
            context.Policies.Add(policy);
            context.SaveChanges();
            return policy;
        }
    }
}
