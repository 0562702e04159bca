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
            kernel.Bind<IIPAValidationRulesProvider>().To<IPAValidationRulesProvider>().InSingletonScope();
            kernel.Bind<IValidator<IPAEntreprise>>().To<EntrepriseValidator>().InSingletonScope();
            kernel.Bind<IIPAValidationResultHelper>().To<IPAValidationResultHelper>().InSingletonScope();
            var selector = new RulesetValidatorSelector(kernel.Get<IIPAValidationRulesProvider>().GetEntrepriseValidationRules());
            var entreprise = new IPAEntreprise { IPA_EntrepriseId = 7, IPA_RaisonSocialeNom = "Boulangerie Tremblay", IPA_TypeRaisonSociale = 5 };

            var resultats = entreprise.ValidateEntityAsync(kernel.GetAll<IValidator<IPAEntreprise>>(), selector);
            var helper = kernel.Get<IIPAValidationResultHelper>();
            var messages = helper.ConvertToValidationMessages(helper.GetValidationErrorsAsync(resultats).Result);

            var message = Assert.Single(messages);
            Assert.Equal("EntrepriseTypeRaisonSocialeIsValid", message.Key);
            Assert.Equal(IPAEntityType.Entreprise, message.EntityType);
            Assert.Equal(7, message.EntityId);
        }
    }
}
