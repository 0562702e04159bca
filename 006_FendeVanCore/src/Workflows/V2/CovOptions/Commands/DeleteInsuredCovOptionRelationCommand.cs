/*
 * Carries a request to remove the link between an insured and a coverage, handles it through
 * ShortBus and answers with whether the removal succeeded. The handler forwards the insured id,
 * coverage id and insured type to IDeleteInsuredCovOptionRelationHelper.DeleteRelation and puts
 * its boolean into the response. No checks happen here, so any ids the caller sends reach the
 * helper as given.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

using ShortBus;

using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands
{
    public class DeleteInsuredCovOptionRelationCommand : IAsyncRequest<DeleteInsuredCovOptionRelationCommandResponse>
    {
        public int InsuredId { get; set; }

        public int CoverageId { get; set; }

        /// <summary>
        /// Not nullable, so a caller that never sets it sends the enum's default value to
        /// DeleteRelation rather than no value.
        /// </summary>
        public InsuredType InsuredType { get; set; }
    }

    [Bind(ServiceType = typeof(IAsyncRequestHandler<DeleteInsuredCovOptionRelationCommand, DeleteInsuredCovOptionRelationCommandResponse>))]
    public class DeleteInsuredCovOptionRelationCommandHandler : IAsyncRequestHandler<DeleteInsuredCovOptionRelationCommand, DeleteInsuredCovOptionRelationCommandResponse>
    {
        #region [ Properties ]

        private readonly IDeleteInsuredCovOptionRelationHelper _deleteInsuredCovOptionRelationHelper;

        #endregion

        #region [ Constructors ]

        public DeleteInsuredCovOptionRelationCommandHandler(IDeleteInsuredCovOptionRelationHelper deleteInsuredCovOptionRelationHelper)
        {
            _deleteInsuredCovOptionRelationHelper = deleteInsuredCovOptionRelationHelper;
        }

        #endregion

        #region [ Methods ]

        public virtual async Task<DeleteInsuredCovOptionRelationCommandResponse> HandleAsync(DeleteInsuredCovOptionRelationCommand command)
        {
            return new DeleteInsuredCovOptionRelationCommandResponse()
            {
                Success = await _deleteInsuredCovOptionRelationHelper.DeleteRelation(command.InsuredId, command.CoverageId, command.InsuredType)
            };
        }

        #endregion
    }

    public class DeleteInsuredCovOptionRelationCommandResponse
    {
        /// <summary>
        /// The value returned by DeleteRelation, unchanged.
        /// </summary>
        public bool Success { get; set; }
    }
}
