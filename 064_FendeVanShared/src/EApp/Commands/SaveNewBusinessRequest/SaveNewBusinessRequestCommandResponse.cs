/*
 * Save reply holding a validity flag and a list of messages.
 */
using System.Collections.Generic;
using System.Xml.XPath;

namespace FendeVan.Shared.EApp.Commands.SaveNewBusinessRequest
{
    public class SaveNewBusinessRequestCommandResponse
    {
        public List<string> Messages { get; set; }

        public bool IsValid { get; set; }

        public SaveNewBusinessRequestCommandResponse()
        {
            // Starts empty, so callers can add messages without a null check.
            Messages = new List<string>();
        }
    }
}
