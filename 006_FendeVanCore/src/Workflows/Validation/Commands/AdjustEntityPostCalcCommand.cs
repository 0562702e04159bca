using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Commands
{
  /// <summary>
  /// Sent through ShortBus as an async request; its handler answers with an
  /// AdjustEntityPostCalcCommandResponse.
  /// </summary>
  public class AdjustEntityPostCalcCommand : IAsyncRequest<AdjustEntityPostCalcCommandResponse>
  {
    /// <summary>
    /// The id of policyheader that will be adjusted.
    /// </summary>
    public int PolicyId { get; set; }
    /// <summary>
    /// The connection id of the client instance.
    /// </summary>
    public string ConnectionId { get; set; }
  }
}
