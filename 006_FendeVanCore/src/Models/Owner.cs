/*
 * Marks a participant as an owner by linking an owner id to a ParticipantId.
 */
using System.Web;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class Owner
    {
        public int OwnerId { get; set; }
        public int ParticipantId { get; set; }

        public virtual Participant Participant { get; set; }
    }
}
