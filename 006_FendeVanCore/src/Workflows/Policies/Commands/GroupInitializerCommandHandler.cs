/*
 * Populates a policy from its product configuration and makes no SaveChanges call of its own. It
 * sets the payment mode and primary dividend scale, then creates each configured insured through a
 * mediator request. Each insured's coverages and child coverages are built by a kernel-resolved
 * helper. It then copies the first death benefit, tax exemption and premium transactions, and all
 * configured rates. Client information, when present, is applied only to the first insured created
 * successfully and sets the face amount on that insured's coverage transactions. Failed insureds
 * or coverages are skipped without any message, so the returned policy may hold fewer items than
 * configured.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Coverages.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    [Bind]
    public class GroupInitializerCommandHandler : IAsyncRequestHandler<GroupInitializerCommand, GroupInitializerCommandResponse>
    {
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IOverrideInsuredHelper _overrideInsuredHelper;
        private readonly IPolicyCountersHelper _policyCountersHelper;
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public GroupInitializerCommandHandler(IMediator mediator
            , IIllustrationResourceTool illustrationResourceTool
            , IFendeVanKernel fendeVanKernel
            , IOverrideInsuredHelper overrideInsuredHelper
            , IPolicyCountersHelper policyCountersHelper)
        {
            _mediator = mediator;
            _illustrationResourceTool = illustrationResourceTool;
            _fendeVanKernel = fendeVanKernel;
            _overrideInsuredHelper = overrideInsuredHelper;
            _policyCountersHelper = policyCountersHelper;
        }

        public virtual async Task<GroupInitializerCommandResponse> HandleAsync(GroupInitializerCommand command)
        {
            var policy = command.Policy;
            var productConfiguration = command.PolicyProductConfiguration;

            // Ensures client overrides reach only one insured: the first whose creation succeeds,
            // since failed insureds come back null and are skipped.
            bool externalConfigurationApplied = false;

            policy.PaymentMode = productConfiguration.PaymentMode;
            // The dividend scale comes from the product definition's own configuration, not from
            // the PolicyProductConfiguration passed in; a null at any level of this chain throws
            // NullReferenceException.
            policy.PrimaryDividendScale = command.PolicyProduct.GetPolicyProductConfiguration().DefaultValuesConfiguration.DividendScaleConfiguration.PrimaryDividendScale;

            // Insureds are processed in configuration order, which decides who gets client
            // overrides, and the insured counter used for naming is read again on each pass.
            foreach (var insured in productConfiguration.InitializeInsuredsList)
            {
                var insuredEntity = await CreateInsuredEntity(insured, policy);

                if (insuredEntity != null)
                {
                    bool currentInsuredUsedExternalConfiguration = false;

                    // Example: with three configured insureds where the first fails to create, the
                    // second gets the override and face amount, and the third keeps its defaults.
                    if (command.ClientInformation != null && !externalConfigurationApplied)
                    {
                        _overrideInsuredHelper.Override(insuredEntity, command.ClientInformation, command.PolicyProduct, productConfiguration);
                        externalConfigurationApplied = true;
                        currentInsuredUsedExternalConfiguration = true;
                    }

                    foreach (var coverage in insured.CoveragesList)
                    {
                        // Each configured coverage is mapped by AutoMapper onto a fresh
                        // CoverageConfiguration, the type the coverage helper accepts; client
                        // information is passed along only for the insured that took the override.
                        var coverageConfiguration = new CoverageConfiguration();

                        AutoMapper.Mapper.Map(coverage, coverageConfiguration);

                        // ReSharper disable once AssignNullToNotNullAttribute
                        insuredEntity = await CreateCoverageEntityAndToInsuredEntityAsync(coverageConfiguration, currentInsuredUsedExternalConfiguration ? command.ClientInformation : null, insuredEntity, policy);

                    }

                    // The insured is added after all its coverages have been processed, even if
                    // every coverage failed.
                    policy.Insureds.Add(insuredEntity);
                }
            }

            // Only the first case transaction of each type is used; later ones of the same type
            // are ignored, and an absent type adds nothing.
            var deathBenefit = productConfiguration.PolicyConfiguration.CaseTransactions.FirstOrDefault(ct => ct.TransactionType == TransactionType.DeathBenefitOption);

            var taxExemption =
                productConfiguration.PolicyConfiguration.CaseTransactions.FirstOrDefault(
                    ct => ct.TransactionType == TransactionType.TaxExemptionStrategy);

            var premiumTransaction =
                productConfiguration.PolicyConfiguration.CaseTransactions.FirstOrDefault(
                    ct => ct.TransactionType == TransactionType.PremiumAmount);

            if (deathBenefit != null)
            {
                // Death benefit copies its amount, subtype and mnemonic start and end ages.
                policy.Transactions.Add(new Transaction()
                {
                    Amount = deathBenefit.Amount,
                    TransactionType = TransactionType.DeathBenefitOption,
                    SubType = deathBenefit.SubType,
                    MnemonicStartAge = deathBenefit.MnemonicStartAge,
                    MnemonicEndAge = deathBenefit.MnemonicEndAge
                });
            }

            if (taxExemption != null)
            {
                // Tax exemption carries only its type and subtype; no amount is copied from the
                // configuration.
                policy.Transactions.Add(new Transaction()
                {
                    TransactionType = TransactionType.TaxExemptionStrategy,
                    SubType = taxExemption.SubType
                });
            }

            if (premiumTransaction != null)
            {
                // Premium copies the full schedule: frequency, year range, amount, unit and solve
                // type.
                policy.Transactions.Add(new Transaction()
                {
                    TransactionType = premiumTransaction.TransactionType,
                    SubType = premiumTransaction.SubType,
                    Frequency = premiumTransaction.Frequency,
                    StartYear = premiumTransaction.StartYear,
                    EndYear = premiumTransaction.EndYear,
                    Amount = premiumTransaction.Amount,
                    Unit = premiumTransaction.Unit,
                    SolveType = premiumTransaction.SolveType
                });
            }

            // Every configured rate becomes one policy Rate, with the configuration's type,
            // subtype and mode and its start and end years as the year range.
            foreach (var rateConfiguration in productConfiguration.PolicyConfiguration.Rates.ToList())
            {
                policy.Rates.Add(new Rate()
                {
                    InterestRateType = rateConfiguration.Type,
                    InterestRateSubType = rateConfiguration.SubType,
                    Value = rateConfiguration.Rate,
                    InterestRateMode = rateConfiguration.InterestRateMode,
                    FromYear = rateConfiguration.StartYear,
                    ToYear = rateConfiguration.EndYear
                });
            }

            // The response wraps the same policy instance that came in, so the caller's object
            // already holds every change made above.
            return new GroupInitializerCommandResponse
            {
                Policy = policy
            };
        }

        /// <summary>
        /// Creates one insured through the mediator and returns null when the request reports an
        /// error, which makes HandleAsync skip that insured.
        /// </summary>
        protected virtual async Task<Insured> CreateInsuredEntity(InsuredConfiguration insuredConfiguration, Policy policy)
        {
            // A missing IsOwner counts as not the owner.
            bool isOwner = insuredConfiguration.IsOwner.HasValue ? insuredConfiguration.IsOwner.Value : false;

            // The counter is read for every insured but used only for non-owner names, which get
            // counter + 1; for example, a counter of 2 asks for the third insured's name.
            var insuredsCounter = await _policyCountersHelper.GetInsuredsCounter(policy.PolicyId);

            var responseCreateInsured = await _mediator.RequestAsync(new CreateInsuredFromConfigurationCommand()
            {
                PolicyId = policy.PolicyId,
                InsuredFirstName = isOwner ? _illustrationResourceTool.GenerateOwnerFirstName(policy.PolicyProductCode) : _illustrationResourceTool.GenerateInsuredFirstName(insuredsCounter + 1, policy.PolicyProductCode),
                InsuredConfiguration = insuredConfiguration
            });

            // On success the insured's participant is linked to the policy's portfolio, so
            // Participant must be non-null whenever the request succeeds.
            var insuredEntity = responseCreateInsured.HasError() ? null : responseCreateInsured.Data.Insured;
            if (insuredEntity != null)
                insuredEntity.Participant.Portfolio = policy.Portfolio;

            return insuredEntity;
        }

        /// <summary>
        /// Builds a coverage and its children and attaches them to the insured or the policy; it
        /// returns the insured it was given in every case, so the caller's reassignment keeps the
        /// same reference.
        /// </summary>
        protected virtual async Task<Insured> CreateCoverageEntityAndToInsuredEntityAsync(CoverageConfiguration coverageConfiguration, ClientInformation clientInformation, Insured insured, Policy policy)
        {
            //Overriden Face Amount
            if (clientInformation != null && clientInformation.FaceAmount != 0)
            {
                // A non-zero client face amount replaces the amount on each of this coverage's own
                // case transactions before the coverage is built; zero means no override, and
                // child coverage transactions are left unchanged.
                foreach (var coverageTransaction in coverageConfiguration.CaseTransactions)
                {
                    coverageTransaction.Amount = (decimal)clientInformation.FaceAmount;
                }
            }

            Coverage coverageEntity;

            // If the parent coverage cannot be created, the insured is returned as it was and none
            // of the children are attempted.
            try
            {
                //Create Coverage
                coverageEntity = await _fendeVanKernel.Get<ICreateCoverageFromConfigurationHelper>().Create(policy.PolicyId, coverageConfiguration);
            }
            catch (Core.Workflows.Common.Exceptions.HelperException)
            {
                return insured;
            }

            // Children are built against the same policy id; each child that fails is skipped
            // while its siblings are still created.
            foreach (var childCoverageConfiguration in coverageConfiguration.ChildCoverages)
            {
                Coverage childCoverageEntity;

                try
                {
                    childCoverageEntity = await _fendeVanKernel.Get<ICreateCoverageFromConfigurationHelper>().Create(policy.PolicyId, childCoverageConfiguration);
                }
                catch (Core.Workflows.Common.Exceptions.HelperException)
                {
                    continue;
                }

                // Each child is placed by the same rule as its parent and is also linked under the
                // parent's ChildCoverages.
                SetInsuredCoverageForInsured(insured, childCoverageEntity, childCoverageConfiguration, policy);
                coverageEntity.ChildCoverages.Add(childCoverageEntity);
            }

            //Create InsuredCoverage

            SetInsuredCoverageForInsured(insured, coverageEntity, coverageConfiguration, policy);

            return insured;
        }

        /// <summary>
        /// Decides where a coverage is attached. A plain Coverage, or a CovOption with no
        /// configured children, becomes an InsuredCoverage on the insured, typed Other for a
        /// CovOption and with the insured's own type otherwise. Any other case goes on the policy's
        /// coverage list, including a CovOption with children and any other coverage type. Example:
        /// a CovOption configured with two children goes to the policy, while each child is judged
        /// by its own type.
        /// </summary>
        protected virtual void SetInsuredCoverageForInsured(Insured insuredEntity, Coverage coverageEntity, CoverageConfiguration coverageConfiguration, Policy policy)
        {
            if (coverageEntity.CoverageType == Models.Constants.CoverageType.Coverage || (coverageEntity.CoverageType == Models.Constants.CoverageType.CovOption
                && !coverageConfiguration.ChildCoverages.Any()))
            {
                var insuredCoverage = new InsuredCoverage
                {
                    InsuredType = coverageEntity.CoverageType == Models.Constants.CoverageType.CovOption ? Models.Constants.InsuredType.Other : insuredEntity.InsuredType,
                    Coverage = coverageEntity
                };

                insuredEntity.InsuredCoverages.Add(insuredCoverage);
            }
            else
            {
                policy.Coverages.Add(coverageEntity);
            }
        }
    }
}
