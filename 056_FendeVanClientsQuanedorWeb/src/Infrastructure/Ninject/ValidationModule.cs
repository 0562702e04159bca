/*
 * Registers the validation, adjustment and limitation engines and the ShortBus handlers that drive
 * them. Load first binds the validators through IPAValidationModuleBindings, then the factories,
 * adjustors, limitators and command and query handlers, all as singletons. Factories and several
 * providers use Rebind so they replace bindings already in the kernel. Services with more than one
 * implementation, such as the coverage adjustors and validators, are told apart by name.
 */
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Adjustors;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Engines.Limitation.Limitators;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Core.Engines.Adjustment;
using FendeVan.Core.Engines.Adjustment.Adjustors;
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Queries;
using Ninject.Modules;
using ShortBus;
using InsuredValidator = FendeVan.Core.Engines.Validation.Validators.InsuredValidator;
using OptionalBenefit = FendeVan.Clients.Quanedor.Web.Models.OptionalBenefit;
using OptionalBenefitValidator = FendeVan.Core.Engines.Validation.Validators.OptionalBenefitValidator;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class ValidationModule : NinjectModule
    {
        public override void Load()
        {
            IPAValidationModuleBindings();

            // Rebind where the core's [Bind] attributes bind the service too, so that one binding stands.
            Rebind<IFendeVanAdjustorFactory>().To<FendeVan.Core.Engines.Adjustment.AdjustorFactory>().InSingletonScope();
            Bind<IIPAAdjustmentRulesProvider>().To<IPAAdjustmentRulesProvider>().InSingletonScope();
            Bind<IAdjustor<Portfolio>>().To<FendeVan.Core.Engines.Adjustment.Adjustors.PortfolioAdjustor>().InSingletonScope();
            // Two adjustors are bound for Coverage, named "Coverage" here and "OptionalBenefit"
            // below. A caller must ask by name, since an unnamed request would find two bindings.
            Bind<IAdjustor<Coverage>>().To<CoverageAdjustor>().InSingletonScope().Named("Coverage");
            // The names here are literal strings equal to the type names, which is the same text
            // that nameof produces in the validator bindings.
            Bind<IAdjustor<IPAEpargne>>().To<DepotAdjustor>().InSingletonScope().Named("IPAEpargne");
            Bind<IAdjustor<IPAParticipation>>().To<ParticipationAdjustor>().InSingletonScope().Named("IPAParticipation");
            // Rebind replaces any existing binding for the insured and insured-coverage adjustors
            // rather than adding a second one.
            Rebind<IAdjustor<Insured>>().To<InsuredAdjustor>().InSingletonScope();
            Rebind<IAdjustor<InsuredCoverage>>().To<InsuredCoverageAdjustor>().InSingletonScope();
            // nameof takes the simple name of the aliased web model, so this name is
            // "OptionalBenefit" whatever namespace the alias points to.
            Bind<IAdjustor<Coverage>>().To<OptionalBenefitAdjustor>().InSingletonScope().Named(nameof(OptionalBenefit));
            Bind<IAdjustor<Policy>>().To<PolicyAdjustor>().InSingletonScope();
            
            Rebind<ILimitatorFactory>().To<LimitatorFactory>().InSingletonScope();
            Bind<ILimitator>().To<IPAPolicyProductLimitator>().InSingletonScope().Named("PolicyProductLimitator");

            // These command handlers cover policy validation and the adjustment passes that run
            // before and after calculation.
            Bind<IAsyncRequestHandler<IPAValidatePolicyCommand, IPAValidatePolicyCommandResponse>>().To<IPAValidatePolicyCommandHandler>().InSingletonScope();

            Bind<IAsyncRequestHandler<ValidatePolicyPostCalcCommand, ValidatePolicyPostCalcCommandResponse>>().To<ValidatePolicyPostCalcCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<AdjustEntityPostCalcCommand, AdjustEntityPostCalcCommandResponse>>().To<AdjustEntityPostCalcCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<AdjustEntityPreCalcCommand, AdjustEntityPreCalcCommandResponse>>().To<AdjustEntityPreCalcCommandHandler>().InSingletonScope();

            // This unnamed binding and QueryHandlerModule's binding named after the Wealth group
            // serve the same two interfaces.
            Bind<IAsyncRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>, IRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>>().To<PolicyLimitQueryHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<IPAPolicyLimitQuery, IPAPolicyLimitQueryResponse>>().To<IPAPolicyLimitQueryHandler>().InSingletonScope();
            // Only the synchronous interface is bound for the access query.
            Bind<IRequestHandler<IPAPolicyAccessQuery, IPAPolicyAccessQueryResponse>>().To<IPAPolicyAccessQueryHandler>().InSingletonScope();

        }

        /// <summary>
        /// Binds the validator factory, the rules providers and one validator per entity type. The
        /// savings, participation and coverage validators carry names, and IPACoverageEx gets two
        /// validators.
        /// </summary>
        private void IPAValidationModuleBindings()
        {
            // Rebind where the core's [Bind] attributes bind the service too.
            Rebind<IFendeVanValidatorFactory>().To<FendeVan.Core.Engines.Validation.ValidatorFactory>().InSingletonScope();
            Rebind<IValidationRulesProvider>().To<ValidationRulesProvider>().InSingletonScope();

            // Portfolio, policy, insured and the other single validators take plain bindings, so
            // resolving by type alone finds them.
            Bind<IValidator<Portfolio>>().To<PortfolioValidator>().InSingletonScope();
            Rebind<IIPAValidationRulesProvider>().To<IPAValidationRulesProvider>().InSingletonScope();
            Bind<IValidator<IPAPolicyEx>>().To<PolicyValidator>().InSingletonScope();
            Bind<IValidator<Insured>>().To<InsuredValidator>().InSingletonScope();
            Bind<IValidator<IPAEpargne>>().To<DepotValidator>().InSingletonScope().Named(nameof(IPAEpargne));
            Bind<IValidator<IPAParticipation>>().To<ParticipationValidator>().InSingletonScope().Named(nameof(IPAParticipation));
            Bind<IValidator<InsuredCoverage>>().To<InsuredCoverageValidator>().InSingletonScope();
            Bind<IValidator<RenseignementProfessionnel>>().To<RenseignementsProfessionnelsValidator>().InSingletonScope();
            Bind<IValidator<IPAEntreprise>>().To<EntrepriseValidator>().InSingletonScope();
            // Two validators share IPACoverageEx, named "IPACoverageEx" and "OptionalBenefit", so
            // resolving either one needs its name.
            Bind<IValidator<IPACoverageEx>>().To<CoverageValidator>().InSingletonScope().Named(nameof(IPACoverageEx));
            Bind<IValidator<IPACoverageEx>>().To<OptionalBenefitValidator>().InSingletonScope().Named(nameof(OptionalBenefit));
            // The coverage validator's preferential offer rules.
            Bind<IOffrePreferentielleHelper>().To<OffrePreferentielleHelper>().InSingletonScope();
        }
    }
}
