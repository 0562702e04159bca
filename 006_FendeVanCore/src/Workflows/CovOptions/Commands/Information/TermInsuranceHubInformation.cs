/*
 * Carries an insured id and an optional parent insured id.
 */
namespace FendeVan.Core.Workflows.CovOptions.Commands.Information
{
    public class TermInsuranceHubInformation
    {
        public int InsuredId { get; set; }
        public int? ParentInsuredId { get; set; }
    }
}
