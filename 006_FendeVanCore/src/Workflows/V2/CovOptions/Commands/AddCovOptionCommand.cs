/*
 * Carries a request to add one cov option coverage for an insured on a policy, handles it through
 * ShortBus and answers with the new coverage id. The handler copies the command into a
 * CreateCovOptionRequest and hands it to IAddCovOptionHelper.Create, which decides whether the
 * option applies and saves it. The caller needs to read the response carefully, because a
 * CoverageId of 0 means nothing was created.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.CovOptions.Common;
using FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers;
using FendeVan.Core.Workflows.V2.CovOptions.Commands.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;

using ShortBus;

using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands
{
    public class AddCovOptionCommand : IAsyncRequest<AddCovOptionCommandResponse>
    {
        public int PolicyId { get; set; }

        public int? InsuredId { get; set; }

        /// <summary>
        /// Becomes the new coverage's ParentCoverageId; left null, the coverage has no parent link.
        /// </summary>
        public int? ParentCovOptionId { get; set; }

        public CoverageProductCode ParentCoverageProductCode { get; set; }

        /// <summary>
        /// Used together with ParentCoverageProductCode to check that the product applies and to
        /// look it up.
        /// </summary>
        public string UniqueIdentifier { get; set; }

        public CoverageLivesType CoverageLivesType { get; set; }
    }

    [Bind(ServiceType = typeof(IAsyncRequestHandler<AddCovOptionCommand, AddCovOptionCommandResponse>))]
    public class AddCovOptionCommandHandler : IAsyncRequestHandler<AddCovOptionCommand, AddCovOptionCommandResponse>
    {
        #region [ Properties ]

        private readonly IFendeVanKernel _fendeVanKernel;

        private readonly IAddCovOptionHelper _addCovOptionHelper;

        private readonly IMediator _mediator;

        #endregion

        #region [ Constructors ]

        public AddCovOptionCommandHandler(IFendeVanKernel fendeVanKernel, IAddCovOptionHelper addCovOptionHelper, IMediator mediator)
        {
            _fendeVanKernel = fendeVanKernel;
            _addCovOptionHelper = addCovOptionHelper;
            _mediator = mediator;
        }

        #endregion

        #region [ Methods ]

        public async Task<AddCovOptionCommandResponse> HandleAsync(AddCovOptionCommand command)
        {
            var response = new AddCovOptionCommandResponse();

            // InsuredId.Value throws InvalidOperationException when the command has no insured, so
            // this handler requires an insured even though the property is nullable.
            var createCovOptionRequest = new CreateCovOptionRequest()
            {
                ParentCoverageProductCode = command.ParentCoverageProductCode,
                UniqueIdentifier = command.UniqueIdentifier,
                PolicyId = command.PolicyId,
                InsuredId = command.InsuredId.Value,
                ParentCovOptionId = command.ParentCovOptionId,
                CoverageLivesType = command.CoverageLivesType
            };

            var covOption = await _addCovOptionHelper.Create(createCovOptionRequest);

            // Create returns null when the option is not applicable to the insured; CoverageId
            // then stays at its default of 0.
            if (covOption != null)
            {
                response.CoverageId = covOption.CoverageId;
            }

            return response;
        }
        #endregion
    }

    public class AddCovOptionCommandResponse
    {
        public int CoverageId { get; set; }
    }
}
