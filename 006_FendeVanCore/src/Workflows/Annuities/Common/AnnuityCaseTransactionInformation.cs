/*
 * Plain data carrier for one case transaction on an annuity: its id and type, optional subtype and
 * tertiary type, amount, source and destination classes, and starting age.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Common
{
	public class AnnuityCaseTransactionInformation
	{
		public int CaseTransactionId { get; set; }

		public CaseTransactionType TransactionType { get; set; }

		public CaseTransactionSubType? SubType { get; set; }

		public CaseTransactionTertiaryType? TertiaryType { get; set; }

		public decimal? Amount { get; set; }

		public CaseTransactionClass? Source { get; set; }

		public CaseTransactionClass? Destination { get; set; }

		public int? StartAge { get; set; }
	}
}
