using System.Threading.Tasks;
using FendeVan.Core.Workflows.PlusPremiums.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.PlusPremiums.Queries
{
    /// <summary>
    /// This is a query to get plus premium information.
    /// </summary>
    /// <example>
    ///     var response = await _mediator.RequestAsync(new PlusPremiumQuery(){PolicyId=12345});
    /// </example>
    public class PlusPremiumQuery : IAsyncRequest<PlusPremiumQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    [Bind]
    public class PlusPremiumQueryHandler : IAsyncRequestHandler<PlusPremiumQuery, PlusPremiumQueryResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public PlusPremiumQueryHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }
        /// <summary>
        /// Resolves the helper from the kernel on each call rather than injecting it. The null
        /// argument is the second parameter of GetPlusPremiumInformation.
        /// </summary>
        public async Task<PlusPremiumQueryResponse> HandleAsync(PlusPremiumQuery request)
        {
            //no permissions for this query since we want read plus premium changes from other agents also in gui
            var plusPremiumHelper = _fendeVanKernel.Get<IPlusPremiumHelper>();
            return new PlusPremiumQueryResponse
            {
                PlusPremiumInformation = await plusPremiumHelper.GetPlusPremiumInformation(request.PolicyId, null)
            };
        }
    }

    /// <summary>
    /// Inherits CommandResponse, which is why callers read the result through the response's Data.
    /// </summary>
    public class PlusPremiumQueryResponse : CommandResponse
    {
        /// <summary>
        /// Does not contain permission information like EditPlusPremium or EditEndUnitMode
        /// </summary>
        public Information.PlusPremiumInformation PlusPremiumInformation { get; set; }
    }
}
