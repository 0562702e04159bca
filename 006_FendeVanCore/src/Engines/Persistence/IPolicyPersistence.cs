/*
 * Contract that persists a policy from a PersistPolicyRequest and returns the outcome as a
 * PersistPolicyResponse, asynchronously.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Requests;
using FendeVan.Core.Engines.Persistence.Responses;
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.Persistence
{
    public interface IPolicyPersistence : ITransientDependency
    {
        Task<PersistPolicyResponse> PersistPolicy(PersistPolicyRequest persistCaseRequest);
    }
}
