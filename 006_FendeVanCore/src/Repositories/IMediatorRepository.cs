/*
 * Returns a ShortBus mediator chosen by product code and an optional product group code.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Repositories
{
    public interface IMediatorRepository
    {
        IMediator GetInstance(PolicyProductGroupCode? policyProductGroupCode, string productCode);
    }
}
