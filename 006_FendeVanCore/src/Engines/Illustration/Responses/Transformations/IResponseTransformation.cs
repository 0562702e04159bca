/*
 * Contract for a response transform, offered for an XDocument and for a raw string, each returning
 * the same kind it takes.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using System.Xml.Linq;

namespace FendeVan.Core.Engines.Illustration.Responses.Transformations
{
    public interface IResponseTransformation : IScopedDependency
    {
        XDocument ApplyTransform(XDocument response);
        string ApplyTransform(string response);
    }
}
