/*
 * Defines a mediator request for one coverage's solved amount, its response and the handler that
 * answers it. On each request the handler resolves the coverage transaction amount helper from the
 * kernel. It returns whatever RetrieveSolved gives for the requested coverage id.
 */
using ShortBus;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    public class CoverageTransactionAmountQuery : IAsyncRequest<CoverageTransactionAmountQueryResponse>
    {
        public int CoverageId { get; set; }
    }

    /// <summary>
    /// Extends the common command response with the solved amount, so it also carries the fields of
    /// that base response.
    /// </summary>
    public class CoverageTransactionAmountQueryResponse : FendeVan.Core.Workflows.Common.Responses.CommandResponse
    {
        public decimal SolvedAmount { get; set; }
    }

	
    [Bind]
    public class CoverageTransactionAmountQueryHandler : IAsyncRequestHandler<CoverageTransactionAmountQuery, CoverageTransactionAmountQueryResponse>
    {
		private readonly IFendeVanKernel _fendeVanKernel;

		public CoverageTransactionAmountQueryHandler(IFendeVanKernel fendeVanKernel)
		{
			_fendeVanKernel = fendeVanKernel;
        }
        public async Task<CoverageTransactionAmountQueryResponse> HandleAsync(CoverageTransactionAmountQuery request)
        {

               var coverageAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();
			return new CoverageTransactionAmountQueryResponse()
			{
				SolvedAmount = await coverageAmountHelper.RetrieveSolved(request.CoverageId)
			};
		}
	}
}
