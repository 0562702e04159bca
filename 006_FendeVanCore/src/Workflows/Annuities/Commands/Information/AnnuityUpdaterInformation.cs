/*
 * Holds update state for an annuity: a notification rule set that starts empty and a flag
 * requesting an annuity reload.
 */
using System.Collections.Generic;
using FendeVan.Shared.Workflows.Common.Information;

namespace FendeVan.Core.Workflows.Annuities.Commands.Information
{
    public class AnnuityUpdaterInformation : BaseUpdaterInformation
    {
        public AnnuityUpdaterInformation()
        {
            NotificationRuleSet = new List<string>();
        }

        public bool MustReloadAnnuity { get; set; }
    }
}
