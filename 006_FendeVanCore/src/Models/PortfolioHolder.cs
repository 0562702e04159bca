/*
 * Links a portfolio holder id to a participant through ParticipantId.
 */
using System.Web;

namespace FendeVan.Core.Models
{
    public class PortfolioHolder
    {
        public int PortfolioHolderId { get; set; }
        public int ParticipantId { get; set; }

        public virtual Participant Participant { get; set; }
    }
}
