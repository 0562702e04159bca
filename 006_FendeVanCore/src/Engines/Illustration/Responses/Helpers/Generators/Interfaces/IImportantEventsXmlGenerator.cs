/*
 * Contract that builds important-events XML for a policy id, in a sync form and an async form that
 * take the same arguments.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces
{
    public interface IImportantEventsXmlGenerator : IScopedDependency
    {
        /// <summary>
        /// Marked obsolete as a warning only; new callers use GenerateXmlAsync.
        /// </summary>
        [Obsolete("Use Async method")]
        XElement GenerateXml(int policyId,
            Models.DatabaseContexts.IFendeVanDbContext dbContext = null);
        Task<XElement> GenerateXmlAsync(int policyId,
            Models.DatabaseContexts.IFendeVanDbContext dbContext = null);
    }
}
