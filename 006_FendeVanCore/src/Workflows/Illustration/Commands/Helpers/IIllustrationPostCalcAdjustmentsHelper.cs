using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Illustration.Commands.Helpers
{
    /// <summary>
    /// IllustrationPostCalcAdjustmentsHelper interface
    /// </summary>
    public interface IIllustrationPostCalcAdjustmentsHelper
    {
        /// <summary>
        /// Run the adjustments
        /// </summary>
        /// <param name="dbContext"></param>
        /// <param name="policyEntity"></param>
        /// <returns></returns>
        Task<List<ValidationMessage>> Adjust(IFendeVanDbContext dbContext, Policy policyEntity);
    }
}
