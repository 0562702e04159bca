/*
 * Reply to the lock request: a lock number and a validity flag.
 */
namespace FendeVan.EApp.Core.Commands.LockEApp
{
    public class LockEAppCommandResponse
    {
        public string LockNumber { get; set; }
        public bool IsValid { get; set; }
    }
}
