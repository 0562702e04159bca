/*
 * Drives a trad illustration over every illustration request on the shared genCtx. It first resets
 * True, False and all troubleshooting flags, then fills the pipe-delimited tracking column lists,
 * clears the per-run counters and message list, and initializes the rate criteria. For each
 * request it reads the GUID and the start and end dates, computes IllusYears, runs the
 * request-level transaction copybook, and walks the IllustrationBasis scenarios. For each scenario
 * it rebuilds the segment product-code array and map from the policy segments, and it runs
 * IllusTradMain for anchor scenarios. Informatory messages are produced once, after all requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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
    public class CopyBook_IllustrationTransactionTrad : FendeVan.Engine.Library.Interface.ICopybook 
    { 
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            genCtx.True = AsHelper.ToInt(1);
            genCtx.False = AsHelper.ToInt(0);
            genCtx.TrackPath_TrackingLoopValues = Convert.ToString("CopybookName_Track|~");
            // Resets True and False again and sets every TroubleShootTrigger flag to False, so the
            // SSStart test just below sees the value this call stored.
            new CopyBook_IllusTriggerTroubleShooting().Process(illusCtx, genCtx);
            if((genCtx.TroubleShootTrigger_SSStart==genCtx.True))
            {
                genCtx.SSStart_SadServer = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "SadServer"));
            }
            // Like the track-path list above, each string is a |-separated list of field names
            // ending with ~, one string per tracked loop.
            genCtx.CalcmodalPremium1TrackingLoopValues = Convert.ToString("ScenarioCounter|BandLoopIndex|SegmentProductCode|TypeCode|PolicyModalPremium|SegmentModalPremium|SegmentAnnualPremium|SegmentAmount|WaiverIndicator|RatesAffectedByWaiverOfPremium|BasisType|CurrentPremiumRate|RatePeriod|SegmentValuePerUnit|LookupRate|RateLookupType|SegmentRateDescription|~");
            genCtx.CalcmodalPremiumTrackingLoopValues = Convert.ToString("ScenarioCounter|BandLoopIndex|SegmentProductCode|TypeCode|GetMaxPossibleFaceAmountIndex|PolicyModalPremium|SegmentModalPremium|SegmentAnnualPremium|PremiumCalculationType|SegmentAmount|BaseSegmentAmount|MaximumFaceAmountForRider|WaiverIndicator|RatesAffectedByWaiverOfPremium|BasisType|CurrentPremiumRate|RatePeriod|SegmentValuePerUnit|~");
            genCtx.NewStrategy_TrackingLoopValues = Convert.ToString("ScenarioIndex|BandLoopIndex|ValidBand|Band|GetMaxPossibleFaceAmountIndex|LastLoopDone|LastSubstituteFaceAmount|SubstituteFaceAmount|BaseSegmentAmount|PolicyModalPremium|BarrierBroken|ComparisonModalPremiumVsGoalDiff|ComparisonPolicyModalPremium|GoalPayment|~");
            genCtx.FaceSolveRatesTrackingLoopValues = Convert.ToString("IntegerCriteriaBase|SegmentProductCode|SegmentRateDescription|Rate|TypeCode|~");
            genCtx.WaiverRatesTrackingLoopValues = Convert.ToString("WaiverIndicator|WaiverAIIndicator|TypeCode|RatesAffectedByWaiverOfPremium|WaiverSegmentValuePerUnit|WaiverRatePeriod|WaiverBasisType|WaiverPremiumCalculationType|SegmentWaiverAnnualPremiumAddition|SegmentWaiverModalPremiumAddition|SegmentAnnualPremium|SegmentModalPremium|SegmentIssueAgeText|RateLookupType|BandCodeSelectionType|CurrentWaiverPremiumRate|SegmentRateDescription|AnnualLoopIndex|SegmentDuration|SegmentAttainedAge|~");
            IPolicyTool PolicyTool = NinjectKernelHelper.GetKernel().Get<IPolicyTool>();

            // Per-run state is reset once here, before the request loop; CoverageCount and
            // BenefitCount are not reset per request or scenario, so they keep counting across all
            // of them.
            genCtx.ScenarioCounter = AsHelper.ToInt(1);
            genCtx.CheckRiderAvailability = genCtx.False;
            genCtx.RiderAmountDecreaseForBaseSolve = genCtx.False;
            genCtx.PremiumAmountTooHighUP1 = genCtx.False;
            genCtx.PremiumAmountTooHighUP2 = genCtx.False;
            genCtx.PremiumAmountTooHighUP3 = genCtx.False;
            genCtx.PremiumAmountTooLowLTS = genCtx.False;
            genCtx.PremiumAmountDecreasedForBaseSolve = genCtx.False;
            genCtx.PremiumAmountIncreasedForBaseSolve = genCtx.False;
            // Capacity 0 plus zero repeated nulls leaves the run's informatory message list empty.
            genCtx.InformatoryMessagesArray = new List<string>( AsHelper.ToInt( 0 )  );
            genCtx.InformatoryMessagesArray.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt( 0 ) ));
            genCtx.IllustrationsTransSource = Convert.ToString(PolicyTool.GetPolicyField(illusCtx.Policy, "SourceInfoName"));
            genCtx.PolicyType = Convert.ToString("01");
            genCtx.CommissionOverride = AsHelper.ToDouble( 0 );
            genCtx.CoverageCount = AsHelper.ToInt( 0 );
            genCtx.BenefitCount = AsHelper.ToInt( 0 );
            // Runs before the request loop, so the rate criteria are set once per run and shared
            // by every request and scenario.
            new CopyBook_CALCInitializeRateCriteria().Process(illusCtx, genCtx);
            genCtx.Request = genCtx.IllustrationRequest;
            // Initialize fields for iterator
            genCtx.Request_Indexer = 0;
            // Count is read on every test; a request list with zero items skips straight to the
            // informatory messages.
            while (genCtx.Request_Indexer < genCtx.Request.Count)
            {
                // Loop_Body operations for iterator
                genCtx.RequestObject = genCtx.Request[genCtx.Request_Indexer];
                genCtx.RequestGUID = Convert.ToString( AsHelper. GetProperty( genCtx.RequestObject, "IllustrationRequestGUID"));
                genCtx.IllustrationStartDate = AsHelper.ConvertToDateTime( AsHelper. GetProperty( genCtx.RequestObject, "StartDate"));
                genCtx.IllustrationEndDate = AsHelper.ConvertToDateTime( AsHelper. GetProperty( genCtx.RequestObject, "EndDate"));
                // IllusYears is the years difference between the request's StartDate and EndDate,
                // taken from the converted DateTime values.
                genCtx.IllusYears = AsHelper.YearsDiffOf( genCtx.IllustrationStartDate, genCtx.IllustrationEndDate);
                // IllustrationBasis, which the scenario loop below reads, is taken only after this
                // request-level copybook has run.
                new CopyBook_IllusTransactionTrad().Process(illusCtx, genCtx);
                // AnchorScenario is True for the one pass of the anchor loop, so only scenarios
                // whose AnchorBasisIndicator is "1" reach IllusTradMain.
                genCtx.AnchorScenario = genCtx.True;
                genCtx.AnnualLoopDeathBenefit_TrackingLoopVariable = Convert.ToString( "");
                genCtx.AnchorBasis_Indexer = 0;
                // The bound is the literal 1, so this loop body runs exactly once per request.
                while (genCtx.AnchorBasis_Indexer < 1)
                {
                    // Loop_Body operations for iterator
                    genCtx.IllustrationInnerLoop = genCtx.IllustrationBasis;
                    // Initialize fields for iterator
                    genCtx.IllustrationInnerLoop_Indexer = 0;
                    while (genCtx.IllustrationInnerLoop_Indexer < genCtx.IllustrationInnerLoop.Count)
                    {
                        // Loop_Body operations for iterator
                        genCtx.ScenarioInformatoryMessagesArray = new List<string>( AsHelper.ToInt( 0 )  );
                        genCtx.ScenarioInformatoryMessagesArray.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt( 0 ) ));
                        genCtx.ScenarioProductAbreviation = Convert.ToString( "");
                        genCtx.ScenarioInformatoryMessage = Convert.ToString( "");
                        genCtx.ScenarioInformatoryMessageCode = Convert.ToString( "");
                        genCtx.ScenarioCount = genCtx.IllustrationInnerLoop.Count;
                        genCtx.ScenarioObject = genCtx.IllustrationInnerLoop[ genCtx.IllustrationInnerLoop_Indexer ];
                        genCtx.AnchorBasisIndicator = Convert.ToString( AsHelper. GetProperty( genCtx.ScenarioObject, "AnchorBasisIndicator"));
                        // Only the exact string "1" marks an anchor; a null property converts to
                        // an empty string, and it and any other value give False.
                        genCtx.Anchor = ((genCtx.AnchorBasisIndicator == "1")? genCtx.True: genCtx.False);
                        genCtx.TermPeriod = Convert.ToString( "00");
                        genCtx.UpdateSegmentProductCodeLoop = illusCtx.Policy.Segments;
                        // Initialize fields for iterator
                        genCtx.UpdateSegmentProductCodeLoop_Indexer = 0;
                        // Walks the policy's segments for every scenario, rebuilding the
                        // product-code array and map each time.
                        while (genCtx.UpdateSegmentProductCodeLoop_Indexer < genCtx.UpdateSegmentProductCodeLoop.Count)
                        {
                            // Loop_Body operations for iterator
                            genCtx.UpdateSegmentProductCodeLoopObject = genCtx.UpdateSegmentProductCodeLoop[ genCtx.UpdateSegmentProductCodeLoop_Indexer ];
                            genCtx.UpdateSegmentProductCodeLoopIndex = genCtx.UpdateSegmentProductCodeLoop_Indexer;
                            // The array and map are created on the first segment only, sized to
                            // the segment count; with no segments they keep whatever the previous
                            // scenario left.
                            if((genCtx.UpdateSegmentProductCodeLoopIndex==0))
                            {
                                genCtx.SegmentCount = genCtx.UpdateSegmentProductCodeLoop.Count;
                                genCtx.SegmentProductCodeArray = new List<string>( AsHelper.ToInt( genCtx.SegmentCount ) );
                                // The array is padded with SegmentCount nulls so it can be written
                                // by segment index below; segments that are not "04" leave their
                                // slot null.
                                genCtx.SegmentProductCodeArray.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt( genCtx.SegmentCount ) ));
                                genCtx.SegmentProductCodeMap = new Dictionary<string, object>();
                            }
                            genCtx.SegmentGUID = Convert.ToString( AsHelper. GetProperty( genCtx.UpdateSegmentProductCodeLoopObject, "SegmentGUID"));
                            genCtx.TypeCode = Convert.ToString( AsHelper. GetProperty( genCtx.UpdateSegmentProductCodeLoopObject, "TypeCode"));
                            genCtx.SegmentProductCode = Convert.ToString( AsHelper. GetProperty( genCtx.UpdateSegmentProductCodeLoopObject, "SegmentProductCode"));
                            // TypeCode "04" segments get the short name "T10" in the array, at
                            // their segment index, and in the map, keyed by SegmentGUID; they also
                            // turn on CheckRiderAvailability and replace RiderAvailabilityMap with
                            // a new empty one.
                            if((genCtx.TypeCode=="04"))
                            {
                                genCtx.CoverageCount = genCtx.CoverageCount + 1;
                                genCtx.ShortName = Convert.ToString("T10");
                                genCtx.SegmentProductCodeArray[genCtx.UpdateSegmentProductCodeLoopIndex] = genCtx.ShortName;
                                AsHelper.CollectionSetValue(genCtx.SegmentProductCodeMap,genCtx.SegmentGUID, genCtx.ShortName);
                                genCtx.CheckRiderAvailability = genCtx.True;
                                genCtx.RiderAvailabilityMap = new Dictionary<string, object>();
                            }
                            if((genCtx.TypeCode!="04"))
                            {
                                genCtx.BenefitCount = genCtx.CoverageCount + 1;
                            }
                            // Increment fields for iterator
                            genCtx.UpdateSegmentProductCodeLoop_Indexer ++ ;
                        }
                        // AnchorScenario is True during the single anchor pass, so this runs
                        // IllusTradMain for anchor scenarios only; non-anchor scenarios are still
                        // looped, but only their segment arrays are rebuilt.
                        if((genCtx.AnchorScenario==genCtx.Anchor))
                        {
                            new CopyBook_IllusTradMain().Process(illusCtx, genCtx);
                        }
                        // Increment fields for iterator
                        genCtx.IllustrationInnerLoop_Indexer ++ ;
                    }
                    // Leaves AnchorScenario False once the anchor pass ends; it is set to True
                    // again at the start of the next request.
                    genCtx.AnchorScenario = genCtx.False;
                    // Increment fields for iterator
                    genCtx.AnchorBasis_Indexer ++ ;
                }
                // Increment fields for iterator
                genCtx.Request_Indexer ++ ;
            }
            // Runs once, after every request and scenario has been processed.
            new CopyBook_IllusInformatoryMessageTRAD().Process(illusCtx, genCtx);
            if((genCtx.TroubleShootTrigger_SSEnd==genCtx.True))
            {
                // Diagnostic read gated by the SSEnd trigger, which the trigger copybook set to
                // False at the start.
                genCtx.SSEnd_SadServer = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "SSEnd_SadServer"));
            }
        }
    }
}
