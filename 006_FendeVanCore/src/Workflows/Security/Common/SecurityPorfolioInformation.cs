/*
 * A portfolio id together with the list of entities found under it.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Security.Common
{
    public class SecurityPorfolioInformation
    {
        public int PortfolioId { get; set; }
        public List<SecurityEntityInformation> Entities { get; set; }
    }
}
