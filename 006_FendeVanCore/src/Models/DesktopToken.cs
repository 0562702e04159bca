/*
 * Stores a token for an agent code: a hash, a hard and a soft expiration date, and a separate hash
 * field for the expiration date.
 */
using System;

namespace FendeVan.Core.Models
{
    public class DesktopToken
    {
        public int DesktopTokenId { get; set; }

        public string AgentCode { get; set; }

        public string Hash { get; set; }

        public DateTime ExpirationDateHardLimit { get; set; }

        public DateTime ExpirationDateSoftLimit { get; set; }

        public string ExpirationDateHash { get; set; }
    }
}
