/*
 * Report description: report id, policy id, connection id, optional language and a collection of
 * IOptionRapport entries.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class Rapport : IRapport
    {
        public int ReportId { get; set; }

        public int policyId { get; set; }

        public string connectionId { get; set; }

        /// <summary>
        /// Nullable enum, so no language may be chosen.
        /// </summary>
        public Langue? Langue { get; set; }

        public IEnumerable<IOptionRapport> ReportOptions { get; set; }
    }
}
