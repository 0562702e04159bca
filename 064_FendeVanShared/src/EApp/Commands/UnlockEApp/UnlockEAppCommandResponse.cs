/*
 * Reply to the unlock request, holding a single success flag.
 */
namespace FendeVan.Shared.EApp.Commands.UnlockEApp
{
    public class UnlockEAppCommandResponse
    {
        public bool Success { get; set; }
    }
}
