/*
 * Turns a policy's case transactions into a TxInformation XML element for an illustration report.
 * It reads the product configuration and the current agent, then requests the transactions through
 * the mediator. It writes a flag for guaranteed income, then one Transaction element per
 * transaction with its years, ages, type codes, source, destination, amount, frequency and order
 * code. Withdrawals and percentage amounts are recoded on the way.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio;
using FendeVan.Core.Workflows.Roles.Common;
using ShortBus;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.TalbeRio
{
    public class TransactionsXmlGenerator : ITransactionsXmlGenerator
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMediator _mediator;

        public TransactionsXmlGenerator(ICurrentInformationService currentInformationService, IMediator mediator)
        {
            _currentInformationService = currentInformationService;
            _mediator = mediator;
        }

        public async System.Threading.Tasks.Task<XElement> GenerateXml(int policyId, Models.DatabaseContexts.IFendeVanDbContext dbContext = null)
        {
            // Percentage-mode amounts are divided by this before they are written, so a stored 25
            // is written as 25 / 100.
            const int percentageDivisor = 100;

            var agentRole = "";

            var policyConfig = _currentInformationService.GetPolicyProductConfiguration();

            // Needs a live HTTP request whose Items hold an AgentInformation under CurrentAgent;
            // without one the cast or the dereference throws. Only the first role is read, and the
            // name stays empty when the agent has no roles.
            var role = ((AgentInformation)HttpContext.Current.Items["CurrentAgent"]).Roles.FirstOrDefault();
            if (role != null)
            {
                agentRole = role.Name;
            }

            // The mediator call is synchronous, and the transactions it returns are written in the
            // order they come back.
            var response = _mediator.Request(new GetCaseTransactionsInformationsQuery
                                                        {
                                                            PolicyId = policyId,
                                                        });

            var element = new XElement("TxInformation");

            var transElement = new XElement("Transactions");
            var transactions = response.Data.CaseTransactions;
            // True when any elect-income transaction starts at or before the product's maturity
            // age. With a maturity age of 100, a transaction starting at 71 gives true and one
            // starting at 101 gives false.
            transElement.Add(new XElement("GuarantedIncomeNotNull",
                                          transactions.Any(
                                                t => t.TransactionType == CaseTransactionType.ElectIncome
                                                     &&
                                                     t.StartAge <=
                                                     policyConfig.MaturityAge)));
            foreach (CaseTransactionInformation eachtransaction in transactions)
            {
                var transaction = new XElement("Transaction");
                var id = new XAttribute("IllustrationTxnID", eachtransaction.CalcUniqueIdentifier);
                transaction.Add(id);

                transaction.Add(new XElement("TxStartYear", eachtransaction.StartYear.ToString()));
                transaction.Add(new XElement("TxEndYear", eachtransaction.EndYear.ToString()));
                transaction.Add(new XElement("TxStartAge", eachtransaction.StartAge));
                transaction.Add(new XElement("TxEndAge", eachtransaction.EndAge));

                // Both withdrawal kinds are written with type 5 and a subtype taken from the
                // transaction type, not from the stored subtype. Their mode is the RRIF map
                // subtype's code when the stored subtype is RRIFMap, and the mode's own code
                // otherwise.
                if ((eachtransaction.TransactionType == CaseTransactionType.OneTimeWithdrawal) || eachtransaction.TransactionType == CaseTransactionType.RecurringWithdrawal)
                {
                    transaction.Add(new XElement("TxType", 5));
                    transaction.Add(new XElement("TxSubType", (eachtransaction.TransactionType == CaseTransactionType.OneTimeWithdrawal ? Convert.ToInt32(CaseTransactionSubType.OneTimeWithdrawal) : Convert.ToInt32(CaseTransactionSubType.RecurringWithdrawal))));
                    transaction.Add(new XElement("TxMode", (eachtransaction.SubType == CaseTransactionSubType.RRIFMap ? Convert.ToInt32(CaseTransactionSubType.RRIFMap) : Convert.ToInt32(eachtransaction.Mode))));
                }
                else
                {
                    transaction.Add(new XElement("TxType", Convert.ToInt32(eachtransaction.TransactionType)));
                    // A null subtype gives an empty TxSubType element, since LINQ to XML ignores
                    // null content. The same holds for source and destination below.
                    transaction.Add(new XElement("TxSubType", (int?)eachtransaction.SubType));
                    transaction.Add(new XElement("TxMode", Convert.ToInt32(eachtransaction.Mode)));

                }
                transaction.Add(new XElement("TxSource", (int?)eachtransaction.Source));
                transaction.Add(new XElement("TxDestination", (int?)eachtransaction.Destination));

                transaction.Add(new XElement("TxAmount", (eachtransaction.Mode == CaseTransactionMode.Percentage) ? eachtransaction.Amount / percentageDivisor : eachtransaction.Amount));


                // One-time subtypes get an empty TxFrequency. Otherwise recurring withdrawals and
                // elect-income transactions are written as annual whatever their stored frequency,
                // and other types keep their own frequency, which may be empty. A recurring
                // withdrawal whose subtype is one of these four still gets an empty frequency,
                // because this check comes first.
                if (
                    (eachtransaction.SubType == CaseTransactionSubType.LumpSum)
                    || (eachtransaction.SubType == CaseTransactionSubType.OneTimeWithdrawal)
                    || (eachtransaction.SubType == CaseTransactionSubType.TransferOneTime)
                    || (eachtransaction.SubType == CaseTransactionSubType.TransferSpreadOverTime)
                    
                )
                    {
                        transaction.Add(new XElement("TxFrequency", null));
                }
                else
                {
                   transaction.Add(new XElement("TxFrequency", (eachtransaction.TransactionType == CaseTransactionType.RecurringWithdrawal || eachtransaction.TransactionType ==CaseTransactionType.ElectIncome) ? (int?)Convert.ToInt32(CaseTransactionFrequency.Annually) : (int?)eachtransaction.Frequency));
                }
                

               

                transaction.Add(new XElement("TxOrderCode", eachtransaction.OrderCode));

                transElement.Add(transaction);
            }
            element.Add(transElement);
            return element;
            
            
        }      

    }
}
