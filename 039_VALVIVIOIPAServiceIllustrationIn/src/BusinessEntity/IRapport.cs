using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    /// <summary>
    /// A report with its id, a policy id, a string connectionId, a Langue that may be absent, and
    /// its sequence of IOptionRapport entries.
    /// </summary>
    public interface IRapport
    {
        int ReportId { get; set; }
        int policyId { get; set; }
        string connectionId { get; set; }
        Langue? Langue { get; set; }
        IEnumerable<IOptionRapport> ReportOptions { get; set; }
    }
}
