using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    /// <summary>
    /// Request for a full validation, with a client connection id.
    /// </summary>
    public class ValidateFullPolicyCommand : IAsyncRequest<ValidateFullPolicyCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }
}
