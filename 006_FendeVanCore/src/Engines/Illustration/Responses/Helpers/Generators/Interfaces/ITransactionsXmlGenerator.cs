/*
 * Contract that builds transactions XML for a policy id; the result comes back as a Task, so
 * callers await the XElement.
 */
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces
{
    public interface ITransactionsXmlGenerator : IScopedDependency
    {
        Task<XElement> GenerateXml(int policyId,
            IFendeVanDbContext dbContext = null);
    }
}
