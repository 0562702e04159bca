/*
 * Holds one economic scenario type code with optional minimum, maximum and default rates. It links
 * the code to AnnuityEconomicScenarioType when the enum defines that value.
 */
using FendeVan.Core.Models.Constants;
using System;


namespace FendeVan.Core.Workflows.EconomicScenarios.Helpers
{
    public class EconomicScenarioTypeConfigurationInfo
    {
        public int Value { get; }
        public decimal? MaxRate { get; set; }
        public decimal? MinRate { get; set; }
        public decimal? DefaultRate { get; set; }
        public AnnuityEconomicScenarioType? AnnuityEconomicScenarioType { get; }

        public EconomicScenarioTypeConfigurationInfo(int value)
        {
            Value = value;
            // A code the enum does not define leaves this null instead of casting to an undefined
            // enum value, e.g. an undefined code yields null.
            AnnuityEconomicScenarioType = Enum.IsDefined(typeof(AnnuityEconomicScenarioType), value)
                    ? (AnnuityEconomicScenarioType?)Enum.ToObject(typeof(AnnuityEconomicScenarioType), value)
                    : null;
        }
    }
}
