using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    /// <summary>
    /// Adjust Insured helper interface
    /// </summary>
    public interface IAdjustInsuredHelper
    {
        /// <summary>
        /// Given an <paramref name="insured"/> will adjust with all the 
        /// additional information.
        /// </summary>
        /// <param name="insured"></param>
        /// <param name="insuredUpdaterInformation"></param>
        /// <returns></returns>
        Task<List<ValidationMessage>> AdjustAsync(Insured insured, InsuredUpdaterInformation insuredUpdaterInformation);
    }
}
