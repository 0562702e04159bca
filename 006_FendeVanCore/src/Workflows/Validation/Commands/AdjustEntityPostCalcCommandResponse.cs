using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Validation.Commands
{
  /// <summary>
  /// Carries validation results from its base class, plus the policy id and whether the adjustment
  /// succeeded.
  /// </summary>
  public class AdjustEntityPostCalcCommandResponse : CommandResponseWithValidation
  {
    /// <summary>
    /// The id of policyheader that will be adjusted.
    /// </summary>
    public int PolicyId { get; set; }

    /// <summary>
    /// Shows whether the policy entity is successfully adjusted.
    /// </summary>
    public bool Adjusted { get; set; }
  }
}
