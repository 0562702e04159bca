/*
 * Reply to the up-to-date check, holding a single boolean result.
 */
namespace FendeVan.Shared.EApp.Commands.CheckEAppUpToDate
{
   public class CheckEAppUpToDateCommandResponse
    {
      
     public bool IsEAppUpToDate { get; set; }
    }
}
