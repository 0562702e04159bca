/*
 * Checks whether a policy id exists in the Current schema and reports the answer as a flag, adding
 * an error message to the response when it does not.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class PolicyExistsQuery : IAsyncRequest<PolicyExistsQueryResponse> 
    {
        public int PolicyId { get; set; }
    }

    [Bind]
    public class PolicyExistsQueryHandler : IAsyncRequestHandler<PolicyExistsQuery, PolicyExistsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PolicyExistsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<PolicyExistsQueryResponse> HandleAsync(PolicyExistsQuery query)
        {
            // Only the Current schema is checked, so a policy present only in Quote is reported as
            // missing.
            var result = await _dbContextFactory.Get(SchemaName.Current).Policies.Where(i => i.PolicyId == query.PolicyId).AnyAsync();
            var response = new PolicyExistsQueryResponse(); 
            if (!result)
            {
                // The message key and text are fixed strings; callers can test PolicyExists or
                // inspect Messages.
                response.Messages.Add(new Message("ErrorOnIllustrationResponseFlagsQuery", MessageSeverity.Error, "PolicyIsNotExist"));
                response.PolicyExists = false;
                return response;
            }
            response.PolicyExists = true;
            return response;
        }
    }

    public class PolicyExistsQueryResponse : QueryResponse
    {
        public bool PolicyExists { get; set; }
    }
}
