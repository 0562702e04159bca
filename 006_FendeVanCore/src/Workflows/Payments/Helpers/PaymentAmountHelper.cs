/*
 * Implements IPaymentAmountHelper with every lookup returning zero: solved amount, solved
 * duration, and the year-one maximum, planned and minimum deposits all give 0 (or 0m) whatever
 * policy id, frequency or calc response is passed. The class carries the Bind attribute from the
 * Ninject binding definitions and needs no constructor arguments.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Payments.Helpers
{
    [Bind]
    public class PaymentAmountHelper : IPaymentAmountHelper
    {
        public PaymentAmountHelper()
        {
        }

        public decimal GetSolvedAmount(int policyId, CalcResponse calcResponse = null)
        {
            return 0m;
        }

        public int GetSolvedDuration(int policyId, CalcResponse calcResponse = null)
        {
            return 0;
        }

        /// <summary>
        /// Frequency defaults to Annually and calcResponse to null, but neither changes the zero
        /// result.
        /// </summary>
        public decimal GetYearOneMaximumDepositAmount( int policyId, TransactionFrequency frequency = TransactionFrequency.Annually, CalcResponse calcResponse = null)
        {
            return 0m;
        }

        public decimal GetYearOnePlannedDepositAmount(int policyId, TransactionFrequency frequency = TransactionFrequency.Annually, CalcResponse calcResponse = null)
        {
            return 0m;
        }

        public decimal GetYearOneMinimumDepositAmount(int policyId, TransactionFrequency frequency = TransactionFrequency.Annually, CalcResponse calcResponse = null)
        {
            return 0m;
        }
    }
}
