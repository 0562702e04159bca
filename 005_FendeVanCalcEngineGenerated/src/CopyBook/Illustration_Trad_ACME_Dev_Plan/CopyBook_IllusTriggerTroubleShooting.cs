/*
 * Prepares the shared GeneratedContext before an illustration run. It sets the integer truth
 * values True = 1 and False = 0, copies the policy's HoldingName field into PoliyHoldingName, and
 * runs CopyBook_IllusTroubleShootTrackPathInit. It then sets every troubleshooting trigger and
 * debug-track flag it names to False. The holding name has to be stored before the track-path
 * copybook runs, because that copybook reads PoliyHoldingName to set TrackPathWithArrays. All
 * flags are assigned from genCtx.False rather than a literal, so True and False must be set first.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// Has no fields of its own: all output goes into the GeneratedContext passed in, so running it
    /// again resets the same flags.
    /// </summary>
    public class CopyBook_IllusTriggerTroubleShooting : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            var ASHelper = NinjectKernelHelper.GetAsHelper();

            // The policy tool returns the field as an object, and Convert.ToString turns a null
            // result into an empty string instead of throwing, so later checks see "" rather than
            // null.
            genCtx.PoliyHoldingName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>()
                .GetPolicyField(illusCtx.Policy, "HoldingName"));

            // Flags across these copybooks are ints compared with these two fields, not C# bools,
            // so both must hold 1 and 0 before any flag below is assigned.
            genCtx.True = ASHelper.ToInt(1);
            genCtx.False = ASHelper.ToInt(0);

            // Runs after PoliyHoldingName is set; if it ran earlier it would read a stale or null
            // holding name, which it treats as empty, leaving TrackPathWithArrays at 0.
            new CopyBook_IllusTroubleShootTrackPathInit().Process(illusCtx, genCtx);

            genCtx.TrackPathDebugTrack = genCtx.False;

            // Every trigger starts off; a flag only takes effect if later code sets it to
            // genCtx.True, because the checks compare with True.
            genCtx.TroubleShootTrigger_SSStart = genCtx.False;
            genCtx.TroubleShootTrigger_SSEnd = genCtx.False;
            genCtx.TroubleShootTrigger_SSInnerLoop = genCtx.False;
            genCtx.TroubleShootTrigger_IllusCodeSS = genCtx.False;
            genCtx.TroubleShootTrigger_SSIllus = genCtx.False;
            genCtx.TroubleShootTrigger_ULMnemonucSS = genCtx.False;
            genCtx.DebugTrack = genCtx.False;
            genCtx.SegmentGuidelinesDebugTrack = genCtx.False;
            genCtx.FaceSolveWithTargetDebugTrack = genCtx.False;
            genCtx.OuterLoopDebugTrack = genCtx.False;
            genCtx.TroubleShootTrigger_SSCraskPat = genCtx.False;

            genCtx.TroubleShootTrigger_TestGuidelinesQ = genCtx.False;
            genCtx.TroubleShootTrigger_Solve = genCtx.False;
            genCtx.TroubleShootTrigger_MonthLoopDebugTrack = genCtx.False;
            genCtx.TroubleShootTrigger_IllusStartCOI = genCtx.False;
            genCtx.TroubleShootTrigger_InitialPremiumAdjust = genCtx.False;
            genCtx.Track_faceSolveULDebugTrack = genCtx.False;
            genCtx.TroubleShootTrigger_TrialDebugTrack = genCtx.False;
            genCtx.Track_TrackAccountTrackPath = genCtx.False;
            genCtx.TroubleShootTrigger_PremiumChargeDebugTrack = genCtx.False;
            genCtx.Track_BucketAccountValueTrackPath = genCtx.False;
            genCtx.Track_MonthlyDeductionValueTrackPath = genCtx.False;
            genCtx.TroubleShootTrigger_SevenPaySS = genCtx.False;
            genCtx.TroubleShootTrigger_BOMStartCOI = genCtx.False;
            genCtx.TroubleShootTrigger_SevenPaySS = genCtx.False;
            genCtx.TroubleShootTrigger_SurrenderChargeValues = genCtx.False;
            genCtx.TroubleShootTrigger_EOMCV = genCtx.False;
            genCtx.TroubleShootTrigger_FixedInterest = genCtx.False;
            genCtx.TroubleShootTrigger_MinPremBoolean = genCtx.False;
            genCtx.TroubleShootTrigger_FirstYearRates = genCtx.False;
            genCtx.TroubleShootTrigger_ROPBenefit = genCtx.False;
            genCtx.TroubleShootTrigger_StackOverflow = genCtx.False;
            genCtx.TroubleShootTrigger_MaxPrefLoanAv = genCtx.False;
            genCtx.TroubleShootTrigger_NARTrack = genCtx.False;
            genCtx.TroubleShootTrigger_ROPAnnuitization = genCtx.False;
            genCtx.TroubleShootTrigger_Loan = genCtx.False;
            genCtx.TroubleShootTrigger_PartialSurrenders = genCtx.False;
            genCtx.TroubleShootTrigger_LoanAmount = genCtx.False;
            genCtx.TroubleShootTrigger_UnloanedCV = genCtx.False;
            genCtx.TroubleShootTrigger_AdjustedCV = genCtx.False;
            genCtx.TroubleShootTrigger_FaceChangeDebugTrack = genCtx.False;
            genCtx.TroubleShootTrigger_COIRecalcDebugTrack = genCtx.False;
            genCtx.TroubleShootTrigger_PreNARDebugTrack = genCtx.False;
            genCtx.TroubleShootTrigger_AllValuesPerformance = genCtx.False;
            genCtx.TroubleShootTrigger_NLGCharge = genCtx.False;
            genCtx.TroubleShootTrigger_NLGAccumulated = genCtx.False;
            genCtx.TroubleShootTrigger_BassCrash = genCtx.False;
            genCtx.TroubleShootTrigger_PreNAR = genCtx.False;
            genCtx.TroubleShootTrigger_CostIndices = genCtx.False;
        }
    }
}
