using FendeVan.Core.Engines.Adjustment;
using FendeVan.Core.Engines.Illustration.Requests;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Services;
using Ninject;
using Ninject.Extensions.ChildKernel;

namespace FendeVan.Core.Infrastructure.Ninject
{
    /// <summary>
    /// Resolves services, optionally picked per policy product.
    /// </summary>
    public interface IFendeVanKernel
    {
        /// <summary>
        /// The name suggests resolution without throwing; the implementation is what decides what
        /// comes back when nothing is bound.
        /// </summary>
        T TryGet<T>();
        T TryGet<T>(PolicyProduct policyProduct);
    }
}
