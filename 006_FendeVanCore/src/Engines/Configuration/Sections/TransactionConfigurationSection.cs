/*
 * Reads the transaction configurations of the current policy product, which this section exposes
 * only as a list. It returns an empty list when there is no current information or the product has
 * no transaction section. Asking for a single section throws NotSupportedException.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Configuration.Sections
{
    [Bind]
    public class TransactionConfigurationSection : IPolicyProductConfiguration<TransactionConfiguration>
    {
        #region Dependent variables
        private readonly ICurrentInformationService _currentInformationService;

        #endregion Dependent variables

        public TransactionConfigurationSection(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public bool HasConfigurationSection()
        {
            // The && short-circuits, so the product configuration is read only after current
            // information is confirmed.
            return _currentInformationService.HasCurrentInformation() && _currentInformationService.GetPolicyProductConfiguration().HasTransactionConfiguration;
        }

        public TransactionConfiguration GetConfigurationSection()
        {
            throw new NotSupportedException();
        }

        public List<TransactionConfiguration> GetConfigurationSections()
        {
            // Absence gives a fresh empty list instead of null, so the caller's loops simply run
            // zero times.
            if (!HasConfigurationSection())
                return new List<TransactionConfiguration>();
            return _currentInformationService.GetPolicyProductConfiguration().TransactionConfigurationList;
        }
    }
}
