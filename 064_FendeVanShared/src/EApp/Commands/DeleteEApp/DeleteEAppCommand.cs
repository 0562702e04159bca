/*
 * Async request carrying a list of eApp ids, so one message covers several.
 */
using ShortBus;
using System.Collections.Generic;

namespace FendeVan.Shared.EApp.Commands.DeleteEApp
{
   public class DeleteEAppCommand: IAsyncRequest<DeleteEAppCommandResponse>
    {
        public List<int> EAppIds { get; set; }
       

    }
}
