using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Shared.Engines.Persistence.Interfaces
{
    /// <summary>
    /// Deletes loaded entities in the order their maps give; without a transaction of its own when
    /// the caller holds one.
    /// </summary>
    public interface IPersistenceEngineEntityDeleter
    {
        Task DeleteAsync(List<object> entities, IBaseDbContext dbContext, object entityMaps, bool useTransaction);
    }
}
