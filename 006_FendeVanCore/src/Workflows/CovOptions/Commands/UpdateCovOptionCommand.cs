using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    /// <summary>
    /// Carries one field change for a coverage option: FieldName and ModelFieldName name the field,
    /// and FieldValue holds the new value as a string.
    /// </summary>
    public class UpdateCovOptionCommand : IAsyncRequest<UpdateCovOptionCommandResponse>
    {
        public int EntityId { get; set; }

        public int PolicyId { get; set; }

        public string FieldName { get; set; }

        public string FieldValue { get; set; }

        public string ConnectionId { get; set; }

        public string ModelFieldName { get; set; }

        public CoverageProductCode CoverageProductCode { get; set; }

        public string OptionalBenefitName { get; set; }

        public int ClientId { get; set; }

        public bool IsCoverageOperation { get; set; }

        /// <summary>
        /// Identifies the root coverage option the changed entity belongs to, alongside EntityId
        /// for the entity being edited.
        /// </summary>
        public int RootCovOptionId { get; set; }

        // Not to be confused with uniqueIdentifier, this value does come from the tooling and this value is not yet assigned to a database from the optionalbenefit table
        public string OptionalBenefitUniqueIdentifier { get; set; }

        public InsuredInformation Insured { get; set; }

        public CommandActionType ActionType { get; set; }
    }
}
