using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.Limitation
{
    // Factory to get back the proper limitator according to the object being passed
    public interface ILimitatorFactory : IScopedDependency
    {
        /// <summary>
        /// The parameter named T is a plain object, not a generic type; the limitator is chosen
        /// from that object.
        /// </summary>
        ILimitator GetLimitator(object T);
    }
}
