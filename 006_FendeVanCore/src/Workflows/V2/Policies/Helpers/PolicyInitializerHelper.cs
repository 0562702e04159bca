/*
 * Builds the starting contents of a policy from its product's configured initialization values. It
 * creates insureds with generated first names, links between those insureds, coverages, cov
 * options with nested child coverages, and transactions at both coverage and policy level.
 * InitializePolicyValues drives the whole flow; the private helpers turn each configuration entry
 * into an entity through the injected create-from-configuration helpers and attach it to its
 * parent. Insureds must be built first, because they fill a Guid-keyed map that the relation and
 * insured-coverage steps later read to turn configuration identifiers into the new Insured
 * objects. The policy passed in is changed in place and also returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.V2.Coverages.Helpers;
using FendeVan.Core.Workflows.V2.Insureds.Helpers;
using FendeVan.Core.Workflows.V2.Transactions.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Policies.Helpers
{
    /// <summary>
    /// Helper to initialize a new policy object.
    /// </summary>
    /// <seealso cref="FendeVan.Core.Workflows.V2.Policies.Helpers.IPolicyInitializerHelper" />
    [Bind]
    public class PolicyInitializerHelper : IPolicyInitializerHelper
    {
        /// <summary>
        /// Builds Transaction entities for both policy-level and coverage-level transaction
        /// configurations.
        /// </summary>
        private readonly ICreateTransactionFromConfigurationHelper _createTransactionFromConfigurationHelper;
        private readonly ICreateCoverageFromConfigurationHelper _createCoverageFromConfigurationHelper;
        private readonly ICreateInsuredFromConfigurationHelper _createInsuredFromConfigurationHelper;
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Produces the first name of each new insured from a running number and the policy's
        /// product code.
        /// </summary>
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        /// <summary>
        /// Supplies the policy's insured counter, which numbers the generated first names.
        /// </summary>
        private readonly IPolicyCountersHelper _policyCountersHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyInitializerHelper"/> class.
        /// </summary>
        /// <param name="createTransactionFromConfigurationHelper">The create transaction from configuration helper.</param>
        /// <param name="createCoverageFromConfigurationHelper">The create coverage from configuration helper.</param>
        /// <param name="createInsuredFromConfigurationHelper">The create insured from configuration helper.</param>
        /// <param name="currentInformationService">The current information service.</param>
        /// <param name="illustrationResourceTool">The illustration resource tool.</param>
        /// <param name="policyCountersHelper">The policy counters helper.</param>
        public PolicyInitializerHelper(ICreateTransactionFromConfigurationHelper createTransactionFromConfigurationHelper,
                                       ICreateCoverageFromConfigurationHelper createCoverageFromConfigurationHelper,
                                       ICreateInsuredFromConfigurationHelper createInsuredFromConfigurationHelper,
                                       ICurrentInformationService currentInformationService,
                                       IIllustrationResourceTool illustrationResourceTool,
                                       IPolicyCountersHelper policyCountersHelper)
        {
            _createTransactionFromConfigurationHelper = createTransactionFromConfigurationHelper;
            _createCoverageFromConfigurationHelper = createCoverageFromConfigurationHelper;
            _createInsuredFromConfigurationHelper = createInsuredFromConfigurationHelper;
            _currentInformationService = currentInformationService;
            _illustrationResourceTool = illustrationResourceTool;
            _policyCountersHelper = policyCountersHelper;
        }


        /// <summary>
        /// Initializes the policy Values from configuration.
        /// </summary>
        /// <param name="policyEntity">The policy entity.</param>
        /// <param name="policyProduct">The product.</param>		
        /// <returns>
        /// Returns the initialized policy object.
        /// </returns>
        public async Task<Policy> InitializePolicyValues(Policy policyEntity, PolicyProduct policyProduct = null)
        {
            // With no product passed, the current context's product is used; the cast below needs
            // its extension to be a PolicyProductOLifEExtension, or it throws
            // InvalidCastException.
            policyProduct = policyProduct ?? _currentInformationService.GetPolicyProduct();
            var policyProductConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;


            
            // The null-conditional covers a missing configuration section as well as missing
            // values; either way the policy comes back untouched.
            var policyInitializationValues = policyProductConfiguration.PolicyConfigurationSection?.PolicyInitializationValues;
            if (policyInitializationValues == null)
            {
                return policyEntity;
            }



            // Maps each insured configuration identifier to the Insured built from it, so later
            // steps can resolve configuration Guids to entities.
            var insuredEntityConfigurationMapping = new Dictionary<System.Guid, Insured>();
            foreach (var insuredConfiguration in policyInitializationValues.InsuredConfigurationList)
            {
                

                var insuredEntity = await CreateInsured(policyEntity, insuredConfiguration);
                // An insured whose configuration has no identifier is still added to the policy,
                // but no relation or insured coverage can refer to it.
                if (insuredConfiguration.InsuredConfigurationIdentifier.HasValue)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate identifier, which
                    // stops initialization with the earlier insureds already added to the policy.
                    insuredEntityConfigurationMapping.Add(insuredConfiguration.InsuredConfigurationIdentifier.Value,
                                                          insuredEntity);
                }

                policyEntity.Insureds.Add(insuredEntity);
            }



            // Relations run after every insured exists. Example: configurations A and B create two
            // insureds, and a relation with main A and related B adds a relation to A's
            // InsuredChildRelations with A as parent and B as child.
            foreach (var insuredRelationConfiguration in policyInitializationValues.RelationConfigurationSection.InsuredRelationConfigurationList)
            {
                Insured mainInsured = null;
                Insured relatedInsured = null;
                // TryGetValue leaves the out variable null for an unknown identifier, and the
                // check below then skips that relation without error.
                insuredEntityConfigurationMapping.TryGetValue(insuredRelationConfiguration.MainInsuredConfigurationIdentifier, out mainInsured);

                insuredEntityConfigurationMapping.TryGetValue(insuredRelationConfiguration.RelatedInsuredConfigurationIdentifier, out relatedInsured);
                if (mainInsured != null && relatedInsured != null)
                {
                    mainInsured.InsuredChildRelations.Add(new InsuredRelation
                    {
                        InsuredRelationType = insuredRelationConfiguration.InsuredType,
                        ParentInsured = mainInsured,
                        ChildInsured = relatedInsured
                    });
                }
            }


            // Plain coverages get their own transactions and then at most one insured-coverage
            // link.
            foreach (var coverageConfiguration in policyInitializationValues.CoverageConfigurationList)
            {
                var coverageEntity = await CreateCoverage(coverageConfiguration);

                coverageEntity = await CreateTransactionsAndAddToCoverageEntity(coverageEntity, coverageConfiguration);
                coverageEntity = await CreateInsuredCoverageAndAddToCoverageEntity(coverageEntity,
                                                                                   coverageConfiguration,
                                                                                   policyInitializationValues,
                                                                                   insuredEntityConfigurationMapping);

                policyEntity.Coverages.Add(coverageEntity);
            }


            // A cov option builds its child coverage tree before its own transactions; the
            // top-level cov option gets no insured-coverage link, only its children do.
            foreach (var coverageConfiguration in policyInitializationValues.CovOptionConfigurationList)
            {
                var coverageEntity = await CreateCoverage(coverageConfiguration);
                coverageEntity = await CreateChildCoveragesAndAddToCoverageEntity(coverageEntity, coverageConfiguration, policyInitializationValues, insuredEntityConfigurationMapping);
                coverageEntity = await CreateTransactionsAndAddToCoverageEntity(coverageEntity, coverageConfiguration);

                policyEntity.Coverages.Add(coverageEntity);
            }


            // Policy-level transactions come last and are attached to the policy itself, not to
            // any coverage.
            foreach (var transactionConfiguration in policyInitializationValues.TransactionConfigurationList)
            {
                var caseTransactionEntity = await CreateTransaction(transactionConfiguration);
                policyEntity.Transactions.Add(caseTransactionEntity);
            }

            return policyEntity;
        }

        /// <summary>
        /// Recursive: each child configuration goes through this same method, so the entity tree
        /// mirrors the configuration's nesting to any depth.
        /// </summary>
        private async Task<Coverage> CreateChildCoveragesAndAddToCoverageEntity(Coverage coverageEntity,
                                                                                CoverageConfiguration coverageConfiguration,
                                                                                FendeVan.Core.Models.ACORD2.Extensions.Policy.PolicyInitializationValues policyInitializationValues,
                                                                                Dictionary<System.Guid, Insured> insuredEntityConfigurationMapping)
        {
            // With no child configurations the coverage is returned as it was.
            if (coverageConfiguration.ChildCoverages.Any())
            {
                foreach (var childCoverageConfiguration in coverageConfiguration.ChildCoverages)
                {
                    var childCoverageEntity = await CreateCoverage(childCoverageConfiguration);
                    // A child's own children are built before its transactions and insured link,
                    // so the subtree is finished before it is attached to this coverage.
                    childCoverageEntity = await CreateChildCoveragesAndAddToCoverageEntity(childCoverageEntity, childCoverageConfiguration, policyInitializationValues, insuredEntityConfigurationMapping);
                    childCoverageEntity = await CreateTransactionsAndAddToCoverageEntity(childCoverageEntity, childCoverageConfiguration);
                    childCoverageEntity = await CreateInsuredCoverageAndAddToCoverageEntity(childCoverageEntity,
                                                                                            childCoverageConfiguration,
                                                                                            policyInitializationValues,
                                                                                            insuredEntityConfigurationMapping);
                    coverageEntity.ChildCoverages.Add(childCoverageEntity);
                }
            }

            return coverageEntity;
        }

        private async Task<Coverage> CreateTransactionsAndAddToCoverageEntity(Coverage coverageEntity,
                                                                              CoverageConfiguration coverageConfiguration)
        {
            // An empty transaction list leaves the coverage unchanged.
            if (coverageConfiguration.CaseTransactions.Any())
            {
                foreach (var coverageTransactionConfiguration in coverageConfiguration.CaseTransactions)
                {
                    var coverageTransaction = await this.CreateTransaction(coverageTransactionConfiguration);
                    coverageEntity.Transactions.Add(coverageTransaction);
                }
            }

            return coverageEntity;
        }

        private async Task<Insured> CreateInsured(Policy policyEntity,
                                                  InsuredConfiguration insuredConfiguration)
        {
            
            // The counter is read from the policy's helper for each insured, with null as the
            // second argument.
            int insuredCounter = await _policyCountersHelper.GetInsuredsCounter(policyEntity.PolicyId, null);

            // The name is numbered one past the counter; for example, a counter of 2 asks for the
            // name of insured number 3.
            var firstName = _illustrationResourceTool.GenerateInsuredFirstName(insuredCounter + 1, policyEntity.PolicyProductCode);
            Insured insuredEntity = _createInsuredFromConfigurationHelper.Create(insuredConfiguration);
            // The participant from the configuration helper is replaced: last name is empty, no
            // date of birth is set, age and gender come from the configuration, and the portfolio
            // comes from the policy.
            insuredEntity.Participant = new Participant
            {
                FirstName = firstName,
                LastName = string.Empty,
                DateOfBirth = null,
                HasDateOfBirth = false,
                Age = insuredConfiguration.Age,
                Gender = insuredConfiguration.Gender,
                Portfolio = policyEntity.Portfolio
            };

            return insuredEntity;
        }

        private async Task<Coverage> CreateCoverage(CoverageConfiguration coverageConfiguration)
        {
            // Declared async but awaits nothing, so it runs synchronously and returns an already
            // completed task wrapping the helper's result.
            Coverage coverageEntity = _createCoverageFromConfigurationHelper.Create(coverageConfiguration);
            return coverageEntity;
        }

        private async Task<Transaction> CreateTransaction(TransactionConfiguration transactionConfiguration)
        {
            // Like CreateCoverage, this runs synchronously and wraps the helper's result in a
            // completed task.
            Transaction transactionEntity = _createTransactionFromConfigurationHelper.Create(transactionConfiguration);
            return transactionEntity;
        }

        private async Task<Coverage> CreateInsuredCoverageAndAddToCoverageEntity(Coverage coverageEntity,
                                                                                 CoverageConfiguration coverageConfiguration,
            FendeVan.Core.Models.ACORD2.Extensions.Policy.PolicyInitializationValues policyInitializationValues,
            Dictionary<System.Guid, Insured> insuredEntityConfigurationMapping)
        {
            // The coverage is returned unlinked if its configuration has no identifier or if no
            // insured-coverage configuration names that identifier. Example: coverage
            // configuration C is linked only when some entry has CoverageConfigurationIdentifier
            // equal to C.
            if (!coverageConfiguration.CoverageConfigurationIdentifier.HasValue ||
                !policyInitializationValues.RelationConfigurationSection.InsuredCoverageConfigurationList.Any(x => x.CoverageConfigurationIdentifier == coverageConfiguration.CoverageConfigurationIdentifier))
            {
                return coverageEntity;
            }

            // Only the first matching insured-coverage entry is used; any later entries for the
            // same coverage are ignored.
            var insuredCoverageConfiguration = policyInitializationValues.RelationConfigurationSection.InsuredCoverageConfigurationList.Where(x => x.CoverageConfigurationIdentifier == coverageConfiguration.CoverageConfigurationIdentifier.Value).First();

            // The dictionary indexer throws KeyNotFoundException if the entry names an insured
            // identifier that no created insured was registered under.
            var insuredCoverageEntity = new InsuredCoverage
            {
                Insured = insuredEntityConfigurationMapping[insuredCoverageConfiguration.InsuredConfigurationIdentifier],
                Coverage = coverageEntity,
                InsuredType = insuredCoverageConfiguration.InsuredType
            };

            coverageEntity.InsuredCoverages.Add(insuredCoverageEntity);
            return coverageEntity;
        }
    }
}
