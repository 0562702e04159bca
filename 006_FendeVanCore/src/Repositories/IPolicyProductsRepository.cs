/*
 * Exposes policy products in a ConcurrentBag, which allows concurrent adds and reads but keeps no
 * order.
 */
using FendeVan.Core.Models.ACORD2;
using System.Collections.Concurrent;

namespace FendeVan.Core.Repositories
{
    public interface IPolicyProductsRepository
    {
        ConcurrentBag<PolicyProduct> PolicyProducts { get; }
    }
}
