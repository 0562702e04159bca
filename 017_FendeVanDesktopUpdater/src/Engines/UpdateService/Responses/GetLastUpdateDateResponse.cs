/*
 * Carries the last update date, which is nullable so a response can hold no date.
 */
using System;

namespace FendeVan.Desktop.Updater.Engines.UpdateService.Responses
{
   public class GetLastUpdateDateResponse
   {
      public DateTime? LastUpdateDate { get; set; }
   }
}
