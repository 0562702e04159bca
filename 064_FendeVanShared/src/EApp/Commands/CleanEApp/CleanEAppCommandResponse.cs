/*
 * Empty reply type for the clean request; it carries no fields.
 */
using System.Xml.XPath;

namespace FendeVan.Shared.EApp.Commands.CleanEApp
{
    public class CleanEAppCommandResponse
    {

    }
}
