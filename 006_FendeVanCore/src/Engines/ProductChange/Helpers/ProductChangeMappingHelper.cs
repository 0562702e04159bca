/*
 * Copies the parts of an old policy onto a new one during a product change: insureds with their
 * child trees, base coverages rebuilt from product configuration, other top-level coverages with
 * their children and transactions, policy transactions and rates. Each public method picks items
 * from the old policy, narrows them with an optional filter, and copies each one through the
 * shared mapper plus optional caller actions. It then attaches the copy to the new policy. An
 * instance dictionary records which new insured each old insured became, and coverage mapping
 * reads it to rebuild insured-coverage links, so insureds must be mapped first on the same
 * instance.
 */
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Coverages.Commands.Helpers;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ACORD2 = FendeVan.Core.Models.ACORD2;
using Constants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    public class ProductChangeMappingHelper : IProductChangeMappingHelper
    {
        private readonly IPolicySpecificMediatorHelper _policySpecificMediatorHelper;
        private readonly IProductChangeMapper _productChangeMapper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICreateRateDefaultHelper _createRateDefaultHelper;
        /// <summary>
        /// Filled by MapInsured and read by MapCoverageAndInsureds; it lives as long as this
        /// helper, so mapping the same old insured twice on one instance makes Dictionary.Add throw
        /// for the duplicate key.
        /// </summary>
        private readonly IDictionary<Insured, Insured> _insuredMappings;

        public ProductChangeMappingHelper(
            IPolicySpecificMediatorHelper policySpecificMediatorHelper,
            IProductChangeMapper productChangeMapper,
            IFendeVanKernel fendeVanKernel,
            ICreateRateDefaultHelper createRateDefaultHelper)
        {
            _policySpecificMediatorHelper = policySpecificMediatorHelper;
            _productChangeMapper = productChangeMapper;
            _fendeVanKernel = fendeVanKernel;
            _createRateDefaultHelper = createRateDefaultHelper;

            _insuredMappings = new Dictionary<Insured, Insured>();
        }

        public async Task MapInsureds(
            Policy oldPolicy,
            Policy newPolicy,
            List<Action<Insured, Insured>> mappings = null,
            Func<Policy, Insured, bool> filter = null)
        {
            // Only root insureds are taken because MapInsured recurses into children; selecting
            // children here as well would map them twice and hit the duplicate key.
            var insuredsToMap = oldPolicy.Insureds.Where(i => !i.InsuredParentRelations.Any());

            if (filter != null)
            {
                // The filter gets the old policy and each candidate; ToList materialises the
                // result, while the unfiltered query stays lazy.
                insuredsToMap = insuredsToMap.Where(insured => filter(oldPolicy, insured)).ToList();
            }

            foreach (var insuredInstance in insuredsToMap)
            {
                MapInsured(insuredInstance, newPolicy, mappings);
            }
        }

        public async Task MapBaseCoverages(
            Policy oldPolicy,
            Policy newPolicy,
            ACORD2.PolicyProduct policyProduct,
            List<Action<Coverage, Coverage>> mappings = null,
            Func<Policy, Coverage, bool> filter = null)
        {
            // Base coverages are not copied but recreated from the target product's configuration;
            // MapCoverages excludes the base product code, so the two sets never overlap.
            var coveragesToMap = oldPolicy.Coverages.Where(c => c.CoverageType == Constants.CoverageType.Coverage && c.ProductCode == Constants.CoverageProductCode.Base);

            if (filter != null)
            {
                coveragesToMap = coveragesToMap.Where(coverage => filter(oldPolicy, coverage)).ToList();
            }

            // The cast throws if the product's extension is of another type; the same coverage
            // configuration is used for every base coverage.
            var policyProductConfiguration = ((ACORD2.Extensions.PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;
            var coverageConfiguration = policyProductConfiguration.CoverageConfiguration;

            foreach (var coverage in coveragesToMap)
            {
                await MapBaseCoverage(coverage, newPolicy, coverageConfiguration, mappings);
            }
        }

        public async Task MapCoverages(
            Policy oldPolicy,
            Policy newPolicy,
            List<Action<Coverage, Coverage>> mappings = null,
            Func<Policy, Coverage, bool> filter = null)
        {
            // Only top-level non-base coverages are chosen; their children are reached through the
            // recursion in MapCoverage.
            var coveragesToMap = oldPolicy.Coverages.Where(c =>
                c.ParentCoverageId == null
                && c.ProductCode != Constants.CoverageProductCode.Base);

            if (filter != null)
            {
                coveragesToMap = coveragesToMap.Where(coverage => filter(oldPolicy, coverage)).ToList();
            }

            foreach (var coverage in coveragesToMap)
            {
                MapCoverage(coverage, newPolicy, mappings);
            }
        }

        public async Task MapPolicyTransactions(
            Policy oldPolicy,
            Policy newPolicy,
            List<Action<Transaction, Transaction>> mappings = null,
            Func<Policy, Transaction, bool> filter = null)
        {
            var transactionsToMap = oldPolicy.Transactions;

            if (filter != null)
            {
                transactionsToMap = transactionsToMap.Where(transaction => filter(oldPolicy, transaction)).ToList();
            }

            foreach (var transaction in transactionsToMap)
            {
                var mappedTransaction = MapTransaction(transaction, newPolicy, mappings);
                // MapTransaction does not attach its result, so policy-level transactions are
                // added here, while coverage transactions are attached to their coverage instead.
                newPolicy.Transactions.Add(mappedTransaction);
            }
        }

        public async Task MapRates(
            Policy oldPolicy,
            Policy newPolicy,
            List<Action<Rate, Rate>> mappings = null,
            Func<Policy, Rate, bool> filter = null)
        {
            var rates = oldPolicy.Rates;

            // First add any portfolio rates.
            // Note that there might not be any rates with this subtype.
            if (rates.Any(r => r.InterestRateSubType == Constants.InterestRateSubType.Portfolio))
            {
                var defaultRates = await _createRateDefaultHelper.CreateDefaultWithType(
                    newPolicy,
                    Constants.InterestRateType.Primary,
                    Constants.InterestRateSubType.Portfolio);

                foreach (var rate in defaultRates)
                {
                    newPolicy.Rates.Add(rate);
                }
            }

            // Rate filter and mappings are only applied to non-portfolio rates.
            var ratesToMap = rates.Where(r => r.InterestRateSubType != Constants.InterestRateSubType.Portfolio);

            if (filter != null)
            {
                ratesToMap = ratesToMap.Where(rate => filter(oldPolicy, rate)).ToList();
            }

            foreach (var rate in ratesToMap)
            {
                var mappedRate = MapInterestRate(rate, newPolicy, mappings);
                newPolicy.Rates.Add(mappedRate);
            }
        }

        private Insured MapInsured(Insured oldInsured, Policy newPolicy, List<Action<Insured, Insured>> mappings = null)
        {
            // After the mapper creates the copy, Policy and Participant are set explicitly so the
            // copy refers to the new policy's objects.
            var mappedInsured = _productChangeMapper.GetProductChangeAutoMapper().Map<Insured>(oldInsured);
            mappedInsured.Policy = newPolicy;
            mappedInsured.Participant = MapParticipant(oldInsured.Participant, newPolicy);

            // Children are mapped depth-first with the same actions. Each child is added to the
            // new policy and the dictionary within its own call, so children come before their
            // parent in both. The relation type is copied from the old relation.
            foreach (var childRelation in oldInsured.InsuredChildRelations)
            {
                var child = childRelation.ChildInsured;

                var mappedChild = MapInsured(child, newPolicy, mappings);

                var mappedInsuredParentChild = new InsuredRelation { ParentInsured = mappedInsured, ChildInsured = mappedChild, InsuredRelationType = childRelation.InsuredRelationType };
                mappedInsured.InsuredChildRelations.Add(mappedInsuredParentChild);
                mappedChild.InsuredParentRelations.Add(mappedInsuredParentChild);
            }

            // Caller actions run after the child relations are rebuilt, so they can see the mapped
            // children.
            if (mappings != null)
            {
                foreach (var mapping in mappings)
                {
                    mapping(oldInsured, mappedInsured);
                }
            }

            newPolicy.Insureds.Add(mappedInsured);

            // Recorded so that later coverage mapping can link the new coverages to this insured.
            _insuredMappings.Add(oldInsured, mappedInsured);

            return mappedInsured;
        }

        private Participant MapParticipant(Participant oldParticipant, Policy newPolicy)
        {
            var mappedParticipant = _productChangeMapper.GetProductChangeAutoMapper().Map<Participant>(oldParticipant);
            // The participant is tied to the new policy's portfolio.
            mappedParticipant.Portfolio = newPolicy.Portfolio;
            return mappedParticipant;
        }

        private async Task<Coverage> MapBaseCoverage(
            Coverage oldCoverage,
            Policy newPolicy,
            ACORD2.Extensions.CoverageConfiguration coverageConfiguration,
            List<Action<Coverage, Coverage>> mappings = null)
        {
            // A fresh coverage is built for the new policy id from configuration. Only the insured
            // links and the caller actions are carried over from the old coverage; its children
            // and transactions are not copied.
            var mappedCoverage = await _fendeVanKernel.Get<CreateCoverageFromConfigurationHelper>().Create(newPolicy.PolicyId, coverageConfiguration);
            mappedCoverage.Policy = newPolicy;

            MapCoverageAndInsureds(oldCoverage, mappedCoverage);

            if (mappings != null)
            {
                foreach (var mapping in mappings)
                {
                    mapping(oldCoverage, mappedCoverage);
                }
            }

            newPolicy.Coverages.Add(mappedCoverage);

            return mappedCoverage;
        }

        private Coverage MapCoverage(
            Coverage oldCoverage,
            Policy newPolicy,
            List<Action<Coverage, Coverage>> mappings = null)
        {
            var mappedCoverage = _productChangeMapper.GetProductChangeAutoMapper().Map<Coverage>(oldCoverage);
            mappedCoverage.Policy = newPolicy;

            MapCoverageAndInsureds(oldCoverage, mappedCoverage);

            // Each child is also added to the new policy's coverages within its own call, so the
            // flat list holds children as well as parents, children first.
            foreach (var childCoverage in oldCoverage.ChildCoverages)
            {
                var mappedChildCoverage = MapCoverage(childCoverage, newPolicy, mappings);
                mappedChildCoverage.ParentCoverage = mappedCoverage;
                mappedCoverage.ChildCoverages.Add(mappedChildCoverage);
            }

            foreach (var transaction in oldCoverage.Transactions)
            {
                // Coverage transactions are mapped without caller actions, since the actions given
                // here are for coverages, and they are attached to the coverage rather than to the
                // policy's transaction list.
                var mappedTransaction = MapTransaction(transaction, newPolicy);
                mappedTransaction.Coverage = mappedCoverage;

                mappedCoverage.Transactions.Add(mappedTransaction);
            }

            if (mappings != null)
            {
                foreach (var mapping in mappings)
                {
                    mapping(oldCoverage, mappedCoverage);
                }
            }

            newPolicy.Coverages.Add(mappedCoverage);

            return mappedCoverage;
        }

        private Transaction MapTransaction(
            Transaction oldTransaction,
            Policy newPolicy,
            List<Action<Transaction, Transaction>> mappings = null)
        {
            // Only Policy is set; the caller decides where the transaction is attached.
            var mappedTransaction = _productChangeMapper.GetProductChangeAutoMapper().Map<Transaction>(oldTransaction);
            mappedTransaction.Policy = newPolicy;

            if (mappings != null)
            {
                foreach (var mapping in mappings)
                {
                    mapping(oldTransaction, mappedTransaction);
                }
            }

            return mappedTransaction;
        }

        private Rate MapInterestRate(
            Rate oldRate,
            Policy newPolicy,
            List<Action<Rate, Rate>> mappings = null)
        {
            var mappedRate = _productChangeMapper.GetProductChangeAutoMapper().Map<Rate>(oldRate);
            mappedRate.Policy = newPolicy;

            if (mappings != null)
            {
                foreach (var mapping in mappings)
                {
                    mapping(oldRate, mappedRate);
                }
            }

            return mappedRate;
        }

        private void MapCoverageAndInsureds(Coverage oldCoverage, Coverage newCoverage)
        {
            foreach (var oldInsuredCoverage in oldCoverage.InsuredCoverages)
            {
                var oldInsured = oldInsuredCoverage.Insured;
                Insured mappedInsured = null;

                // Links to an old insured that was never mapped, for example because it was
                // filtered out or because MapInsureds did not run first, are silently dropped.
                if (_insuredMappings.TryGetValue(oldInsured, out mappedInsured))
                {
                    var insuredCoverage = new InsuredCoverage
                    {
                        Insured = mappedInsured,
                        Coverage = newCoverage,
                        InsuredType = oldInsuredCoverage.InsuredType,
                    };

                    // The new link is added on both sides so that the coverage and the insured
                    // each reach it.
                    newCoverage.InsuredCoverages.Add(insuredCoverage);
                    mappedInsured.InsuredCoverages.Add(insuredCoverage);
                }
            }
        }
    }
}
