/*
 * Validates an entity with the validators chosen by the given rule set names, then turns their
 * failures into Quanedor validation messages through the result helper. Both methods start the
 * same validation tasks from the entity; the synchronous method blocks on each task's result,
 * while the asynchronous one passes the tasks to the helper's asynchronous error reader.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Validation.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Runs the validators bound to the entity's type on the given rule sets (as the core
    /// validation helper does) and returns their failures as Quanedor validation messages.
    /// </summary>
    public class IPAValidationHelper : IIPAValidationHelper
    {
        private readonly IIPAValidationResultHelper _validationResultHelper;

        public IPAValidationHelper(IIPAValidationResultHelper validationResultHelper)
        {
            _validationResultHelper = validationResultHelper;
        }

        public List<ValidationMessage> ValidateEntity(object entity, EntityType entityType, params string[] ruleSetTypes)
        {
            // Reading Result blocks the calling thread on each validation task. Because Select is
            // deferred, that blocking happens only as GetValidationErrors enumerates the results.
            var resultats = entity.ValidateEntityAsync(ruleSetTypes).Select(t => t.Result);
            return _validationResultHelper.ConvertToValidationMessages(_validationResultHelper.GetValidationErrors(resultats));
        }

        public async Task<List<ValidationMessage>> ValidateEntityAsync(object entity, EntityType entityType, params string[] ruleSetTypes)
        {
            // The tasks are handed over unawaited, so no result is read here before the helper's
            // asynchronous method collects the errors.
            var validationErrors = await _validationResultHelper.GetValidationErrorsAsync(entity.ValidateEntityAsync(ruleSetTypes));
            return _validationResultHelper.ConvertToValidationMessages(validationErrors);
        }
    }
}
