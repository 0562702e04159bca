/*
 * Extends IXmlHelper with one more member that formats an Insured as a party identifier string.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Engines.Illustration.Helpers;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public interface IIllustrationXmlHelper : IXmlHelper
    {
        string FormatPartyIdentifier(Insured insured);
    }
}
