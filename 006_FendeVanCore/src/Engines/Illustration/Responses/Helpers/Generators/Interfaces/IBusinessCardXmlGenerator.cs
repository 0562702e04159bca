/*
 * Contract that renders a BusinessCard as an XElement synchronously; the database context
 * parameter defaults to null, so callers may omit it.
 */
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces
{
    public interface IBusinessCardXmlGenerator : IScopedDependency
    {
        XElement GenerateXml(BusinessCard businessCard,
            Models.DatabaseContexts.IFendeVanDbContext dbContext = null);
    }
}
