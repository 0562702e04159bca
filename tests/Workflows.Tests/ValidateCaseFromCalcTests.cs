using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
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
    public class ValidateCaseFromCalcTests
    {
        /// <summary>
        /// A calc flag without a transaction identifier refers to the elect-income transaction of
        /// the policy validated, not to the first one of another policy. Needs the SQL Server
        /// stand-in; the catalog is made from the common context's model.
        /// </summary>
        [Fact]
        public async Task Flag_without_a_transaction_refers_to_the_elect_income_of_its_own_policy()
        {
            // The context's save dates its rows through the static kernel.
            var kernel = new StandardKernel();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            FendeVanStaticKernel.Kernel = kernel;
            var context = new FendeVanDbContext();
            context.Database.Connection.ConnectionString = "Data Source=127.0.0.1,14330;Initial Catalog=WorkflowsTests;User ID=sa;Password=standin";
            if (context.Database.Exists()) context.Database.Delete();
            context.Database.Create();
            var agent = new Agent { Code = "A1", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            CaseTransaction ElectIncome()
            {
                var electIncome = new CaseTransaction { TransactionType = CaseTransactionType.ElectIncome, CalcUniqueIdentifier = Guid.NewGuid() };
                var policy = new Policy { Portfolio = new Portfolio { Agent = agent }, PolicyProductCode = "P" };
                policy.Annuities.Add(new Annuity { CaseTransactions = new List<CaseTransaction> { electIncome } });
                context.Policies.Add(policy);
                return electIncome;
            }
            ElectIncome();
            var own = ElectIncome();
            context.SaveChanges();
            var policyId = own.Annuity.PolicyId;
            var factory = new Mock<IFendeVanDbContextFactory>();
            factory.Setup(f => f.Get(It.IsAny<SchemaName>())).Returns(context);
            var dataProvider = new Mock<IDataProvider>();
            dataProvider.Setup(d => d.GetCalcFlags(policyId)).ReturnsAsync(new Dictionary<string, List<string>> { { "", new List<string> { "W31" } } });
            var dataProviders = new Mock<IDataProviderFactory>();
            dataProviders.Setup(d => d.GetDataProvider(It.IsAny<PolicyProduct>())).Returns(dataProvider.Object);

            var response = await new ValidateCaseFromCalcCommandHandler(factory.Object, new Mock<ICurrentInformationService>().Object, dataProviders.Object)
                .HandleAsync(new ValidatePolicyFromCalcCommand { PolicyId = policyId });

            Assert.Equal(own.CaseTransactionId, Assert.Single(response.ValidationMessages).EntityId);
        }
    }
}
