using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Workflows.Coverages.Commands.Updaters;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.Transactions.Commands.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using Moq;
using Xunit;

namespace Workflows.Tests
{
    public class CoverageUpdaterTests
    {
        /// <summary>
        /// Setting change to cash takes the cash option configured for the coverage's dividend type
        /// (here Specified), not the product-level one (Earliest).
        /// </summary>
        [Fact]
        public async Task ChangeToCash_updater_takes_the_cash_option_of_the_coverage_dividend_type()
        {
            var configuration = new PolicyProductConfiguration();
            configuration.DefaultValuesConfiguration.DividendOptionConfiguration.DividendChangeToCash = ChangeCashOption.Earliest;
            var ofType = new DividendOptionConfiguration { DividendChangeToCash = ChangeCashOption.Specified };
            ofType.DividendType.Attributes.tc = "3";
            configuration.DefaultValuesConfiguration.DividendOptionConfigurationList.Add(ofType);
            var information = new Mock<ICurrentInformationService>();
            information.Setup(i => i.GetPolicyProductConfiguration()).Returns(configuration);
            var kernel = new Mock<IFendeVanKernel> { DefaultValue = DefaultValue.Mock };
            var coverage = new Coverage();
            coverage.DividendOptions.Add(new DividendOption { DividendOptionType = DividendOptionType.PaidUpAdditionalInsurance });

            await new ChangeToCashUpdater(kernel.Object, new UpdaterValueHelper(), information.Object)
                .Update(new UpdateCoverageCommand { FieldName = "ChangeToCash", FieldValue = "true" }, coverage, null);

            Assert.Equal(ChangeCashOption.Specified, Assert.Single(coverage.DividendOptions).ChangeToCashOption);
        }

        /// <summary>
        /// The synchronous toggle reports success, as the async one does, when the new transaction
        /// is created without an error.
        /// </summary>
        [Fact]
        public void Solve_by_payment_toggle_reports_a_transaction_created_without_error_as_success()
        {
            var kernel = new Mock<IFendeVanKernel> { DefaultValue = DefaultValue.Mock };
            var create = new Mock<ICreateTransactionCommandHelper>();
            create.Setup(c => c.CreateTransaction(It.IsAny<CreateTransactionInformation>(), It.IsAny<IFendeVanDbContext>()))
                .Returns(new CreateTransactionResponse());
            var helper = new CoverageSolveByPaymentHelper(null, kernel.Object, new Mock<ICoverageTransactionHelper>().Object, null, create.Object);

            Assert.True(helper.Toggle(1, new Mock<IFendeVanDbContext>().Object));
        }

        /// <summary>
        /// Merged options never added for a group of coverages come back null, as the interface
        /// says, not as a cached empty list.
        /// </summary>
        [Fact]
        public void Merged_cov_options_of_a_group_never_added_are_null()
        {
            var cache = new MergedCovOptionProductsCacheHelper(null);

            Assert.Null(cache.GetMergedCovOptionProducts(new List<CoverageProduct>(), new PolicyProduct()));
        }

        /// <summary>
        /// A manager built on a given product answers a coverage's lives types: those that the
        /// matching product's lives type (BothJoints) stands for.
        /// </summary>
        [Fact]
        public void Manager_of_a_given_product_answers_the_lives_types_of_a_coverage()
        {
            var product = new CoverageProduct();
            product.LivesType.Attributes.tc = "10";
            var helper = new Mock<ICoverageProductHelper>();
            helper.Setup(h => h.RetrieveAvailableCoverageProduct("T10", null, CoverageLivesType.JointLastToDie, It.IsAny<PolicyProduct>())).Returns(product);
            var kernel = new Mock<IFendeVanKernel>();
            kernel.Setup(k => k.Get<ICoverageProductHelper>(null)).Returns(helper.Object);

            var livesTypes = new CoverageProductManager(new PolicyProduct(), null, kernel.Object).InnerRetrieveApplicableCoverageLivesTypes("T10", CoverageLivesType.JointLastToDie);

            Assert.Equal(3, livesTypes.Count);
        }

        /// <summary>
        /// Coverages found by type are those of the type asked, not the Coverage-type ones.
        /// </summary>
        [Fact]
        public void Coverages_found_by_type_are_those_of_the_type_asked()
        {
            var coverages = new[] { new Coverage { CoverageId = 1, CoverageType = CoverageType.Coverage }, new Coverage { CoverageId = 2, CoverageType = CoverageType.CovOption } };

            Assert.Equal(2, Assert.Single(CoveragesQueryExtension.FindBy(coverages.AsQueryable(), CoverageType.CovOption, true)).CoverageId);
        }
    }
}
