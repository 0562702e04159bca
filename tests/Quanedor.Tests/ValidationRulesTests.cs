/*
 * Runs client validators built on FluentValidation against single entities, through ValidateEntity
 * or ValidateEntityAsync with a RulesetValidatorSelector. Each test checks the failures' message
 * keys and CustomState. Rule sets come either from IPAValidationRulesProvider or are named in the
 * test, so only those rules run. Most constructor arguments are null, and the selected rules are
 * expected to run without them. The two local classes give an empty validator factory and one
 * fixed platform configuration. The two aliases keep apart the platform configuration's savings
 * settings and the model's savings entity, which share the name IPAEpargne.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.Validation.Extensions;
using FluentValidation;
using FluentValidation.Internal;
using Ninject;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using ConfigurationEpargne = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAEpargne;
using IPAEpargne = FendeVan.Clients.Quanedor.Core.Models.IPAEpargne;
using Xunit;

namespace Quanedor.Tests
{
    public class ValidationRulesTests
    {
        /// <summary>
        /// The policy validation runs the company validators the program binds on the rule sets
        /// the rules provider gives for companies: a company whose legal form is no known type
        /// breaks one rule, reported on that company.
        /// </summary>
        [Fact]
        public void Company_of_unknown_legal_form_breaks_its_rule_set()
        {
            var kernel = new StandardKernel();
            // Singletons, so the provider, validator and helper resolved below are one instance
            // each.
            kernel.Bind<IIPAValidationRulesProvider>().To<IPAValidationRulesProvider>().InSingletonScope();
            kernel.Bind<IValidator<IPAEntreprise>>().To<EntrepriseValidator>().InSingletonScope();
            kernel.Bind<IIPAValidationResultHelper>().To<IPAValidationResultHelper>().InSingletonScope();
            // The selector runs only the rule sets the provider lists for companies.
            var selector = new RulesetValidatorSelector(kernel.Get<IIPAValidationRulesProvider>().GetEntrepriseValidationRules());
            // An IPA_TypeRaisonSociale of 5 is expected to fail the legal form type check only,
            // and the id 7 is expected back on the message.
            var entreprise = new IPAEntreprise { IPA_EntrepriseId = 7, IPA_RaisonSocialeNom = "Boulangerie Tremblay", IPA_TypeRaisonSociale = 5 };

            var resultats = entreprise.ValidateEntityAsync(kernel.GetAll<IValidator<IPAEntreprise>>(), selector);
            var helper = kernel.Get<IIPAValidationResultHelper>();
            // .Result blocks on the async errors, and the conversion turns each failure into a
            // message whose Key is the rule's name.
            var messages = helper.ConvertToValidationMessages(helper.GetValidationErrorsAsync(resultats).Result);

            var message = Assert.Single(messages);
            Assert.Equal("EntrepriseTypeRaisonSocialeIsValid", message.Key);
            Assert.Equal(IPAEntityType.Entreprise, message.EntityType);
            // EntityId comes from IPA_EntrepriseId.
            Assert.Equal(7, message.EntityId);
        }
            /// <summary>
        /// The savings rule sets check the deposit against the limits of the platform's
        /// configuration: a tax rate above the maximum is reported with both limits.
        /// </summary>
        [Fact]
        public void Deposit_tax_rate_above_the_platform_maximum_is_reported_with_its_limits()
        {
            var configuration = new IPAPolicyProductConfiguration();
            // Only the savings block is filled, and the limits the test expects come from it
            // through ConfigurationProduitFixe.
            configuration.IPAConfiguration.IPAEpargne = new ConfigurationEpargne
            {
                IPAMontantDepotMin = 0, IPAMontantDepotMax = 1000000, IPATauxImpotMin = 0, IPATauxImpotMax = 50,
                IPATauxRendementMin = 0, IPATauxRendementMax = 10, IPATauxCompteTransitMin = 0, IPATauxCompteTransitMax = 10
            };
            var validator = new DepotValidator(new ConfigurationProduitFixe(configuration));
            // TauxImpot 53 is above IPATauxImpotMax 50. Every other field is within its limits, so
            // only the tax rate rules fail.
            var epargne = new IPAEpargne { IdEpargne = 3, ModeDepot = ModeDepot.Specifie, MontantSpecifie = 5000, DureeDepot = 10, TauxImpot = 53, TauxRendementInitial = 4, TauxCompteTransitoire = 1 };
            // The provider's savings rule sets, which include the deposit rules checked here.
            var selector = new RulesetValidatorSelector(new IPAValidationRulesProvider().GetEpargneValidationRules());

            // ValidateEntity returns one result per validator, and SelectMany flattens their
            // errors into one ordered list.
            var failures = epargne.ValidateEntity(new IValidator<IPAEpargne>[] { validator }, selector).SelectMany(r => r.Errors).ToList();

            // Two failures for the one value, in this order: the range rule, then the deposit
            // min-max rule.
            Assert.Equal(new[] { "LimitesTauxImpotVU", "DepotMinMaxTauxImpot" }, failures.Select(f => f.ErrorMessage).ToArray());
            var state = Assert.IsType<FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage>(failures[0].CustomState);
            // The first failure's parameters are the minimum and maximum, 0 and 50, as boxed ints.
            Assert.Equal(new object[] { 0, 50 }, state.Parameters.ToArray());
        }

        /// <summary>
        /// The policy validator refuses an effective date on the 29th, 30th or 31st of a month;
        /// a date set to the 30th breaks that rule alone and is reported as the policy's (without a link).
        /// </summary>
        [Fact]
        public void Policy_effective_on_the_30th_breaks_the_prohibited_days_rule()
        {
            // All seventeen dependencies are null; the two selected rules are expected to run
            // without any of them.
            var validator = new PolicyValidator(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // The date is set, so the not-null rule passes and only the day-of-month rule can
            // fail.
            var police = new IPAPolicyEx { PolicyId = 41, EffectiveDate = new DateTime(2026, 4, 30) };
            // Rule sets named directly rather than taken from the provider, so only these two run.
            var selector = new RulesetValidatorSelector("PolicyHasEffectiveDateNotNull", "PolicyHasEffectiveDateNotProhibitedDays");

            var failures = police.ValidateEntity(new IValidator<IPAPolicyEx>[] { validator }, selector).SelectMany(r => r.Errors).ToList();

            var failure = Assert.Single(failures);
            Assert.Equal("PolicyHasEffectiveDateNotProhibitedDays", failure.ErrorMessage);
            // This ValidationMessage is the Core.Workflows type, not the one the savings test
            // checks.
            var state = Assert.IsType<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>(failure.CustomState);
            Assert.Equal(41, state.EntityId);
            Assert.Equal(FendeVan.Core.Infrastructure.Types.Enums.EntityType.Policy, state.EntityType);
        }

        /// <summary>
        /// On product 1037400004 a death coverage must name its waiting period; one without it
        /// breaks that rule, reported on the coverage with its number on the policy.
        /// </summary>
        [Fact]
        public void Death_coverage_without_waiting_period_breaks_its_integrity_rule()
        {
            // UtilitaireIllustration is built with null arguments. FabriqueValidateursVide answers
            // the parameterless GetValidators with an empty sequence.
            var validator = new CoverageValidator(null, null, null, null, new VALVIVIO.IPA.Service.Utilitaire.BusinessComponent.UtilitaireIllustration(null, null), null, null, null, null, new FabriqueValidateursVide(), null, null, null, null, null);
            var police = new IPAPolicyEx { PolicyId = 41, PolicyProductCode = "1037400004" };
            var protection = new IPACoverageEx { CoverageId = 12, CoverageType = FendeVan.Core.Models.Constants.CoverageType.Coverage, Policy = police };
            // Coverage 9 has a waiting period and is added first; coverage 12 has none and is
            // added second.
            police.Coverages.Add(new IPACoverageEx { CoverageId = 9, CoverageType = FendeVan.Core.Models.Constants.CoverageType.Coverage, PeriodeAttente = "30", Policy = police });
            police.Coverages.Add(protection);
            var selector = new RulesetValidatorSelector("ValiderIntegritePeriodeAttente");

            // Every coverage of the policy is validated, so the single failure also shows that
            // coverage 9 passed.
            var failures = police.Coverages.OfType<IPACoverageEx>().SelectMany(c => c.ValidateEntity(new IValidator<IPACoverageEx>[] { validator }, selector)).SelectMany(r => r.Errors).ToList();

            var failure = Assert.Single(failures);
            Assert.Equal("ValiderIntegritePeriodeAttente", failure.ErrorMessage);
            var state = Assert.IsType<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>(failure.CustomState);
            Assert.Equal(12, state.EntityId);
            // 2 matches coverage 12's place, second in police.Coverages.
            Assert.Equal(2, state.EntityInfo);
        }

        /// <summary>
        /// The validator factory as the coverage validator reads it at construction: no policy validators.
        /// </summary>
        private class FabriqueValidateursVide : FendeVan.Core.Engines.Validation.IFendeVanValidatorFactory
        {
            /// <summary>
            /// Returns an empty sequence. Every other overload throws NotSupportedException, so a
            /// call to one of them fails the test.
            /// </summary>
            public IEnumerable<IValidator<T>> GetValidators<T>() => Enumerable.Empty<IValidator<T>>();
            public IEnumerable<IValidator<T>> GetValidators<T>(string name) => throw new NotSupportedException();
            public IValidator<T> GetValidator<T>(string name) => throw new NotSupportedException();
            public IValidator GetValidator(Type type, string name) => throw new NotSupportedException();
            public IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets) => throw new NotSupportedException();
            public IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets) => throw new NotSupportedException();
            public IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets, FendeVan.Core.Models.Constants.PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null) => throw new NotSupportedException();
            public IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets, FendeVan.Core.Models.Constants.PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null) => throw new NotSupportedException();
        }

        /// <summary>
        /// The product service as the validators read it: one configuration for every platform.
        /// </summary>
        private class ConfigurationProduitFixe : IConfigurationProduit
        {
            private readonly IPAPolicyProductConfiguration _configuration;

            public ConfigurationProduitFixe(IPAPolicyProductConfiguration configuration)
            {
                _configuration = configuration;
            }

            /// <summary>
            /// codePlateforme is ignored: every call reports success with the same configuration.
            /// The other members throw NotSupportedException.
            /// </summary>
            public ReponseService<IPAPolicyProductConfiguration> ObtenirConfigurationPlateforme(string codePlateforme) =>
                new ReponseService<IPAPolicyProductConfiguration> { EstSucces = true, Donnees = _configuration };

            public ReponseService<IPAPolicyProductConfiguration> ObtenirConfigurationPolice(string codePlateforme, PolicyProductType typeProduit) => throw new NotSupportedException();
            public ReponseService<CoverageConfiguration> ObtenirConfigurationProtection(string codeProtection) => throw new NotSupportedException();
            public ReponseService<CoverageConfiguration> ObtenirConfigurationProtection(string codePlateforme, PolicyProductType typeProduit) => throw new NotSupportedException();
            public ReponseService<InsuredConfiguration> ObtenirConfigurationClient(string codePlateforme) => throw new NotSupportedException();
            public ReponseService<TransactionConfiguration> ObtenirConfigurationTransaction(string codePlateforme, PolicyProductType typeProduit) => throw new NotSupportedException();
            public ReponseService<IEnumerable<string>> ObtenirListePlateformes() => throw new NotSupportedException();
            public ReponseService<string> ObtenirPlateformeParDefaut() => throw new NotSupportedException();
            public ReponseService<IPALimitConfiguration> ObtenirLimites(string codePlateforme) => throw new NotSupportedException();
            public ReponseService<PolicyProductType> ObtenirFamilleParDefaut(string codePlateforme) => throw new NotSupportedException();
            public ReponseService<IEnumerable<string>> ObtenirFamilles(string codePlateforme) => throw new NotSupportedException();
        }
    }
}
