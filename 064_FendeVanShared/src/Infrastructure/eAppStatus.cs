/*
 * eApp statuses with explicit integer values 0 to 6, Incomplete through SubmittedPending.
 */
namespace FendeVan.Shared.Infrastructure
{
    public enum eAppStatus : int
    {
        Incomplete = 0,
        Complete = 1,
        Locked = 2,
        SentForSignature = 3,
        SubmittedInProgress = 4,
        SubmittedSuccess = 5,
        SubmittedPending = 6
    }
}
