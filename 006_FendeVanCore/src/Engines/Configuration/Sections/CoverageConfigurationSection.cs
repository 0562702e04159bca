/*
 * Reads the coverage part of the policy product configuration held by the current information
 * service. It returns null when there is no current information or the product has no coverage
 * section. Only the single-section accessor works; asking for a list throws NotSupportedException.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Configuration.Sections
{
    [Bind]
    public class CoverageConfigurationSection : IPolicyProductConfiguration<CoverageConfiguration>
    {
        #region Dependent variables
        private readonly ICurrentInformationService _currentInformationService;

        #endregion Dependent variables

        public CoverageConfigurationSection(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public bool HasConfigurationSection()
        {
            // The && short-circuits, so the product configuration is fetched only after current
            // information is known to exist.
            return _currentInformationService.HasCurrentInformation() && _currentInformationService.GetPolicyProductConfiguration().HasCoverageConfiguration;
        }

        public CoverageConfiguration GetConfigurationSection()
        {
            // Callers get null, not an exception, when the section is absent, so they must
            // null-check or call HasConfigurationSection first.
            if (!HasConfigurationSection())
                return null;

            return _currentInformationService.GetPolicyProductConfiguration().CoverageConfiguration;
        }
        public List<CoverageConfiguration> GetConfigurationSections()
        {
            throw new NotSupportedException();
        }
    }
}
