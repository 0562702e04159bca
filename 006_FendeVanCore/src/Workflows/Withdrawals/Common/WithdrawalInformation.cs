/*
 * Flattened view of one withdrawal or loan transaction used by the withdrawal helpers. The mapper
 * fills the transaction fields, while AvailableWithdrawalTypes and IsRemovable are left for other
 * code to set.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Workflows.Withdrawals.Common
{
	public class WithdrawalInformation : ITransactionType
	{
		public int PolicyId { get; set; }
		public int CaseTransactionId { get; set; }
		public TransactionType TransactionType { get; set; }
		public TransactionSubType? SubType { get; set; }
		public TransactionTertiaryType? TertiaryType { get; set; }
		public TransactionUnit? Unit { get; set; }
		public decimal? Amount { get; set; }
		public int? StartYear { get; set; }
		public int? EndYear { get; set; }
		public int? StartAge { get; set; }
		public int? EndAge { get; set; }

		public List<TransactionSubType> AvailableWithdrawalTypes { get; set; }
		public bool IsRemovable { get; set; }
	}
}
