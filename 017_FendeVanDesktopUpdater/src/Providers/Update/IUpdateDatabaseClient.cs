/*
 * Defines local storage of installed updates and the current version.
 */
namespace FendeVan.Desktop.Updater.Providers.Update
{
   public interface IUpdateDatabaseClient
   {
      string GetCurrentVersion();
      bool InsertUpdate(FendeVan.Desktop.Updater.Models.Update update);      
      bool DeleteAllUpdates();
   }
}
