/*
 * Declares one call that builds an XML element from a list of IPAAgentAssureur objects.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces
{
    public interface IIPAAgentAssureurXmlGeneratorEx
    {
        XElement GenerateXml(List<IPAAgentAssureur> IPAAgentAssureurs);
    }
}
