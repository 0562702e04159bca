/*
 * Annuity economic scenario codes, numbered from 101; 105 is skipped, so the values are not
 * contiguous and must be matched exactly.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum AnnuityEconomicScenarioType
    {
        Historical30Years = 101,

        StrongEarlyPerformance = 102,

        PoorEarlyPerformance = 103,

        HighVolatility = 104,

        Historical35Years = 106,

        Historical25Years = 107,

        Historical15Years = 108,

        FixedRate = 109
    }
}
