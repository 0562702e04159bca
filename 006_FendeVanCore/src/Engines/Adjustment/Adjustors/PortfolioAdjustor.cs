/*
 * Defines an adjustor for a Portfolio that is also a FluentValidation validator with no rules of
 * its own; both IsApplicable overloads return false, and a private helper builds a ValueChange
 * message for the portfolio.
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
    public class PortfolioAdjustor : AbstractValidator<Portfolio>, IAdjustor<Portfolio>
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
            // Group and product code are ignored; the result is always the parameterless answer.
            return IsApplicable();
        }
        private ValidationMessage GetPortfolioAdjustorState(Portfolio currentPortfolio)
        {
            // The portfolio is reported under EntityType.Case, and no position is set in
            // EntityInfo.
            return new ValidationMessage { EntityId = currentPortfolio.PortfolioId, EntityType = EntityType.Case, Type = ValidationMessageType.ValueChange };
        }
    }
}
