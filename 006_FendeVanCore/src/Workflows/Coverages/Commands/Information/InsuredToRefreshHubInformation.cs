using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Coverages.Commands.Information
{
	/// <summary>
	/// Class used to store and send back to the UI the list of identifiers of the insured entities that are
	/// recorded as changed through the update operation carried over coverage records
	/// </summary>
	public class InsuredToRefreshHubInformation
	{
        /// <summary>
        /// Gets or sets the list of identifiers of insured entities that have been recorded as changed 
        /// in the context of an update operation.
        /// </summary>
        public List<int> InsuredIds { get; set; }
    }
}
