/*
 * Async ShortBus request pairing an eApp id with an XML business submission document.
 */
using ShortBus;
using System.Xml.Linq;

namespace FendeVan.Shared.EApp.Commands.CleanEApp
{
    public class CleanEAppCommand: IAsyncRequest<CleanEAppCommandResponse>
    {
        public int EAppId { get; set; }
        public XDocument NewBusinessSubmission { get; set; } 
	}
}
