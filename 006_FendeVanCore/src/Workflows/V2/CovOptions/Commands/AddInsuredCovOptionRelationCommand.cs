/*
 * Carries a request to link an existing insured to an existing coverage, handles it through
 * ShortBus and answers with whether the link was made. The handler passes the insured id, coverage
 * id and optional insured type straight to IAddInsuredCovOptionRelationHelper.AddRelation and
 * wraps the boolean it returns. It does no checks of its own, so how duplicate links or unknown
 * ids are treated is left to that helper.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

using ShortBus;

using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands
{
    public class AddInsuredCovOptionRelationCommand : IAsyncRequest<AddInsuredCovOptionRelationCommandResponse>
    {
        public int InsuredId { get; set; }

        public int CoverageId { get; set; }

        /// <summary>
        /// Nullable, unlike the delete command, so the relation type may be left for AddRelation to
        /// decide.
        /// </summary>
        public InsuredType? InsuredType { get; set; }
    }

    [Bind(ServiceType = typeof(IAsyncRequestHandler<AddInsuredCovOptionRelationCommand, AddInsuredCovOptionRelationCommandResponse>))]
    public class AddInsuredCovOptionRelationCommandHandler : IAsyncRequestHandler<AddInsuredCovOptionRelationCommand, AddInsuredCovOptionRelationCommandResponse>
    {
        #region [ Properties ]

        private readonly IAddInsuredCovOptionRelationHelper _addInsuredCovOptionRelationHelper;

        #endregion

        #region [ Constructors ]

        public AddInsuredCovOptionRelationCommandHandler(IAddInsuredCovOptionRelationHelper addInsuredCovOptionRelationHelper)
        {
            _addInsuredCovOptionRelationHelper = addInsuredCovOptionRelationHelper;
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Virtual, so a subclass can override the handling.
        /// </summary>
        public virtual async Task<AddInsuredCovOptionRelationCommandResponse> HandleAsync(AddInsuredCovOptionRelationCommand command)
        {
            return new AddInsuredCovOptionRelationCommandResponse()
            {
                Success = await _addInsuredCovOptionRelationHelper.AddRelation(command.InsuredId, command.CoverageId, command.InsuredType)
            };
        }

        #endregion
    }

    public class AddInsuredCovOptionRelationCommandResponse
    {
        /// <summary>
        /// The value returned by AddRelation, unchanged.
        /// </summary>
        public bool Success { get; set; }
    }
}
