/*
 * Ties a contact record, whose contact fields come from BaseContactInformation, to one participant
 * through ParticipantId and the Participant reference.
 */
using System.Web;
using FendeVan.Shared.Models.Common;

namespace FendeVan.Core.Models
{
    public class Contact : BaseContactInformation
    {
        public int ContactId { get; set; }
        public int ParticipantId { get; set; }

        #region Navigation Properties
        public virtual Participant Participant { get; set; }
        #endregion
    }
}
