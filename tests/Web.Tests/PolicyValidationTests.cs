/*
 * Checks the site kernel's policy validation and clients-page handlers, then runs the coverage
 * validator on protections built in place. One test takes the first product-file protection that
 * has a preferential offer, and builds protections around the offer's minimum amount and highest
 * table rating. Another uses a term protection of platform "1037400001" and varies its amount and
 * the insured's age. In both, the validator is resolved while no request exists. A fake request
 * carrying the platform code is then set up, and only the named rule sets are run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands;
using FendeVan.Clients.Quanedor.Web.App_Start;
using HttpContextCurrentInformationService = FendeVan.Clients.Quanedor.Web.Repositories.Services.HttpContextCurrentInformationService;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Commands;
using FluentValidation;
using FluentValidation.Internal;
using Ninject;
using ShortBus;
using Xunit;

namespace Web.Tests
{
    public class PolicyValidationTests
    {
        /// <summary>
        /// The site's kernel builds the policy validation that every summary refresh sends, and the
        /// handlers of the clients page's field changes (insured, policyholder) and company addition.
        /// </summary>
        [Fact]
        public void Kernel_builds_the_policy_validation_and_the_clients_page_handlers()
        {
            // Cleared so the kernel resolves the handlers outside any request.
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();

            // Each assert requests a handler by its request and response pair and expects the
            // concrete handler the site binds.
            Assert.IsType<IPAValidatePolicyCommandHandler>(kernel.Get<IAsyncRequestHandler<IPAValidatePolicyCommand, IPAValidatePolicyCommandResponse>>());
            Assert.IsType<UpdateInsuredCommandHandler>(kernel.Get<IAsyncRequestHandler<UpdateInsuredCommand, UpdateInsuredCommandResponse>>());
            Assert.IsType<UpdateParticipantCommandHandler>(kernel.Get<IAsyncRequestHandler<UpdateParticipantCommand, UpdateParticipantCommandResponse>>());
            Assert.IsType<CreateIPAEntrepriseCommandHandler>(kernel.Get<IAsyncRequestHandler<CreateIPAEntrepriseCommand, CreateIPAEntrepriseCommandResponse>>());
        }

        /// <summary>
        /// The policy validation's coverage validator, on a main protection that carries the
        /// preferential offer of its product (the product files' first protection with one): kept
        /// for an insured of the offer's class at the offer's minimum amount, refused below it; with
        /// an extra premium, kept up to the offer's highest table rating, refused above it.
        /// </summary>
        [Fact]
        public void Preferential_offer_is_kept_when_eligible_and_refused_when_not()
        {
            SiteCatalog.Make();
            Common.Logging.LogManager.Adapter = new Common.Logging.Simple.NoOpLoggerFactoryAdapter();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            // Flattens every platform's coverage products, pairs each with its platform code, and
            // keeps those whose extension offers at least one preferential class. "== true" turns
            // a null from ?. into false.
            var produits = kernel.Get<IPolicyProductsRepository>().PolicyProducts
                .SelectMany(p => p.LifeProduct.CoverageProductList, (p, c) => new { Plateforme = p.ProductCode, Produit = c })
                .Where(x => (x.Produit.OLifEExtension as IPACoverageProductOLifEExtension)?.IPAOffrePreferentielle.IPAUnderwritingClassProductList.Any() == true);
            // First throws if no product file has such a protection, so the test needs at least
            // one.
            var produit = produits.First();
            // The offer's first class supplies the amount, class, tobacco basis and table rating
            // that the protections are built from.
            var offre = ((IPACoverageProductOLifEExtension)produit.Produit.OLifEExtension).IPAOffrePreferentielle.IPAUnderwritingClassProductList.First();
            // Built outside the request, as the handler builds it (its services read the database when made); once a request
            // is made, Mono reads the configuration through the web's: the connection strings are read before, as the other tests do.
            var validateur = kernel.Get<IFendeVanValidatorFactory>().GetValidators<IPACoverageEx>(nameof(IPACoverageEx)).Single();
            // Runs RequeteStatistiques's static constructor now, while HttpContext.Current is
            // still null.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendeVan.Clients.Quanedor.Web.DataAccess.RequeteStatistiques).TypeHandle);
            using (var context = (System.Data.Entity.DbContext)kernel.Get<FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContextFactory>().Get())
            {
                // Confirms that the factory's context points at the test database's port before
                // any request exists.
                Assert.Contains("14330", context.Database.Connection.ConnectionString);
            }
            // A fake request at the root URL with an empty query. The platform is given both
            // through Items["ProductCode"] and through SetPolicyProduct, so services reading
            // either one see the same product.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.Items["ProductCode"] = produit.Plateforme;
            ((HttpContextCurrentInformationService)kernel.Get<ICurrentInformationService>()).SetPolicyProduct(produit.Plateforme);

            // Builds a policy with an insured aged 40 and a main protection flagged for the offer,
            // holding one transaction of the given amount. The insured's class and tobacco use
            // come from the offer. A null surprime makes surprime > 0 false, so the insured has no
            // rating.
            IPACoverageEx Protection(decimal montant, int? surprime)
            {
                var police = new IPAPolicyEx { PolicyProductCode = produit.Plateforme, EffectiveDate = DateTime.Today };
                var assure = new Insured { Policy = police, Participant = new IPAParticipantEx { DateOfBirth = DateTime.Today.AddYears(-40) } };
                var protection = new IPACoverageEx
                {
                    Policy = police, CoverageType = CoverageType.Coverage, ProductCode = produit.Produit.ProductCode, ShortName = produit.Produit.ShortName,
                    CoverageLivesType = (CoverageLivesType)Convert.ToInt32((object)produit.Produit.LivesType.Attributes.tc), IPA_OffrePreferentielle = true,
                    CaseTransactions = new List<CaseTransaction> { new CaseTransaction { Amount = montant } }
                };
                protection.InsuredCoverages.Add(new IPAInsuredCoverageEx
                {
                    Insured = assure, Coverage = protection, IPA_UWClass = Convert.ToInt32((object)offre.UnderwritingClass.Attributes.tc),
                    IPA_TobaccoUse = offre.TobaccoPremiumBasis.Value != "Non-Smoker", IPA_InsuredHasRating = surprime > 0, IPA_PermTableRating = surprime
                });
                police.Insureds.Add(assure);
                police.Coverages.Add(protection);
                return protection;
            }
            // The selector runs only the two named rule sets, so other coverage rules add no
            // errors. Only the messages are compared.
            IEnumerable<string> Erreurs(IPACoverageEx protection) => validateur.Validate(new ValidationContext<IPACoverageEx>(protection, new PropertyChain(),
                new RulesetValidatorSelector("CoverageInsuredPreferentialOfferIsEligible", "PreferentialOfferIsValid"))).Errors.Select(e => e.ErrorMessage);
            // If the offer's minimum were 250000, then 250000 is kept and 249999 refused by the
            // eligibility rule.
            var montant = offre.MinIssueAmt.Value;
            var surprimeMaximale = Convert.ToInt32((object)offre.MaxTableRating.Attributes.tc);

            Assert.Empty(Erreurs(Protection(montant, null)));
            Assert.Equal(new[] { "CoverageInsuredPreferentialOfferIsEligible" }, Erreurs(Protection(montant - 1, null)));
            Assert.Empty(Erreurs(Protection(montant, surprimeMaximale)));
            // A rating 25 above the offer's maximum fails the offer-validity rule and no other
            // rule.
            Assert.Equal(new[] { "PreferentialOfferIsValid" }, Erreurs(Protection(montant, surprimeMaximale + 25)));
        }
        /// <summary>
        /// The policy validation's coverage validator on the product tab's protection (platform 1's
        /// term protection): its amount within the product's limits, its insured's age (from his date
        /// of birth, as an IPA client has no stated age) within the classes' issue ages.
        /// </summary>
        [Fact]
        public void Protection_amount_and_insured_age_out_of_the_product_limits_are_refused()
        {
            Common.Logging.LogManager.Adapter = new Common.Logging.Simple.NoOpLoggerFactoryAdapter();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            // Resolved before the fake request below exists, like the validator of the previous
            // test.
            var validateur = kernel.Get<IFendeVanValidatorFactory>().GetValidators<IPACoverageEx>(nameof(IPACoverageEx)).Single();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendeVan.Clients.Quanedor.Web.DataAccess.RequeteStatistiques).TypeHandle);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.Items["ProductCode"] = "1037400001";
            ((HttpContextCurrentInformationService)kernel.Get<ICurrentInformationService>()).SetPolicyProduct("1037400001");

            // Each call builds a fresh policy, so one case's insured or protection never carries
            // over into another.
            IEnumerable<string> Erreurs(decimal montant, int age)
            {
                var police = new IPAPolicyEx { PolicyProductCode = "1037400001", EffectiveDate = DateTime.Today };
                // Ten days past the birthday gives exactly the requested age on any run date: 40
                // or 96.
                var assure = new Insured { Policy = police, Participant = new IPAParticipantEx { HasDateOfBirth = true, DateOfBirth = DateTime.Today.AddYears(-age).AddDays(-10) } };
                var protection = new IPACoverageEx
                {
                    Policy = police, CoverageType = CoverageType.Coverage, ProductCode = (CoverageProductCode)1037411010, CoverageLivesType = CoverageLivesType.Single,
                    CaseTransactions = new List<CaseTransaction> { new CaseTransaction { Amount = montant } }
                };
                // The insured coverage carries no class or tobacco data. The age rule therefore
                // reads only the date of birth and the classes' issue ages.
                protection.InsuredCoverages.Add(new IPAInsuredCoverageEx { Insured = assure, Coverage = protection });
                police.Insureds.Add(assure);
                police.Coverages.Add(protection);
                return validateur.Validate(new ValidationContext<IPACoverageEx>(protection, new PropertyChain(),
                    new RulesetValidatorSelector("CoverageHasFaceAmount", "InsuredCoverageIsEligibleForCovProducts"))).Errors.Select(e => e.ErrorMessage);
            }

            // 100000 at age 40 raises nothing.
            Assert.Empty(Erreurs(100000, 40));
            // Contains, not Equal: 5000 must raise the amount-limit message, and other messages
            // may come with it.
            Assert.Contains("CoverageHasAmountMinMax", Erreurs(5000, 40));
            // At age 96 the age rule's message must be the only error, so the amount of 100000
            // passes.
            Assert.Equal(new[] { "InsuredCoverageHasValidAgeForCovProducts" }, Erreurs(100000, 96));
        }
    }
}
