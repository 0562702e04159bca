/*
 * Carries one page of updates and holds no total count or other page fields.
 */
using System.Collections.Generic;
using FendeVan.Desktop.Updater.Models;

namespace FendeVan.Desktop.Updater.Engines.UpdateService.Responses
{
   public class GetUpdateListWithPagingResponse
   {
      public  ICollection<Update> Updates { get; set; }      
   }
}
