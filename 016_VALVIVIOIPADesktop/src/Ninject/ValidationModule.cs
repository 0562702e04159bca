/*
 * Registers the validator factory, the rules provider and the Portfolio validator as singletons.
 */
using FluentValidation;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Engines.Validation.Validators;
using FendeVan.Core.Models;
using Ninject.Modules;
using Ninject.Syntax;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class ValidationModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      Bind<IFendeVanValidatorFactory>().To<ValidatorFactory>().InSingletonScope();
      Bind<IValidationRulesProvider>().To<ValidationRulesProvider>().InSingletonScope();
      // Portfolio is the only model given an IValidator binding here, so this module supplies none
      // for other models.
      Bind<IValidator<Portfolio>>().To<PortfolioValidator>().InSingletonScope();
    }
  }
}
