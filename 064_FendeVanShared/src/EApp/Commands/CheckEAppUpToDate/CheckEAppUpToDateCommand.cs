/*
 * ShortBus async request carrying an eApp id and a DateTime, answered by
 * CheckEAppUpToDateCommandResponse.
 */
using ShortBus;
using System;

namespace FendeVan.Shared.EApp.Commands.CheckEAppUpToDate
{
       public class CheckEAppUpToDateCommand: IAsyncRequest<CheckEAppUpToDateCommandResponse>
        {
               public int EAppId { get; set; }
    public DateTime DateTime { get; set; }
        }
   }
