/*
 * Save reply holding an eApp id, a validity flag and a message list.
 */
using System.Collections.Generic;

namespace FendeVan.Shared.EApp.Commands.SaveEApp
{
    public class SaveEAppCommandResponse
    {

        public int EAppId { get; set; }
        public bool IsValid { get; set; }
        public List<string> Messages { get; set; }

        public SaveEAppCommandResponse()
        {
            // Starts empty, so callers can add messages without a null check.
            Messages = new List<string>();
        }

    }
}
