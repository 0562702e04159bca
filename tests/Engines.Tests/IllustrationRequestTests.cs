/*
 * Builds TXLife illustration requests from in-memory policies through the request builder bound
 * for the product's group, and checks two new business helpers that merge illustration XML into a
 * submission. LoadKernel loads FendeVan.Core's modules and fixes the current information service
 * to a single WL20 product. It also binds request templates from the RequestTemplates folder and
 * the factory and XML helpers, then sets the static kernel. The request tests build a policy graph
 * by hand, partly with BaseCoverage, then run BuildRequestAsync on the builder the RequestFactory
 * returns. The merge tests work on XElement and XDocument directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Engines.Illustration.NewBusiness.Helpers;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.Coverage;
using FendeVan.Core.Engines.Illustration.Requests;
using FendeVan.Core.Engines.Illustration.Requests.Common;
using FendeVan.Core.Engines.Illustration.Requests.ProductGroups;
using FendeVan.Core.Infrastructure.Ninject;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using Ninject.Extensions.Conventions.BindingGenerators;
using Xunit;

namespace Engines.Tests
{
    public class IllustrationRequestTests
    {
        /// <summary>
        /// A whole life product of the product group the builder is bound under, with its age
        /// calculation method.
        /// </summary>
        private static PolicyProduct WholeLifeProduct()
        {
            // WL20V1 is the value the first test expects in Holding/Policy/ProductVersionCode.
            var policyProduct = new PolicyProduct { ProductCode = "WL20", ProductVersionCode = "WL20V1", PlanName = "Whole Life 20", ShortName = "WL20", CarrierName = "FendeVan" };
            // The age method is stored as the enum's integer value, written as a string into the
            // tc attribute.
            policyProduct.AgeCalculationType.Attributes.tc = ((int)AgeCalculationMethod.AgeLastBirthday).ToString();
            // Both coverage products are Base coverages that differ only by short name and
            // maturity age (100 here, 85 next); coverages in the tests pick one by ShortName.
            policyProduct.LifeProduct.CoverageProductList.Add(new CoverageProduct { ProductCode = CoverageProductCode.Base, ShortName = "WL20_BASE", MaturityAge = 100 });
            policyProduct.LifeProduct.CoverageProductList.Add(new CoverageProduct { ProductCode = CoverageProductCode.Base, ShortName = "WL20_PAIDUP", MaturityAge = 85 });
            // The group code set here is the one the tests pair with the builder's binding name;
            // the theory overwrites it for each case.
            policyProduct.OLifEExtension = new PolicyProductOLifEExtension { PolicyProductConfiguration = new PolicyProductConfiguration { PolicyProductGroupCode = PolicyProductGroupCode.WholeLifeGroup } };
            return policyProduct;
        }

        /// <summary>
        /// FendeVan.Core's modules as a host loads them, with what the hosts' IllustrationModule
        /// adds: the product's current information, the request templates read from their folder and
        /// the whole life request builder for its product group.
        /// </summary>
        private static IKernel LoadKernel(PolicyProduct policyProduct)
        {
            var kernel = new StandardKernel();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            // The service receives the product through SetPolicyProduct, then replaces whatever
            // the modules bound, so every resolution of ICurrentInformationService sees this one
            // product.
            var currentInformationService = new DesktopCalcEngineExtensionCurrentInformationService(null, null);
            currentInformationService.SetPolicyProduct(policyProduct);
            kernel.Rebind<ICurrentInformationService>().ToConstant(currentInformationService);
            // Each resolution of IFendeVanKernel builds a new FendeVanKernel wrapping this same
            // kernel and the same service.
            kernel.Rebind<IFendeVanKernel>().ToMethod(c => new FendeVanKernel(kernel, currentInformationService));
            kernel.Bind<IIllustrationRequestTemplatesRepository>().To<IllustrationRequestTemplatesFromXmlFilesRepository>()
                .WithConstructorArgument("filesPath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RequestTemplates"));
            // The binding name is the group code's ToString, for example "WholeLifeGroup".
            kernel.Bind<IRequest>().To<WholeLifeGroupRequest>().Named(PolicyProductGroupCode.WholeLifeGroup.ToString());
            kernel.Bind<IRequestFactory>().To<RequestFactory>();
            kernel.Bind<ITxLifeHelper>().To<TxLifeHelper>();
            kernel.Bind<IXmlHelper>().To<XmlHelper>();
            kernel.Bind<IIllustrationXmlHelper>().To<IllustrationXmlHelper>();
            // Each resolution returns the Core's shared ResourceManager rather than building a new
            // one.
            kernel.Bind<ResourceManager>().ToMethod(c => FendeVan.Core.Infrastructure.Resources.ResourceManager);
            // The static kernel is process-wide, so each call to LoadKernel replaces the kernel an
            // earlier test left there.
            FendeVanStaticKernel.Kernel = kernel;
            return kernel;
        }

        /// <summary>
        /// Builds a base coverage linked to its insured from both sides through one shared
        /// InsuredCoverage. The face amount is recorded as a FaceAmountSpecified transaction, and
        /// the first test expects that amount in Coverage/InitCovAmt.
        /// </summary>
        private static Coverage BaseCoverage(int coverageId, string shortName, decimal faceAmount, Insured insured, Policy policy)
        {
            var coverage = new Coverage { CoverageId = coverageId, CoverageType = CoverageType.Coverage, ProductCode = CoverageProductCode.Base, ShortName = shortName, Policy = policy };
            var insuredCoverage = new InsuredCoverage { Insured = insured, Coverage = coverage };
            coverage.InsuredCoverages.Add(insuredCoverage);
            insured.InsuredCoverages.Add(insuredCoverage);
            coverage.Transactions.Add(new Transaction { TransactionType = TransactionType.FaceAmount, SubType = TransactionSubType.FaceAmountSpecified, Amount = faceAmount, Coverage = coverage });
            return coverage;
        }

        [Fact]
        public async Task The_request_builder_of_the_product_group_fills_the_TXLife_request_from_the_policy()
        {
            var policyProduct = WholeLifeProduct();
            var kernel = LoadKernel(policyProduct);
            // The graph is wired both ways: the policy points to its portfolio and sits in the
            // portfolio's Policies, and the participant and insured do the same.
            var portfolio = new Portfolio { PortfolioId = 1, Name = "Case", Agent = new Agent { AgentId = 2, Code = "A100", FirstName = "Ann", LastName = "Agent" } };
            var policy = new Policy { PolicyId = 3, PolicyProductCode = "WL20", EffectiveDate = new DateTime(2020, 6, 1), Portfolio = portfolio };
            portfolio.Policies.Add(policy);
            var participant = new Participant { ParticipantId = 4, FirstName = "Jean", LastName = "Tremblay", Gender = "1", HasDateOfBirth = true, DateOfBirth = new DateTime(1980, 6, 15), Portfolio = portfolio };
            var insured = new Insured { InsuredId = 5, Participant = participant, Policy = policy };
            policy.Insureds.Add(insured);
            // Two base coverages of two products: the request carries both, and no quick comparison.
            policy.Coverages.Add(BaseCoverage(6, "WL20_BASE", 250000m, insured, policy));
            policy.Coverages.Add(BaseCoverage(7, "WL20_PAIDUP", 50000m, insured, policy));

            // The product's group is WholeLifeGroup, so the builder comes from the binding named
            // after it, as the IsType assertion checks.
            var requestBuilder = kernel.Get<IRequestFactory>().Get<IRequest>(policyProduct);
            var request = await requestBuilder.BuildRequestAsync(new BuildRequestInformation { PolicyEntity = policy });

            Assert.IsType<WholeLifeGroupRequest>(requestBuilder);
            Assert.NotNull(request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy"));
            Assert.Equal("WL20V1", (string)request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductVersionCode"));
            // Contains is used because Party/Person may appear for more than the insured, for
            // example for the agent.
            Assert.Contains(request.XPathSelectElements("/TXLife/TXLifeRequest/OLifE/Party/Person/LastName"), e => e.Value == "Tremblay");
            // The amounts must appear in the order the coverages were added, with no decimals:
            // 250000m is written "250000".
            Assert.Equal(new[] { "250000", "50000" }, request.XPathSelectElements("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage/InitCovAmt").Select(e => e.Value));
            // The // path searches the whole document, so no QuickCompare element may appear
            // anywhere in it.
            Assert.Null(request.XPathSelectElement("//QuickCompare"));
        }

        /// <summary>
        /// Answers AgeLastBirthday for every coverage; the theory binds it as IMethodeCalculAge.
        /// </summary>
        private class Methode : IMethodeCalculAge
        {
            public AgeCalculationMethod ObtenirMethode(IPACoverageEx couverture) => AgeCalculationMethod.AgeLastBirthday;
        }

        /// <summary>
        /// A policy whose single base coverage has no insured yet (none is entered): the request
        /// builder of its product group builds the request, without a quick comparison.
        /// </summary>
        [Theory]
        [InlineData(typeof(TermGroupRequest), PolicyProductGroupCode.TermGroup)]
        [InlineData(typeof(WholeLifeGroupRequest), PolicyProductGroupCode.WholeLifeGroup)]
        [InlineData(typeof(CriticalIllnessGroupRequest), PolicyProductGroupCode.CriticalIllnessGroup)]
        [InlineData(typeof(FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.TermGroupRequest), PolicyProductGroupCode.TermGroup)]
        public async Task Request_of_a_base_coverage_without_insured_has_no_quick_comparison(Type requestType, PolicyProductGroupCode productGroup)
        {
            var policyProduct = WholeLifeProduct();
            // The product stays WL20, and only its group code changes to the case's group.
            policyProduct.OLifEExtension.PolicyProductConfiguration.PolicyProductGroupCode = productGroup;
            var kernel = LoadKernel(policyProduct);
            // Rebind drops every IRequest binding, including the WholeLifeGroup one LoadKernel
            // made, so the factory can only find the case's type under the case's group name.
            kernel.Rebind<IRequest>().To(requestType).Named(productGroup.ToString());
            kernel.Bind<IPolicyProductManagerFactory>().To<PolicyProductManagerFactory>();
            // The coverage product manager is built over the same product, so its coverage
            // products are the two WL20 ones.
            kernel.Bind<ICoverageProductManager>().ToConstant(new CoverageProductManager(policyProduct, null, null));
            kernel.Rebind<IMethodeCalculAge>().ToConstant(new Methode());
            var portfolio = new Portfolio { PortfolioId = 1, Name = "Case", Agent = new Agent { AgentId = 2, Code = "A100", FirstName = "Ann", LastName = "Agent" } };
            var policy = new Policy { PolicyId = 3, PolicyProductCode = "WL20", EffectiveDate = new DateTime(2020, 6, 1), Portfolio = portfolio };
            portfolio.Policies.Add(policy);
            // The coverage has no InsuredCoverages and the policy has no Insureds, so the builder
            // must cope with a base coverage that has no insured.
            policy.Coverages.Add(new IPACoverageEx { CoverageId = 6, CoverageType = CoverageType.Coverage, ProductCode = CoverageProductCode.Base, ShortName = "WL20_BASE", Policy = policy });

            var requestBuilder = kernel.Get<IRequestFactory>().Get<IRequest>(policyProduct);
            var request = await requestBuilder.BuildRequestAsync(new BuildRequestInformation { PolicyEntity = policy });

            // The builder's type must be the exact type from the case, including the Quanedor
            // TermGroupRequest bound under TermGroup.
            Assert.IsType(requestType, requestBuilder);
            Assert.NotNull(request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy"));
            Assert.Null(request.XPathSelectElement("//QuickCompare"));
        }

        /// <summary>
        /// A new business coverage merged from the illustration's (UpdateNewBusinessHelper): a value
        /// three levels below the coverage is copied too.
        /// </summary>
        [Fact]
        public void New_business_merge_copies_values_below_the_second_level()
        {
            // The returned kernel is not used; the call serves to set FendeVanStaticKernel before
            // the helper runs.
            LoadKernel(WholeLifeProduct());
            // Both elements share id C1, and the differing Rating sits three levels below
            // Coverage, at LifeParticipant/Extension/Rating.
            var source = XElement.Parse("<Coverage id='C1'><LifeParticipant><Extension><Rating>150</Rating></Extension></LifeParticipant></Coverage>");
            var dest = XElement.Parse("<Coverage id='C1'><LifeParticipant><Extension><Rating>100</Rating></Extension></LifeParticipant></Coverage>");

            // The helper writes into dest in place, so the Rating read back from dest turns from
            // 100 into 150.
            UpdateNewBusinessHelper.UpdateDocument(source, dest);

            Assert.Equal("150", (string)dest.XPathSelectElement("LifeParticipant/Extension/Rating"));
        }

        /// <summary>
        /// The new business coverages (UpdateNewBusinessCoverageService): a holding of the
        /// illustration missing from the submission does not stop the holdings after it.
        /// </summary>
        [Fact]
        public void New_business_coverages_of_holdings_after_an_unmatched_one_are_added()
        {
            // H9 comes first and has no match in the submission; H1 matches and carries coverage
            // C2, which the submission lacks.
            var request = XDocument.Parse("<TXLife><TXLifeRequest><OLifE><Holding id='H9'/><Holding id='H1'><Policy><Life><Coverage id='C2'/></Life></Policy></Holding></OLifE></TXLifeRequest></TXLife>");
            var submission = XDocument.Parse("<TXLife><TXLifeRequest><OLifE><Holding id='H1'><Policy><Life/></Policy></Holding></OLifE></TXLifeRequest></TXLife>");

            // The submission is the first argument and receives the changes; the request is only
            // read.
            new UpdateNewBusinessCoverageService().Update(submission, request);

            // C2 must land under the matching Holding H1's Life element even though the unmatched
            // H9 came before it.
            Assert.NotNull(submission.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding[@id='H1']/Policy/Life/Coverage[@id='C2']"));
        }
    }
}
