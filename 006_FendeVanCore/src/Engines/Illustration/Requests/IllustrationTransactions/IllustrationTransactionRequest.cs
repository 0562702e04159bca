namespace FendeVan.Core.Engines.Illustration.Requests.IllustrationTransactions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;

    using FendeVan.Core.Engines.Illustration.Requests.Helpers;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.ACORD2;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Workflows.PolicyProducts.Extensions;
    using FendeVan.Core.Engines.Illustration.Helpers;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;

    /// <summary>
    /// Fills a Candidate Illustration Request Txn element with values from the Policy entity
    /// </summary>
    [Bind]
    public class IllustrationTransactionRequest : IIllustrationTransactionRequest
    {
        /// <summary>
        /// Used to find the oldest insured on a coverage when the coverage runs to maturity age.
        /// </summary>
        private readonly IAgeFromInsuredHelper _ageFromInsuredHelper;

        /// <summary>
        /// The Tx Life Helper
        /// </summary>
        private readonly ITxLifeHelper _txLifeHelper;

        /// <summary>
        /// The Xml Helper
        /// </summary>
        private readonly IXmlHelper _xmlHelper;

        /// <summary>
        /// List of transaction types that should not be filled in at policy level
        /// </summary>
        private readonly List<TransactionType> _transactionTypesToExcludeAtPolicyLevel = new List<TransactionType>
        {
            TransactionType.TaxRate
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="IllustrationTransactionRequest"/> class
        /// </summary>
        /// <param name="txLifeHelper">The Tx Life Helper</param>
        /// <param name="xmlHelper">The XML Helper</param>
        /// <param name="ageFromInsuredHelper">The age from insured helper</param>
        public IllustrationTransactionRequest(
            ITxLifeHelper txLifeHelper, IXmlHelper xmlHelper, IAgeFromInsuredHelper ageFromInsuredHelper)
        {
            _txLifeHelper = txLifeHelper;
            _xmlHelper = xmlHelper;
            _ageFromInsuredHelper = ageFromInsuredHelper;
        }

        /// <summary>
        /// Adds any transactions that are at Coverage level in the PolicyEntity to the IllustrationRequest element
        /// </summary>
        /// <param name="request">The illustration request XML</param>
        /// <param name="policyEntity">The Policy Entity</param>
        /// <param name="policyProduct">The Policy Product</param>
        /// <param name="policyIssueDate">The policy issue date</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        public void FillIllustrationTransactionsFromCoverage(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            // A request without this element gets no transactions, and the call returns without
            // error.
            var illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            if (illustrationRequestElement == null)
            {
                return;
            }

            // Only plain coverages that carry at least one transaction are visited. Each
            // coverage's transactions are added after any already present under the request
            // element.
            var coverageEntitiesWithTransactions = policyEntity.Coverages
                .Where(c => c.CoverageType == CoverageType.Coverage && c.Transactions.Any());
            foreach (var coverageEntity in coverageEntitiesWithTransactions)
            {
                this.FillIllustrationTransactionsFromCoverage(
                    illustrationRequestElement, coverageEntity, policyProduct, policyIssueDate, ageCalculationMethod);
            }
        }

        /// <summary>
        /// Adds any transactions that are at Policy level in the PolicyEntity to the IllustrationRequest element
        /// </summary>
        /// <param name="request">The illustration request XML</param>
        /// <param name="policyEntity">The Policy Entity</param>
        /// <param name="policyProduct">The Policy Product</param>
        /// <param name="policyIssueDate">The policy issue date</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        public void FillIllustrationTransactionsFromPolicy(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            var illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            if (illustrationRequestElement == null)
            {
                return;
            }

            // Each transaction becomes one new IllustrationTxn. The elements are appended in the
            // policy's transaction order.
            foreach (var transactionEntity in policyEntity.Transactions)
            {
                if (this._transactionTypesToExcludeAtPolicyLevel.Contains(transactionEntity.TransactionType))
                {
                    continue;
                }

                var illustrationTransaction = new XElement("IllustrationTxn");
                this.FillIllustrationTransaction(illustrationTransaction, transactionEntity);

                if (transactionEntity.StartYear.HasValue)
                {
                    // Start and end years are 1-based policy years. Year 1 maps to the issue date
                    // itself, so an issue date of 2020-03-15 with StartYear 3 gives 2022-03-15.
                    var txStartDate = policyIssueDate.AddYears(transactionEntity.StartYear.Value - 1);
                    this._xmlHelper.FillOrCreateChild(
                        illustrationTransaction, "StartDate", this._txLifeHelper.FormatDate(txStartDate));
                }
                // EndYear uses the same 1-based rule as StartYear. A missing year leaves its date
                // element out.
                if (transactionEntity.EndYear.HasValue)
                {
                    var txEndDate = policyIssueDate.AddYears(transactionEntity.EndYear.Value - 1);
                    this._xmlHelper.FillOrCreateChild(
                        illustrationTransaction, "EndDate", this._txLifeHelper.FormatDate(txEndDate));
                }

                illustrationRequestElement.Add(illustrationTransaction);
            }
        }

        /// <summary>
        /// Adds the transactions of a coverage to the illustration request, tagged with the coverage Id
        /// </summary>
        /// <param name="illustrationRequestElement">The illustration request element</param>
        /// <param name="coverageEntity">The Coverage Entity</param>
        /// <param name="policyProduct">The Policy Product</param>
        /// <param name="policyIssueDate">The policy issue date</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        private void FillIllustrationTransactionsFromCoverage(XElement illustrationRequestElement, Coverage coverageEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            // Every transaction of the coverage gets the same StartDate and EndDate, taken from
            // the coverage and not from the transaction's own years.
            foreach (var transactionEntity in coverageEntity.Transactions)
            {
                var illustrationTransactionElement = new XElement("IllustrationTxn");
                // The CoverageID attribute ties the transaction to its coverage in the request.
                illustrationTransactionElement.SetAttributeValue(
                    "CoverageID", this._xmlHelper.FormatIdentifier(typeof(Coverage), coverageEntity.CoverageId.ToString()));
                
                this.FillIllustrationTransaction(illustrationTransactionElement, transactionEntity);
                // If no coverage product matches the identifier, no dates are written and the
                // transaction is still added.
                var coverageProduct = policyProduct.LifeProduct.CoverageProductList.AsQueryable()
                    .FilterByCoverageUniqueIdentifier(coverageEntity.CoverageProductIdentifier()).FirstOrDefault();
                if (coverageProduct != null)
                {
                    this._xmlHelper.FillOrCreateChild(illustrationTransactionElement, "StartDate", this._txLifeHelper.FormatDate(policyIssueDate));

                    // Early termination with a duration ends the coverage that many whole years
                    // after issue, with no 1-based offset. Duration 10 from 2020-03-15 gives
                    // 2030-03-15.
                    if (coverageEntity.EarlyCoverageTermination && coverageEntity.CoverageDuration.HasValue)
                    {
                        var txEndDate = policyIssueDate.AddYears(coverageEntity.CoverageDuration.Value);
                        this._xmlHelper.FillOrCreateChild(illustrationTransactionElement, "EndDate", this._txLifeHelper.FormatDate(txEndDate));
                    }
                    else
                    {
                        // Otherwise the coverage runs to the product's maturity age, counted from
                        // the oldest insured. Maturity 100 and issue age 45 give an end 55 years
                        // after issue. If there are no insureds the issue age is 0, so the end is
                        // a full maturity age of years after issue.
                        var issueAge = _ageFromInsuredHelper.RetrieveIssueAgeFromInsureds(coverageEntity.InsuredCoverages, ageCalculationMethod);

                        this._xmlHelper.FillOrCreateChild(illustrationTransactionElement, "EndDate", this._txLifeHelper.FormatDate(policyIssueDate.AddYears(coverageProduct.MaturityAge - issueAge)));
                    }
                }
                illustrationRequestElement.Add(illustrationTransactionElement);
            }
        }

        /// <summary>
        /// Helper method to fill in details for a transaction XML element
        /// </summary>
        /// <param name="illustrationTransaction">XML Element to fill</param>
        /// <param name="transactionEntity">Transaction entity to source info from</param>
        private void FillIllustrationTransaction(XElement illustrationTransaction, Transaction transactionEntity)
        {
            // Loans are written with a fixed primary code. All other types write the integer value
            // of their enum.
            if (transactionEntity.TransactionType != TransactionType.Loan)
            {
                this._xmlHelper.FillOrCreateChild(illustrationTransaction, "IllusTxnPrimaryType", "").SetAttributeValue(
                    "tc", ((int)transactionEntity.TransactionType).ToString());
            }
            else
            {
                this._xmlHelper.FillOrCreateChild(illustrationTransaction, "IllusTxnPrimaryType", "").SetAttributeValue(
                    "tc", "5");
            }

            // A secondary type is written for loans, for withdrawals, and for any subtype above
            // PremiumOffsetNone. A null SubType compares false here, so it adds nothing unless the
            // type is a loan or withdrawal.
            if ((transactionEntity.SubType > TransactionSubType.PremiumOffsetNone)
                || transactionEntity.TransactionType == TransactionType.Loan
                || transactionEntity.TransactionType == TransactionType.Withdrawal)
            {
                // Loans and withdrawals use fixed secondary codes whatever their SubType is.
                if (transactionEntity.TransactionType == TransactionType.Loan
                    || transactionEntity.TransactionType == TransactionType.Withdrawal)
                {
                    this._xmlHelper.FillOrCreateChild(illustrationTransaction, "IllusTxnSecondaryType", "")
                        .SetAttributeValue(
                            "tc", transactionEntity.TransactionType == TransactionType.Withdrawal ? "52" : "53");
                }
                else
                {
                    this._xmlHelper.FillOrCreateChild(illustrationTransaction, "IllusTxnSecondaryType", "")
                        .SetAttributeValue("tc", ((int)transactionEntity.SubType.Value).ToString());
                }
            }

            // A tertiary type of zero or less is treated as absent.
            if (transactionEntity.TertiaryType.HasValue && transactionEntity.TertiaryType > 0)
            {
                this._xmlHelper.FillOrCreateChild(illustrationTransaction, "IllusTxnTertiaryType", "")
                    .SetAttributeValue("tc", ((int)transactionEntity.TertiaryType.Value).ToString());
            }

            // The amount goes through the TxLife amount formatting. With no amount, the
            // IllusTxnAmt element is left out.
            if (transactionEntity.Amount.HasValue)
            {
                this._xmlHelper.FillOrCreateChild(
                    illustrationTransaction, "IllusTxnAmt", this._txLifeHelper.FormatAmount(transactionEntity.Amount.Value));
            }
        }
    }
}
