/*
 * Resolves an instance of T through Get or TryGet, either with an optional name or with a product
 * group code and an optional product code.
 */
namespace FendeVan.Shared.Infrastructure.Ninject
{
    public interface IFendeVanKernel
    {
        T TryGet<T>(string name = null);
        T TryGet<T>(int? groupCode, string productCode = null, string name = null);
        T Get<T>(string name = null);
        T Get<T>(int? groupCode, string productCode = null, string name = null);
    }
}
