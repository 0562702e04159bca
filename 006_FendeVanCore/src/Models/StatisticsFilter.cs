/*
 * Saved statistics filter settings for an agent: product, role, date range and whether anonymous
 * users are excluded.
 */
using FendeVan.Core.Models;
using System;
using System.Web;

namespace FendeVan.Core.Models
{
    public class StatisticsFilter
    {
        public int AgentId { get; set; }
        public int StatisticsFilterId { get; set; }
        public string Product { get; set; }
        /// <summary>
        /// DateQuickFilter is a plain int, kept beside the nullable DateFrom and DateTo bounds.
        /// </summary>
        public int DateQuickFilter { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Role { get; set; }
        public bool ExcludeAnonymousUsers { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
