/*
 * Appends one validation message list onto another in place, keeping order and duplicates;
 * mergedList is changed and nothing is returned.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    [Bind]
    public class ValidationMessageMergeHelper : IValidationMessageMergeHelper
    {
        public void MergeValidationMessage(List<ValidationMessage> mergedList, List<ValidationMessage> messagesToAppend)
        {
            mergedList.AddRange(messagesToAppend);
        }
    }
}
