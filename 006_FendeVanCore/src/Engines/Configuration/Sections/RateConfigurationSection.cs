/*
 * Reads the rate configurations of the current policy product, which this section exposes only as
 * a list. It returns an empty list when there is no current information or the product has no rate
 * section. Asking for a single section throws NotSupportedException.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Configuration.Sections
{

    [Bind]
    public class RateConfigurationSection : IPolicyProductConfiguration<RateConfiguration>
    {
        #region Dependent variables
        private readonly ICurrentInformationService _currentInformationService;

        #endregion Dependent variables

        public RateConfigurationSection(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public bool HasConfigurationSection()
        {
            // The && short-circuits, so the product configuration is read only once current
            // information exists.
            return _currentInformationService.HasCurrentInformation() && _currentInformationService.GetPolicyProductConfiguration().HasRateConfiguration;
        }

        public RateConfiguration GetConfigurationSection()
        {
            throw new NotSupportedException();
        }
        public List<RateConfiguration> GetConfigurationSections()
        {
            // A new empty list is returned on absence, not null, so callers can iterate without a
            // null check.
            if (!HasConfigurationSection())
                return new List<RateConfiguration>();
            return _currentInformationService.GetPolicyProductConfiguration().RateConfigurationList;
        }
    }
}
