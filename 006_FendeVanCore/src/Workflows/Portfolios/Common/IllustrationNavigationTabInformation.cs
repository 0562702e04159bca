/*
 * Describes one illustration tab in portfolio navigation. It holds the policy and portfolio ids,
 * the display name, and the controller and action last shown for the tab. Flags say whether
 * rename, duplicate and delete are allowed, whether the tab is linked, and whether it is the
 * active tab.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Portfolios.Common;

namespace FendeVan.Core.Workflows.Portfolios.Common
{
    public class IllustrationNavigationTabInformation : IPortfolioNavigationTabInformation
    {
        public int? PolicyId { get; set; }

        public int? PortfolioId { get; set; }

        public string PolicyName { get; set; }

        public string LastMainNavTabController { get; set; }

        public string LastMainNavTabAction { get; set; }

        public bool IsRenameEnabled { get; set; }

        public bool IsDuplicateEnabled { get; set; }

        public bool IsDeleteEnabled { get; set; }

        public bool Linked { get; set; }

        public bool IsActiveTab { get; set; }
    }
}
