/*
 * Exposes the case transaction configurations of the current policy product, read through the
 * current information service on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Core.Engines.Configuration.Sections
{
    public class CaseTransactionConfigurationSection : IPolicyProductConfiguration<CaseTransactionConfiguration>
    {
        private readonly ICurrentInformationService _currentInformationService;

        public CaseTransactionConfigurationSection(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public bool HasConfigurationSection()
        {
            // The && short-circuits, so the product configuration is only requested once current
            // information exists.
            return _currentInformationService.HasCurrentInformation() && _currentInformationService.GetPolicyProductConfiguration().HasCaseTransactionConfiguration;
        }

        public CaseTransactionConfiguration GetConfigurationSection()
        {
            // Only the list form is supported; asking for a single section always throws.
            throw new NotSupportedException();
        }

        public List<CaseTransactionConfiguration> GetConfigurationSections()
        {
            // Gives an empty list rather than null when there is no section, and ToList returns a
            // new list on each call.
            return HasConfigurationSection() ? _currentInformationService.GetPolicyProductConfiguration().CaseTransactionConfigurationList.ToList() : new List<CaseTransactionConfiguration>();
        }
    }
}
