using FendeVan.Core.Workflows.Common.Commands;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class UpdatePolicyCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdatePolicyCommandResponse>
    {
        /// <summary>
        /// The client's id of the field being updated, handed back when the server resets its value.
        /// </summary>
        public string FieldId { get; set; }
    }
}
