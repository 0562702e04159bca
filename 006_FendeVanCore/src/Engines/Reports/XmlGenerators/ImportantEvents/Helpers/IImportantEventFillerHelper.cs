/*
 * Contract that adds a policy's important-event content into an existing XElement, changing it in
 * place instead of returning one.
 */
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Reports.XmlGenerators.ImportantEvents.Helpers
{
    public interface IImportantEventFillerHelper : IScopedDependency
    {
        void FillImportantEvent(Policy policy, XElement importantEventsElement);
    }
}
