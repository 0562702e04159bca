/*
 * Lists four synchronization states. Recent is zero, the enum's default value.
 */
namespace VALVIVIO.IPA.Service.Core.Models.Models.Synchronization
{
    public enum Status
    {
        Recent,
        Old,
        New,
        Disabled
    }
}
