/*
 * Plain data object keyed by PoliceId, holding three protection ids, an optional
 * CoverageProductCode, a flag and a list of validation messages, with no behavior of its own.
 */
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications
{
    public class GroupeProduitNotification
    {
        public int PoliceId { get; set; }
        public bool EstCotationSpeciale { get; set; }
        public int IdProtectionAccidentModifie { get; set; }
        public CoverageProductCode? CodeProtectionAccidentModifie { get; set; }
        public int IdProtectionMaladieAjoute { get; set; }
        public int IdProtectionMaladieRetire { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add or iterate without a null check unless
        /// someone assigns null.
        /// </summary>
        public List<ValidationMessage> ValidationMessages { get; set; } = new List<ValidationMessage>();
    }
}
