/*
 * Drives a traditional illustration run over the shared GeneratedContext. It sets the integer
 * truth values, clears the troubleshooting triggers, stores pipe-separated field-name lists for
 * tracking, and resets the solve flags. It also sets SolveFaceAllScenarios when any policy segment
 * carries one of the listed product codes. After CopyBook_CALCInitializeRateCriteria it walks each
 * entry of IllustrationRequest, reading its dates and running CopyBook_IllusTransactionTrad. For
 * each illustration basis it then builds the Quick Compare report tables and loops over one or six
 * scenarios, re-deriving segment counts and product codes before passing anchor bases to
 * CopyBook_IllusTradMain. Informatory messages are produced once, after all requests.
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
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_IllustrationTransactionTrad : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            var ASHelper = NinjectKernelHelper.GetAsHelper();

            // Set before any flag is assigned; the trigger copybook called next writes the same 1
            // and 0 again, so the values stay the same.
            genCtx.True = ASHelper.ToInt(1);
            genCtx.False = ASHelper.ToInt(0);

            // All the tracking field lists here use one format: names separated by "|" and closed
            // with "~". This one holds only CopybookName_Track.
            genCtx.TrackPath_TrackingLoopValues = Convert.ToString("CopybookName_Track|~");

            // Must run before the SSStart test below, because it sets that trigger to False and
            // the test compares it with True.
            var copybook1 = new CopyBook_IllusTriggerTroubleShooting();
            copybook1.Process(illusCtx, genCtx);

            // When the trigger is on, the policy's SadServer field is converted with
            // ASHelper.ToInt and stored in SSStart_SadServer.
            if (genCtx.TroubleShootTrigger_SSStart == genCtx.True)
            {
                genCtx.SSStart_SadServer = ASHelper
                    .ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>()
                    .GetPolicyField(illusCtx.Policy, "SadServer"));

            }

            // Holds seventeen field names for the first modal premium list. To add a field, insert
            // its name followed by "|" before the closing "~".
            genCtx.CalcmodalPremium1TrackingLoopValues =
           Convert.ToString(
           "ScenarioCounter|" +
           "BandLoopIndex|" +
           "SegmentProductCode|" +
           "TypeCode|" +
           "PolicyModalPremium|" +
           "SegmentModalPremium|" +
           "SegmentAnnualPremium|" +
           "SegmentAmount|" +
           "WaiverIndicator|" +
           "RatesAffectedByWaiverOfPremium|" +
           "BasisType|" +
           "CurrentPremiumRate|" +
           "RatePeriod|" +
           "SegmentValuePerUnit|" +
           "LookupRate|" +
           "RateLookupType|" +
           "SegmentRateDescription|" +
           "~");

            // Holds 18 names. Compared with the list above, it adds GetMaxPossibleFaceAmountIndex,
            // PremiumCalculationType, BaseSegmentAmount and MaximumFaceAmountForRider, and drops
            // LookupRate, RateLookupType and SegmentRateDescription.
            genCtx.CalcmodalPremiumTrackingLoopValues =
            Convert.ToString(
            "ScenarioCounter|" +
            "BandLoopIndex|" +
            "SegmentProductCode|" +
            "TypeCode|" +
            "GetMaxPossibleFaceAmountIndex|" +
            "PolicyModalPremium|" +
            "SegmentModalPremium|" +
            "SegmentAnnualPremium|" +
            "PremiumCalculationType|" +
            "SegmentAmount|" +
            "BaseSegmentAmount|" +
            "MaximumFaceAmountForRider|" +
            "WaiverIndicator|" +
            "RatesAffectedByWaiverOfPremium|" +
            "BasisType|" +
            "CurrentPremiumRate|" +
            "RatePeriod|" +
            "SegmentValuePerUnit|" +
            "~");
            // Holds fourteen names and starts with ScenarioIndex, where the premium lists start
            // with ScenarioCounter.
            genCtx.NewStrategy_TrackingLoopValues =
            Convert.ToString(
            "ScenarioIndex|" +
            "BandLoopIndex|" +
            "ValidBand|" +
            "Band|" +
            "GetMaxPossibleFaceAmountIndex|" +
            "LastLoopDone|" +
            "LastSubstituteFaceAmount|" +
            "SubstituteFaceAmount|" +
            "BaseSegmentAmount|" +
            "PolicyModalPremium|" +
            "BarrierBroken|" +
            "ComparisonModalPremiumVsGoalDiff|" +
            "ComparisonPolicyModalPremium|" +
            "GoalPayment|" +
            "~");
            genCtx.FaceSolveRatesTrackingLoopValues =
            Convert.ToString(
            "IntegerCriteriaBase|" +
            "SegmentProductCode|" +
            "SegmentRateDescription|" +
            "Rate|" +
            "TypeCode|" +
            "~");
            // Holds twenty names for waiver premium tracking, the longest of these lists.
            genCtx.WaiverRatesTrackingLoopValues =
            Convert.ToString(
            "WaiverIndicator|" +
            "WaiverAIIndicator|" +
            "TypeCode|" +
            "RatesAffectedByWaiverOfPremium|" +
            "WaiverSegmentValuePerUnit|" +
            "WaiverRatePeriod|" +
            "WaiverBasisType|" +
            "WaiverPremiumCalculationType|" +
            "SegmentWaiverAnnualPremiumAddition|" +
            "SegmentWaiverModalPremiumAddition|" +
            "SegmentAnnualPremium|" +
            "SegmentModalPremium|" +
            "SegmentIssueAgeText|" +
            "RateLookupType|" +
            "BandCodeSelectionType|" +
            "CurrentWaiverPremiumRate|" +
            "SegmentRateDescription|" +
            "AnnualLoopIndex|" +
            "SegmentDuration|" +
            "SegmentAttainedAge|" +
            "~");
            /*
             **
             ** initialize
             **
             */
            genCtx.ScenarioCounter = ASHelper.ToInt(1);
            // This method clears the solve and premium-limit flags only here, before the request
            // loop, so nothing in it resets them between requests or scenarios.
            genCtx.CheckRiderAvailability = genCtx.False;
            genCtx.RiderAmountDecreaseForBaseSolve = genCtx.False;
            genCtx.PremiumAmountTooHighUP1 = genCtx.False;
            genCtx.PremiumAmountTooHighUP2 = genCtx.False;
            genCtx.PremiumAmountTooHighUP3 = genCtx.False;
            genCtx.PremiumAmountTooLowLTS = genCtx.False;
            genCtx.PremiumAmountDecreasedForBaseSolve = genCtx.False;
            genCtx.PremiumAmountIncreasedForBaseSolve = genCtx.False;
            // Starts as an empty list, because both the capacity and the number of nulls added are
            // 0.
            genCtx.InformatoryMessagesArray = new List<string>(ASHelper.ToInt(0));
            genCtx.InformatoryMessagesArray
                .AddRange(Enumerable.Repeat((string)null, ASHelper.ToInt(0)));
            // Convert.ToString gives an empty string when the policy tool returns null.
            genCtx.IllustrationsTransSource = Convert.ToString(
                NinjectKernelHelper.GetKernel().Get<IPolicyTool>()
                .GetPolicyField(illusCtx.Policy, "SourceInfoName"));
            /*
             **
             ** We need to solve for face on all scenarios
             ** if product specific codes are being solved
             **
             */
            genCtx.SolveFaceAllScenarios = genCtx.False;
            // SolveFaceAllScenarios, cleared just above, becomes True as soon as any segment
            // matches either code group. Nothing in the loop sets it back, so one matching segment
            // among many is enough; with no segments the body never runs and the flag stays False.
            genCtx.SolveFaceAllScenariosLoop = illusCtx.Policy.Segments;
            for (genCtx.SolveFaceAllScenariosLoop_Indexer = 0; genCtx.SolveFaceAllScenariosLoop_Indexer < genCtx.SolveFaceAllScenariosLoop.Count; genCtx.SolveFaceAllScenariosLoop_Indexer++)
            {
                genCtx.SolveFaceAllScenariosLoopObject = genCtx.SolveFaceAllScenariosLoop[genCtx.SolveFaceAllScenariosLoop_Indexer];
                genCtx.SolveFaceAllScenariosLoopIndex = genCtx.SolveFaceAllScenariosLoop_Indexer;
                // This loop leaves SegmentProductCode holding the last segment's code; the segment
                // loop inside the scenario loop overwrites it again before it is used there.
                genCtx.SegmentProductCode = Convert.ToString(
               ASHelper.GetProperty((object)genCtx.SolveFaceAllScenariosLoopObject
               , "SegmentProductCode"));
                if (((genCtx.SegmentProductCode == "AM_1_0281") || ((genCtx.SegmentProductCode == "AM_1_0284")
                || (genCtx.SegmentProductCode == "AM_2_0286")
                || (genCtx.SegmentProductCode == "AM_1_0287")
                || (genCtx.SegmentProductCode == "AM_1_0281_SI"))))
                {
                    /*code block 2 starts*/
                    genCtx.SolveFaceAllScenarios = genCtx.True;
                    /*code block 2 ends*/
                }
                if (((genCtx.SegmentProductCode == "AM_2_0300") || ((genCtx.SegmentProductCode == "AM_2_0301")
                || (genCtx.SegmentProductCode == "AM_2_0302")
                || (genCtx.SegmentProductCode == "AM_2_0262"))))
                {
                    /*code block 3 starts*/
                    genCtx.SolveFaceAllScenarios = genCtx.True;
                    /*code block 3 ends*/
                }
            }
            /*loop ends*/

            genCtx.PolicyType = Convert.ToString("01");
            // These counters and the override are reset before the rate criteria are set up. This
            // method does not clear CoverageCount or BenefitCount again, so their increments add
            // up over every request, basis and scenario pass.
            genCtx.CommissionOverride = ASHelper.ToDouble(0);
            genCtx.CoverageCount = ASHelper.ToInt(0);
            genCtx.BenefitCount = ASHelper.ToInt(0);
            // Runs before the request loop; genCtx.IllustrationRequest, copied into Request on the
            // next line, is read only after this call.
            new CopyBook_CALCInitializeRateCriteria().Process(illusCtx, genCtx);
            genCtx.Request = genCtx.IllustrationRequest;
            // Each pass reads one request's GUID and dates, computes IllusYears, runs the
            // transaction copybook, and then processes the bases.
            for (genCtx.Request_Indexer = 0; genCtx.Request_Indexer < genCtx.Request.Count; genCtx.Request_Indexer++)
            {
                genCtx.RequestObject = genCtx.Request[genCtx.Request_Indexer];
                genCtx.RequestGUID = Convert.ToString(
               ASHelper.GetProperty((object)genCtx.RequestObject
               , "IllustrationRequestGUID"));
                genCtx.IllustrationStartDate =
                ASHelper.ConvertToDateTime(
               ASHelper.GetProperty(genCtx.RequestObject
               , "StartDate"));
                genCtx.IllustrationEndDate =
                ASHelper.ConvertToDateTime(
               ASHelper.GetProperty(genCtx.RequestObject
               , "EndDate"));
                // IllusYears sets the length of QC_ReportableYearVector and bounds its fill loop
                // below, so the span between these dates decides how many yearly flags exist.
                genCtx.IllusYears = ASHelper.YearsDiffOf(genCtx.IllustrationStartDate
                    , genCtx.IllustrationEndDate);
                // Runs once per request, after the dates and IllusYears are set and before any
                // basis or scenario work.
                new CopyBook_IllusTransactionTrad().Process(illusCtx, genCtx);
                // AnchorScenario stays True throughout the basis loop and goes back to False after
                // it; the next request sets it True again.
                genCtx.AnchorScenario = genCtx.True;
                genCtx.AnnualLoopDeathBenefit_TrackingLoopVariable = Convert.ToString("");
                // The bound is 1, so this body runs exactly once per request, with
                // AnchorBasis_Indexer at 0.
                for (genCtx.AnchorBasis_Indexer = 0; genCtx.AnchorBasis_Indexer < 1; genCtx.AnchorBasis_Indexer++)
                {

                    // Bases always come from the policy's first IllustrationRequest, whatever
                    // Request_Indexer is. First throws InvalidOperationException if the policy has
                    // no requests.
                    genCtx.IllustrationInnerLoop = illusCtx.Policy.IllustrationRequests.First().IllustrationBases;
                    for (genCtx.IllustrationInnerLoop_Indexer = 0; genCtx.IllustrationInnerLoop_Indexer < genCtx.IllustrationInnerLoop.Count; genCtx.IllustrationInnerLoop_Indexer++)
                    {
                        genCtx.QCReportText = Convert.ToString(
                            NinjectKernelHelper.GetKernel().Get<IPolicyTool>()
                            .GetPolicyField(illusCtx.Policy, "QCReportFlag"));
                        // Exact, case-sensitive match: only "CHECKED" gives 1. Anything else,
                        // including the empty string that a null field becomes, gives 0.
                        genCtx.QCReportFlag = (genCtx.QCReportText == "CHECKED")
                            ? 1
                            : 0;
                        genCtx.NumberOfQuickComparesForReport = ASHelper.ToInt(5);
                        // The list holds exactly five entries, one per Quick Compare product,
                        // filled by indexes 0 to 4 below. An index past 4 would throw
                        // ArgumentOutOfRangeException.
                        genCtx.QuickCompareProductCodeForReportArray = new List<string>(ASHelper.ToInt(5));
                        genCtx.QuickCompareProductCodeForReportArray
                            .AddRange(Enumerable.Repeat(Convert.ToString("")
                            , ASHelper.ToInt(5)));
                        genCtx.T10Text = Convert.ToString("SL_TERM10_BASE_");
                        genCtx.T10RPBText = Convert.ToString("SL_TERM10RPB_BASE_");
                        genCtx.T15Text = Convert.ToString("SL_TERM15_BASE_");
                        genCtx.T20Text = Convert.ToString("SL_TERM20_BASE_");
                        genCtx.T30Text = Convert.ToString("SL_TERM30_BASE_");
                        genCtx.QuickCompareProductCodeForReportArray[ASHelper.ToInt(0)] = genCtx.T10Text;
                        genCtx.QuickCompareProductCodeForReportArray[ASHelper.ToInt(1)] = genCtx.T10RPBText;
                        genCtx.QuickCompareProductCodeForReportArray[ASHelper.ToInt(2)] = genCtx.T15Text;
                        genCtx.QuickCompareProductCodeForReportArray[ASHelper.ToInt(3)] = genCtx.T20Text;
                        genCtx.QuickCompareProductCodeForReportArray[ASHelper.ToInt(4)] = genCtx.T30Text;
                        /*
                         **
                         ** The report only has 5 columns to display
                         **
                         */
                        genCtx.QC_NumberOfYearsToDisplayInReport = ASHelper.ToInt(5);
                        // One base scenario, plus five Quick Compare scenarios when the report is
                        // requested: QCReportFlag 1 gives 1 + 5 × 1 = 6, and flag 0 gives 1.
                        genCtx.TotalScenarios = 1
                        + (genCtx.QC_NumberOfYearsToDisplayInReport
                        * genCtx.QCReportFlag);
                        genCtx.QC_Yr1ToDisplayInReport = ASHelper.ToInt(0);
                        // These report years are compared with the vector index + 1 in the loop
                        // below, so year 10 marks index 9.
                        genCtx.QC_Yr2ToDisplayInReport = ASHelper.ToInt(10);
                        genCtx.QC_Yr3ToDisplayInReport = ASHelper.ToInt(15);
                        genCtx.QC_Yr4ToDisplayInReport = ASHelper.ToInt(20);
                        genCtx.QC_Yr5ToDisplayInReport = ASHelper.ToInt(30);
                        /*
                         **
                         ** Quick Compare Premium Outputs
                         ** Get QC outputs for years of
                         ** interest defined above.
                         **
                         */
                        genCtx.QC_ReportableYearVector = new List<int?>(ASHelper.ToInt(genCtx.IllusYears));
                        genCtx.QC_ReportableYearVector
                            .AddRange(Enumerable.Repeat(new int?(0)
                            , ASHelper.ToInt(genCtx.IllusYears)));
                        for (genCtx.InitReportVectorLoop_Indexer = 0; genCtx.InitReportVectorLoop_Indexer < genCtx.IllusYears; genCtx.InitReportVectorLoop_Indexer++)
                        {
                            genCtx.InitReportVectorLoopIndex = genCtx.InitReportVectorLoop_Indexer;
                            // Each year is first set to False, so a year that is not a report
                            // year, and every year when QCReportFlag is 0, ends as 0.
                            genCtx.QC_ReportableYearVector[genCtx.InitReportVectorLoopIndex] = new int?(genCtx.False);
                            // Example: with QCReportFlag 1 and IllusYears 20, indexes 9, 14 and 19
                            // (years 10, 15 and 20) become True. Year 30 falls outside the
                            // 20-element vector, so it is never reached.
                            if ((genCtx.QCReportFlag == 1)
                            && (((genCtx.InitReportVectorLoopIndex + 1)
                            == genCtx.QC_Yr1ToDisplayInReport)
                            || ((genCtx.InitReportVectorLoopIndex + 1)
                            == genCtx.QC_Yr2ToDisplayInReport) || ((genCtx.InitReportVectorLoopIndex + 1)
                            == genCtx.QC_Yr3ToDisplayInReport) || ((genCtx.InitReportVectorLoopIndex + 1)
                            == genCtx.QC_Yr4ToDisplayInReport) || ((genCtx.InitReportVectorLoopIndex + 1)
                            == genCtx.QC_Yr5ToDisplayInReport)))
                            {
                                /*code block 14 starts*/
                                genCtx.QC_ReportableYearVector[genCtx.InitReportVectorLoopIndex] = new int?(genCtx.True);
                                /*code block 14 ends*/
                            }
                        }
                        /*loop ends*/
                        genCtx.QC1_PremiumForYearsToDisplay = new List<double?>(ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport));
                        // Each QC list gets five zero entries, one per report year, before the
                        // fill below.
                        genCtx.QC1_PremiumForYearsToDisplay
                            .AddRange(Enumerable.Repeat(new double?(0D), ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport)));
                        genCtx.QC2_PremiumForYearsToDisplay = new List<double?>(ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport));
                        genCtx.QC2_PremiumForYearsToDisplay
                            .AddRange(Enumerable.Repeat(new double?(0D), ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport)));
                        genCtx.QC3_PremiumForYearsToDisplay = new List<double?>(ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport));
                        genCtx.QC3_PremiumForYearsToDisplay
                            .AddRange(Enumerable.Repeat(new double?(0D), ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport)));
                        genCtx.QC4_PremiumForYearsToDisplay = new List<double?>(ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport));
                        genCtx.QC4_PremiumForYearsToDisplay
                            .AddRange(Enumerable.Repeat(new double?(0D), ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport)));
                        genCtx.QC5_PremiumForYearsToDisplay = new List<double?>(ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport));
                        genCtx.QC5_PremiumForYearsToDisplay
                            .AddRange(Enumerable.Repeat(new double?(0D), ASHelper.ToInt(genCtx.QC_NumberOfYearsToDisplayInReport)));
                        // Expired holds -1, which the loop writes into every QC1 entry in place of
                        // the zeros.
                        genCtx.Expired = ASHelper.ToDouble(-1);
                        for (genCtx.InitQCPremiumToDisplayLoop_Indexer = 0; genCtx.InitQCPremiumToDisplayLoop_Indexer < genCtx.QC_NumberOfYearsToDisplayInReport; genCtx.InitQCPremiumToDisplayLoop_Indexer++)
                        {
                            genCtx.InitLoopIndex = genCtx.InitQCPremiumToDisplayLoop_Indexer;
                            genCtx.QC1_PremiumForYearsToDisplay[genCtx.InitLoopIndex] = new double?(genCtx.Expired);
                        }
                        /*loop ends*/
                        genCtx.QC2_PremiumForYearsToDisplay = ASHelper.DeepClone(genCtx.QC1_PremiumForYearsToDisplay);
                        // Like QC2 on the line above, QC3 to QC5 are replaced by
                        // ASHelper.DeepClone of QC1, so all five start from QC1's values. The
                        // zero-filled lists built for them earlier are discarded.
                        genCtx.QC3_PremiumForYearsToDisplay = ASHelper.DeepClone(genCtx.QC1_PremiumForYearsToDisplay);
                        genCtx.QC4_PremiumForYearsToDisplay = ASHelper.DeepClone(genCtx.QC1_PremiumForYearsToDisplay);
                        genCtx.QC5_PremiumForYearsToDisplay = ASHelper.DeepClone(genCtx.QC1_PremiumForYearsToDisplay);
                        // Scenario 0 runs the policy as given. Scenarios 1 to 5 exist only when
                        // QCReportFlag is 1, and each swaps in one term product code below.
                        for (genCtx.ScenarioLoop_Indexer = 0; genCtx.ScenarioLoop_Indexer < genCtx.TotalScenarios; genCtx.ScenarioLoop_Indexer++)
                        {
                            genCtx.ScenarioLoopIndex = genCtx.ScenarioLoop_Indexer;
                            /*
                             **
                             ** Make sure to differentiate scenario results
                             **
                             */
                            genCtx.ScenarioInformatoryMessagesArray = new List<string>(ASHelper.ToInt(0));
                            // Per-scenario message fields are reset at the start of every
                            // scenario, so one scenario's values do not carry into the next.
                            genCtx.ScenarioInformatoryMessagesArray
                            .AddRange(Enumerable.Repeat((string)null, ASHelper.ToInt(0)));
                            genCtx.ScenarioProductAbreviation = Convert.ToString("");
                            genCtx.ScenarioInformatoryMessage = Convert.ToString("");
                            genCtx.ScenarioInformatoryMessageCode = Convert.ToString("");
                            // Every scenario pass reads the same basis, the one at
                            // IllustrationInnerLoop_Indexer; only the scenario index changes what
                            // follows.
                            genCtx.ScenarioCount = genCtx.IllustrationInnerLoop.Count;
                            genCtx.ScenarioObject = genCtx.IllustrationInnerLoop[genCtx.IllustrationInnerLoop_Indexer];
                            genCtx.AnchorBasisIndicator = Convert.ToString(
                            ASHelper.GetProperty((object)genCtx.ScenarioObject
                            , "AnchorBasisIndicator"));
                            // Only the exact string "1" marks an anchor basis; anything else,
                            // including an empty value, gives False.
                            genCtx.Anchor = (genCtx.AnchorBasisIndicator == "1")
                                ? genCtx.True
                                : genCtx.False;
                            genCtx.TermPeriod = Convert.ToString("00");
                            /*
                             **
                             ** Determine if this segment is a rider or base segment
                             **
                             */
                            genCtx.UpdateSegmentProductCodeLoop = illusCtx.Policy.Segments;
                            // This is rebuilt on every scenario. At segment index 0 the product
                            // code array is recreated with one null per segment and the map is
                            // emptied, so entries from the previous scenario are dropped.
                            for (genCtx.UpdateSegmentProductCodeLoop_Indexer = 0; genCtx.UpdateSegmentProductCodeLoop_Indexer < genCtx.UpdateSegmentProductCodeLoop.Count; genCtx.UpdateSegmentProductCodeLoop_Indexer++)
                            {
                                genCtx.UpdateSegmentProductCodeLoopObject = genCtx.UpdateSegmentProductCodeLoop[genCtx.UpdateSegmentProductCodeLoop_Indexer];
                                genCtx.UpdateSegmentProductCodeLoopIndex = genCtx.UpdateSegmentProductCodeLoop_Indexer;
                                if (genCtx.UpdateSegmentProductCodeLoopIndex == 0)
                                {
                                    /*code block 21 starts*/
                                    genCtx.SegmentCount = genCtx.UpdateSegmentProductCodeLoop.Count;
                                    /*
                                     **
                                     ** Initialize Segment variables
                                     **
                                     */
                                    genCtx.SegmentProductCodeArray = new List<string>(ASHelper.ToInt(genCtx.SegmentCount));
                                    genCtx.SegmentProductCodeArray
                                    .AddRange(Enumerable.Repeat((string)null, ASHelper.ToInt(genCtx.SegmentCount)));
                                    genCtx.SegmentProductCodeMap = new System.Collections.Generic.Dictionary<string, object>();
                                    /*code block 21 ends*/
                                }
                                genCtx.SegmentGUID = Convert.ToString(
                               ASHelper.GetProperty((object)genCtx.UpdateSegmentProductCodeLoopObject
                               , "SegmentGUID"));
                                genCtx.TypeCode = Convert.ToString(
                               ASHelper.GetProperty((object)genCtx.UpdateSegmentProductCodeLoopObject
                               , "TypeCode"));
                                genCtx.SegmentProductCode = Convert.ToString(
                               ASHelper.GetProperty((object)genCtx.UpdateSegmentProductCodeLoopObject
                               , "SegmentProductCode"));
                                // A segment with TypeCode "04" counts as a coverage, gets the
                                // short name T10 in both its array slot and the map under its
                                // GUID, and turns on the rider check. RiderAvailabilityMap is
                                // recreated for each such segment, so with two "04" segments it
                                // ends as the new empty map made for the second. Segments of other
                                // types leave their array slot null.
                                if (genCtx.TypeCode == "04")
                                {
                                    /*code block 29 starts*/
                                    genCtx.CoverageCount = genCtx.CoverageCount + 1;
                                    genCtx.ShortName = Convert.ToString("T10");
                                    genCtx.SegmentProductCodeArray[genCtx.UpdateSegmentProductCodeLoopIndex] = genCtx.ShortName;
                                    ASHelper.CollectionSetValue(genCtx.SegmentProductCodeMap, genCtx.SegmentGUID, genCtx.ShortName);
                                    genCtx.CheckRiderAvailability = genCtx.True;
                                    genCtx.RiderAvailabilityMap = new System.Collections.Generic.Dictionary<string, object>();
                                    /*code block 29 ends*/
                                }
                                // Every other type code counts as a benefit. Example: segments
                                // typed "04" and "01" add one to CoverageCount and one to
                                // BenefitCount on each scenario pass, so six scenarios add six to
                                // each.
                                if (genCtx.TypeCode != "04")
                                {
                                    /*code block 30 starts*/
                                    genCtx.BenefitCount = genCtx.BenefitCount + 1;
                                    /*code block 30 ends*/
                                }
                            }
                            /*loop ends*/
                            if (genCtx.ScenarioLoopIndex ==
                            1)
                            {
                                /*code block 33 starts*/
                                genCtx.SegmentProductCode = Convert.ToString("SL_TERM_T10BASE_PREM");
                                /*code block 33 ends*/
                            }
                            // Like scenario 1 just above, scenarios 2 to 5 each overwrite
                            // SegmentProductCode with one term product code. Scenario 0 keeps the
                            // last segment's code from the segment loop.
                            if (genCtx.ScenarioLoopIndex ==
                            2)
                            {
                                /*code block 35 starts*/
                                genCtx.SegmentProductCode = Convert.ToString("SL_TERM_T10RPBBASE_PREM");
                                /*code block 35 ends*/
                            }
                            if (genCtx.ScenarioLoopIndex ==
                            3)
                            {
                                /*code block 37 starts*/
                                genCtx.SegmentProductCode = Convert.ToString("SL_TERM_T15BASE_PREM");
                                /*code block 37 ends*/
                            }
                            if (genCtx.ScenarioLoopIndex ==
                            4)
                            {
                                /*code block 39 starts*/
                                genCtx.SegmentProductCode = Convert.ToString("SL_TERM_T20RPBBASE_PREM");
                                /*code block 39 ends*/
                            }
                            if (genCtx.ScenarioLoopIndex ==
                            5)
                            {
                                /*code block 41 starts*/
                                genCtx.SegmentProductCode = Convert.ToString("SL_TERM_T30RPBBASE_PREM");
                                /*code block 41 ends*/
                            }
                            // With AnchorScenario True for the whole basis loop, only bases whose
                            // AnchorBasisIndicator is "1" reach CopyBook_IllusTradMain, unless
                            // code run earlier in the pass changes AnchorScenario or Anchor. A
                            // non-anchor basis still runs the segment and product-code steps
                            // above, but nothing more.
                            if (genCtx.AnchorScenario == genCtx.Anchor)
                            {
                                /*code block 42 starts*/
                                new CopyBook_IllusTradMain().Process(illusCtx, genCtx);
                                /*code block 42 ends*/
                            }
                        }
                    }
                    /*loop ends*/
                    /*
                                         **
                                         ** We may have just completed a solve. Be sure to put the state back
                                         ** to the way it was supposed to be.
                                         **
                                         */

                    genCtx.AnchorScenario = genCtx.False;
                }
            }
            /*Loop-end*/
            new CopyBook_IllusInformatoryMessageTRAD().Process(illusCtx, genCtx);
            // Read only when the end trigger is on. The trigger copybook set it to False before
            // the request loop, so its value here is whatever the copybooks run since then left in
            // it.
            if (genCtx.TroubleShootTrigger_SSEnd == genCtx.True)/*Code-block-28-begin*/
            {
                genCtx.SSEnd_SadServer = ASHelper
                    .ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>()
                    .GetPolicyField(illusCtx.Policy, "SSEnd_SadServer"));
            }/*Code-block-28-end*/
        }
    }
}
