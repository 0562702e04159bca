/*
 * Contract that builds underwriting requirements XML for a policy id synchronously, with an
 * optional database context.
 */
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces
{
    public interface IUnderwritingRequirementsXmlGenerator : IScopedDependency
    {
        XElement GenerateXml(int policyId,
            Models.DatabaseContexts.IFendeVanDbContext dbContext = null);
    }
}
