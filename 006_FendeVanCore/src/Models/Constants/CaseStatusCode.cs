/*
 * Case status codes grouped by numeric range: creation at 1, e-application at 10, 11, 40 and 41,
 * e-signature in the 20s, submission in the 50s and new business in the 100s.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum CaseStatusCode
    {
        Created = 1,
        EAppStarted = 10,
        EAppComplete = 11,
        EAppLocked = 40,
        EAppWetSign = 41,

        ESignInProgress = 20,
        ESignCancelled = 21,
        ESignCompleted = 22,

        SubmittedESigned = 50,
        SubmittedWetSignature = 51,

        SubmittedNewBusinessInProgress = 100,
        SubmittedNewBusinessComplete = 101,
        SubmittedNewBusinessFailed = 102
    }
}
