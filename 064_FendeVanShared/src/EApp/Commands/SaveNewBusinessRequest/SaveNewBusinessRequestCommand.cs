/*
 * Async request pairing an eApp id with a new business request XML document.
 */
using ShortBus;
using System.Xml.Linq;

namespace FendeVan.Shared.EApp.Commands.SaveNewBusinessRequest
{
    public class SaveNewBusinessRequestCommand : IAsyncRequest<SaveNewBusinessRequestCommandResponse>
    {
        public int EAppId { get; set; }
        public XDocument NewBusinessRequest { get; set; }
	}
}
