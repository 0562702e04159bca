/*
 * Merges validation messages into a result list; since it returns nothing, any merged output must
 * land in resultList.
 */
using FendeVan.Core.Workflows.Validation.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    public interface IValidationMessageMergeHelper
    {
        void MergeValidationMessage(List<ValidationMessage> resultList, List<ValidationMessage> messagesToAppend);
    }
}
