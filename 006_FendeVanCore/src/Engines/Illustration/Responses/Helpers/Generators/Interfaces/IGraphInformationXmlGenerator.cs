/*
 * Contract that builds graph XML for a policy asynchronously; language is nullable, so a call may
 * pass none, and the database context is optional.
 */
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces
{
    public interface IGraphInformationXmlGenerator : IScopedDependency
    {
        Task<XElement> GenerateXml(int policyId, Language? language, Models.DatabaseContexts.IFendeVanDbContext dbContext = null);
    }
}
