/*
 * Result object that coverage field updaters return, adding adjustment messages and two flags to
 * BaseUpdaterInformation.
 */
using System.Collections.Generic;

using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Coverages.Commands.Information
{
	public class CoverageUpdaterInformation : BaseUpdaterInformation
	{
		public CoverageUpdaterInformation()
		{
			// AdjustmentMessages starts as an empty list, so callers can add messages without a
			// null check.
			AdjustmentMessages = new List<ValidationMessage>();
		}
		
		public List<ValidationMessage> AdjustmentMessages { get; set; }
		public bool TriggerSubtextLogic { get; set; }
		public bool SkipSetCalcResultsAreUpToDate { get; set; }
	}
}
