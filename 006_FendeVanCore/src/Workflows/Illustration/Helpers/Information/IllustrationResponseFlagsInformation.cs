/*
 * Plain data holder for an illustration response: messages, calculation flags keyed by string, and
 * several adjustment and warning maps keyed by double. It has no logic, and every collection is
 * null until a caller assigns it.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Illustration.Helpers.Information
{
    public class IllustrationResponseFlagsInformation
    {
        public List<Message> Messages { get; set; }
        public Dictionary<string, EntityType> CalcFlags { get; set; }
        public Dictionary<string, string> Adjustments { get; set; }
        public Dictionary<double, object> InsuredRiskFlagAdjustments { get; set; }
        public Dictionary<double, object> InsuredAdbAdjustments { get; set; }
        public Dictionary<double, object> InsuredGibAdjustments { get; set; }
        public Dictionary<double, object> CovOptionsTDBWarnings { get; set; }
	}
}
