/*
 * Adds no members to CommandResponse; it only signals that the frequency update finished.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    public class UpdatePaymentsFrequencyCommandResponse : CommandResponse
    {
    }
}
