/*
 * Defines an adjustor for a Coverage that is also a FluentValidation validator with no rules of
 * its own. Both IsApplicable overloads return false, and a private helper builds a ValueChange
 * validation message that identifies the coverage by id and one-based position.
 */
using System;
using System.Collections.Generic;
using FluentValidation;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Adjustment.Adjustors
{
    public class CoverageAdjustor : AbstractValidator<Coverage>, IAdjustor<Coverage>
    {
        public string ConnectionId { get; set; }
        public List<INotification> SyncNotifications { get; set; }

        public bool IsApplicable()
        {
            return false;
        }

        /// <summary>
        /// Against product configuration
        /// </summary>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            // The group and product code are ignored, so both overloads always give the same
            // answer.
            return IsApplicable();
        }
        #region Private Methods

        private ValidationMessage GetCoverageAdjustorState(Coverage coverage)
        {
            return new ValidationMessage()
            {
                EntityId = coverage.CoverageId,
                EntityType = EntityType.Coverage,
                EntityInfo = (coverage.IndexOfCoverage() ?? 0) + 1,
                Type = ValidationMessageType.ValueChange
            };
        }
        #endregion
    }
}
