/*
 * Data shapes for an error report: a list of severity and message pairs, both held as strings.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Synchronization.Information
{
	public class SynchronizationErrorInformation
	{
		public IList<SynchronizationErrorMessageInformation> Messages { get; set; }
	}

	public class SynchronizationErrorMessageInformation
	{
		public string Severity { get; set; }
		public string Message { get; set; }
	}
}
