/*
 * Sets up the troubleshooting state for a trad illustration run on the shared GeneratedContext. It
 * reads the policy's HoldingName field, stores the integer True and False values that copybooks
 * compare flags against, and runs the track-path initializer. It then sets every trigger and
 * debug-track flag it lists to False. The order matters because the initializer reads
 * PoliyHoldingName to decide TrackPathWithArrays, so the holding name has to be stored first.
 * Callers such as the transaction copybook later test these flags with == genCtx.True to decide
 * whether to run optional diagnostic reads.
 */
using System;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;

using FendeVan.ModelObject.Library;
using CSharpLibrary;

using Ninject;

using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;


namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// Copybook that only writes fields on genCtx and keeps no state of its own between calls.
    /// </summary>
    public class CopyBook_IllusTriggerTroubleShooting : FendeVan.Engine.Library.Interface.ICopybook 
    { 
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            // Convert.ToString turns a null field value into an empty string, and the initializer
            // also guards with ?? "", so a policy without a holding name ends up with
            // TrackPathWithArrays 0.
            genCtx.PoliyHoldingName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "HoldingName"));
            // Flags are ints, not bools: 1 and 0 are stored here so every flag assignment and
            // comparison goes through these two fields rather than literals.
            genCtx.True = AsHelper.ToInt(1);
            genCtx.False = AsHelper.ToInt(0);
            // Must follow the PoliyHoldingName assignment above, because the initializer derives
            // TrackPathWithArrays from it; it also zeroes the copybook counters and empties the
            // pointer lists.
            new CopyBook_IllusTroubleShootTrackPathInit().Process(illusCtx, genCtx);
            // From here on each flag is set to False, which leaves every diagnostic branch keyed
            // on them switched off until other code sets one to True.
            genCtx.TrackPathDebugTrack = genCtx.False;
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
