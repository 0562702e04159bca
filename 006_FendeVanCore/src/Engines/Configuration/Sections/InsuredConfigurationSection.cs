/*
 * Reads the insured part of the policy product configuration held by the current information
 * service. It returns null when there is no current information or the product has no insured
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
    public class InsuredConfigurationSection : IPolicyProductConfiguration<InsuredConfiguration>
    {
        #region Dependent variables
        private readonly ICurrentInformationService _currentInformationService;

        #endregion Dependent variables

        public InsuredConfigurationSection(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public bool HasConfigurationSection()
        {
            // The && short-circuits, so the product configuration is read only once current
            // information exists.
            return _currentInformationService.HasCurrentInformation() && _currentInformationService.GetPolicyProductConfiguration().HasInsuredConfiguration;
        }

        public InsuredConfiguration GetConfigurationSection()
        {
            // An absent section yields null rather than an exception, so callers must handle null.
            if (!HasConfigurationSection())
                return null;

            return _currentInformationService.GetPolicyProductConfiguration().InsuredConfiguration;
        }
        public List<InsuredConfiguration> GetConfigurationSections()
        {
            throw new NotSupportedException();
        }
    }
}
