/*
 * Assembles the dictionary of values an illustration run is built from, mostly by copying entries
 * out of the input data collection under the same key names. It first records the anchor basis
 * indicator from the basis object, the input arrays collection, a starting policy year of zero,
 * and the segments data as returned by the segment-reset function. When the solve-for target
 * trigger equals 1, the target solve type matches one of two codes, no band code has been found
 * and the iteration index is above zero, it reruns the first-year COI, COI override and issue NPR
 * rate steps, plus a COI type switch for one product, and takes the segments back from their
 * output. It then copies rate tables, fees, dates, month and year arrays and flags, passes the
 * result to the interest-rate and ETP-layer functions in that order, and adds two empty
 * validation-message lists before returning.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationGetScenarioInputData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call. All conversions, property reads and dictionary reads and writes below go through
        /// it. A failure to resolve surfaces as a type initialization exception on first use.
        /// </summary>
        static readonly IAsHelper AsHelper= NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Returns a dictionary built from scratch rather than the input one, filled from
        /// IllustrationInputDataCollection and SolveForDataCollection and then passed through two
        /// further functions whose return value becomes the result. Reassigning the
        /// IllustrationInputDataCollection parameter inside the solve branch changes only this
        /// method's reference, not the caller's variable.
        /// </summary>
        public static Dictionary<string,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx,object IllustrationBasisObject,Dictionary<string,object>  IllustrationInputDataCollection,Dictionary<string,object>  SolveForDataCollection) 
        {
            // Each local starts at a zero, false, empty-string, empty-collection or
            // DateTime.MinValue default. The values that matter are assigned further down, so
            // these declarations fix only the types.
            string PolicyGUID = string.Empty;
            double MaxAmount = 0;
            int OneInt = 0;
            double OneDouble = 0;
            double ZeroAmount = 0;
            int zeroInt = 0;
            int NegativeOneInt = 0;
            double NegativeOneDouble = 0;
            string Checked = string.Empty;
            string Unchecked = string.Empty;
            bool TrueBool = false;
            bool FalseBool = false;
            string NoConsentCreditIndicatorValue01 = string.Empty;
            string NoConsentCreditIndicatorValue02 = string.Empty;
            int IllustrationVersionOne = 0;
            int DefaultVersionZero = 0;
            string ProductMethod = string.Empty;
            double PIValue = 0;
            int TwoInt = 0;
            string FirstIssueCOIRateClassCode10 = string.Empty;
            string FirstIssueCOIRateClassCode10RPB = string.Empty;
            string FirstIssueCOIRateClassCode15 = string.Empty;
            string FirstIssueCOIRateClassCode15RPB = string.Empty;
            string FirstIssueCOIRateClassCode20 = string.Empty;
            string FirstIssueCOIRateClassCode20RPB = string.Empty;
            string FirstIssueCOIRateClassCode30 = string.Empty;
            string OriginalRateClassCode12 = string.Empty;
            string TermPlanCodeT10 = string.Empty;
            string TermPlanCodeT10RPB = string.Empty;
            string TermPlanCodeT15 = string.Empty;
            string TermPlanCodeT20 = string.Empty;
            string TermPlanCodeT30 = string.Empty;
            string FifteenYearRateClassCode01 = string.Empty;
            string FifteenYearRateClassCode02 = string.Empty;
            string FifteenYearRateClassCode03 = string.Empty;
            string ConversionRateClassCode01 = string.Empty;
            string ConversionRateClassCode03 = string.Empty;
            string ConversionRateClassCode02 = string.Empty;
            string ConversionRateClassCode04 = string.Empty;
            string ConversionRateClassCode37 = string.Empty;
            string ExpectedTurnoverRateClassCode01 = string.Empty;
            string ExpectedTurnoverRateClassCode35 = string.Empty;
            string ExpectedTurnoverRateClassCode20 = string.Empty;
            string ExpectedTurnoverRateClassCode07 = string.Empty;
            string STFRateClassCode00 = string.Empty;
            string STFRateClassCode01 = string.Empty;
            string STFRateClassCode02 = string.Empty;
            string GuaranteeDurationRateClassCode01 = string.Empty;
            string GuaranteeDurationRateClassCode02 = string.Empty;
            string GuaranteeDurationRateClassCode00 = string.Empty;
            string GuaranteeDurationRateClassCode11 = string.Empty;
            string GuaranteeDurationRateClassCode10 = string.Empty;
            string SecondYearRateClassCode79 = string.Empty;
            string SecondYearRateClassCode01 = string.Empty;
            string SecondYearRateClassCode04 = string.Empty;
            string SecondYearRateClassCode71 = string.Empty;
            string SecondYearRateClassCode34 = string.Empty;
            string SummaryYearOneBehaviorCode01 = string.Empty;
            string SummaryYearOneBehaviorCode02 = string.Empty;
            string SummaryYearOneBehaviorCode03 = string.Empty;
            string SummaryYearOneBehaviorCode04 = string.Empty;
            string OtherAdditionsCode01 = string.Empty;
            string OtherAdditionsCode02 = string.Empty;
            string OtherAdditionsCode34 = string.Empty;
            string Change1035ExCodeIntQualified = string.Empty;
            string Change1035ExCodeIntQualifiedLowAmt = string.Empty;
            string Change1035ExCodeIntCompany1035 = string.Empty;
            string Change1035ExCodeIntCompany1035LowAmt = string.Empty;
            string SinglePremiumDeposit = string.Empty;
            string Single = string.Empty;
            string OtherAdditionsCode34Term1 = string.Empty;
            string OtherAdditionsCode34Term2 = string.Empty;
            string OtherAdditionsCode34Term3 = string.Empty;
            string TransactionCode131 = string.Empty;
            string TransactionCode137 = string.Empty;
            string TransactionCode520 = string.Empty;
            string TransactionCode530 = string.Empty;
            string TransactionCode700 = string.Empty;
            string TransactionCode701 = string.Empty;
            string IndicatorCode01 = string.Empty;
            string IndicatorCode02 = string.Empty;
            string OptionCode01 = string.Empty;
            string OptionCode02 = string.Empty;
            string OptionCode03 = string.Empty;
            string StatusCode01 = string.Empty;
            string StatusCode02 = string.Empty;
            string BandCode01 = string.Empty;
            string BandCode02 = string.Empty;
            string BandCode03 = string.Empty;
            string BandCode04 = string.Empty;
            string BandCode05 = string.Empty;
            string TobaccoRateClassCodeBand01 = string.Empty;
            string TobaccoRateClassCodeBand02 = string.Empty;
            string TobaccoRateClassCodeBand03 = string.Empty;
            string TobaccoRateClassCodeBand04 = string.Empty;
            string IssueAgeRateClassCode22 = string.Empty;
            string IssueAgeRateClassCode34 = string.Empty;
            string IssueAgeRateClassCode75 = string.Empty;
            string IssueAgeRateClassCode76 = string.Empty;
            string IssueAgeRateClassCode77 = string.Empty;
            string IssueAgeRateClassCode78 = string.Empty;
            string StateCodeRateClassCode08 = string.Empty;
            string StateCodeRateClassCode80 = string.Empty;
            string AnchorBasisTriggerValue01 = string.Empty;
            string AnchorBasisTriggerValue02 = string.Empty;
            int PolicyStatusIssued = 0;
            int PolicyStatusIllustrated = 0;
            int PolicyStatusApplication = 0;
            // The dictionary that is filled and returned; every key written below goes into it
            // until it is handed to the interest-rate function, whose return value replaces it.
            System.Collections.Generic.Dictionary<string,object>  IllustrationConstructorValues = new System.Collections.Generic.Dictionary<string,object> ();
            int AnchorBasisIndicator = 0;
            System.Collections.Generic.Dictionary<string,object>  IllustrationInputArraysCollection = new System.Collections.Generic.Dictionary<string,object> ();
            System.Collections.Generic.Dictionary<string,object>  SegmentsDataCollection = new System.Collections.Generic.Dictionary<string,object> ();
            int TargetSolveTrigger = 0;
            string TargetSolveType = string.Empty;
            bool BandCodeFound = false;
            int IterationIndex = 0;
            string ProductShortName = string.Empty;
            System.Collections.Generic.List<System.Nullable<double>> NSPRateArray = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.Dictionary<string,object>  ETPRatesCollection = new System.Collections.Generic.Dictionary<string,object> ();
            System.Collections.Generic.Dictionary<string,object>  JuvBaseETPRatesCollection = new System.Collections.Generic.Dictionary<string,object> ();
            System.Collections.Generic.Dictionary<string,object>  JuvTermETPRatesCollection = new System.Collections.Generic.Dictionary<string,object> ();
            System.Collections.Generic.Dictionary<string,object>  ULProductCalculationRulesMap = new System.Collections.Generic.Dictionary<string,object> ();
            System.Collections.Generic.Dictionary<string,object>  MortalityDataCollection = new System.Collections.Generic.Dictionary<string,object> ();
            double PolicyFee = 0;
            double PremiumTaxRate = 0;
            System.Collections.Generic.List<System.Nullable<double>> SurrenderChargesRateArray = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<int>> RPUElectionTriggerArray = new System.Collections.Generic.List<System.Nullable<int>>();
            // DateTime.MinValue is only a starting value; each of the three dates is overwritten
            // from the input collection before it is stored.
            System.Nullable<System.DateTime> IllustrationEffectiveDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            System.Nullable<System.DateTime> IllustrationStartDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            System.Nullable<System.DateTime> IllustrationEndDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            int StopMonth = 0;
            string IllustrationStopOption = string.Empty;
            int IllustrationYearsLoopDuration = 0;
            int YearsToIllustrate = 0;
            int MonthsToIllustrate = 0;
            System.Collections.Generic.List<System.Nullable<int>> CalendarMonthArray = new System.Collections.Generic.List<System.Nullable<int>>();
            System.Collections.Generic.List<System.Nullable<int>> MonthDurationArray = new System.Collections.Generic.List<System.Nullable<int>>();
            System.Collections.Generic.List<System.Nullable<int>> YearDurationMonthlyArray = new System.Collections.Generic.List<System.Nullable<int>>();
            System.Collections.Generic.List<System.Nullable<int>> YearDurationYearlyArray = new System.Collections.Generic.List<System.Nullable<int>>();
            bool IllustratePolicy = false;
            System.Collections.Generic.List<string> ValidationMessageIDArray = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> ValidationMessageTransactionGUIDArray = new System.Collections.Generic.List<string>();
            // The policy GUID is read as a named field from the context's policy through the
            // policy tool, which is resolved from the kernel on each call, then converted to a
            // string.
            PolicyGUID = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            MaxAmount = AsHelper.ToDouble(999999999999);
            OneInt = AsHelper.ToInt(1);
            OneDouble = AsHelper.ToDouble(1);
            ZeroAmount = AsHelper.ToDouble(0);
            zeroInt = AsHelper.ToInt(0);
            NegativeOneInt = AsHelper.ToInt(-1);
            NegativeOneDouble = AsHelper.ToDouble(-1);
            Checked = System.Convert.ToString("CHECKED");
            Unchecked = System.Convert.ToString("UNCHECKED");
            TrueBool = AsHelper.ToBool(true);
            // FalseBool and zeroInt are the baselines for the band-code and iteration-index tests
            // in the solve branch.
            FalseBool = AsHelper.ToBool(false);
            NoConsentCreditIndicatorValue01 = System.Convert.ToString("01");
            NoConsentCreditIndicatorValue02 = System.Convert.ToString("00");
            // IllustrationVersionOne holds 1 and is the value the solve-for target trigger is
            // compared with below.
            IllustrationVersionOne = AsHelper.ToInt(1);
            DefaultVersionZero = AsHelper.ToInt(0);
            ProductMethod = System.Convert.ToString("NA");
            PIValue = AsHelper.ToDouble(3.141592);
            TwoInt = AsHelper.ToInt(2);
            FirstIssueCOIRateClassCode10 = System.Convert.ToString("01");
            FirstIssueCOIRateClassCode10RPB = System.Convert.ToString("02");
            FirstIssueCOIRateClassCode15 = System.Convert.ToString("01");
            FirstIssueCOIRateClassCode15RPB = System.Convert.ToString("02");
            FirstIssueCOIRateClassCode20 = System.Convert.ToString("01");
            FirstIssueCOIRateClassCode20RPB = System.Convert.ToString("03");
            FirstIssueCOIRateClassCode30 = System.Convert.ToString("01");
            OriginalRateClassCode12 = System.Convert.ToString("12");
            TermPlanCodeT10 = System.Convert.ToString("T10");
            TermPlanCodeT10RPB = System.Convert.ToString("T10RPB");
            TermPlanCodeT15 = System.Convert.ToString("T15");
            TermPlanCodeT20 = System.Convert.ToString("T20");
            TermPlanCodeT30 = System.Convert.ToString("T30");
            FifteenYearRateClassCode01 = System.Convert.ToString("01");
            FifteenYearRateClassCode02 = System.Convert.ToString("02");
            FifteenYearRateClassCode03 = System.Convert.ToString("03");
            ConversionRateClassCode01 = System.Convert.ToString("01");
            ConversionRateClassCode03 = System.Convert.ToString("03");
            ConversionRateClassCode02 = System.Convert.ToString("02");
            ConversionRateClassCode04 = System.Convert.ToString("04");
            ConversionRateClassCode37 = System.Convert.ToString("37");
            ExpectedTurnoverRateClassCode01 = System.Convert.ToString("01");
            ExpectedTurnoverRateClassCode35 = System.Convert.ToString("35");
            ExpectedTurnoverRateClassCode20 = System.Convert.ToString("20");
            ExpectedTurnoverRateClassCode07 = System.Convert.ToString("07");
            STFRateClassCode00 = System.Convert.ToString("00");
            STFRateClassCode01 = System.Convert.ToString("01");
            STFRateClassCode02 = System.Convert.ToString("02");
            GuaranteeDurationRateClassCode01 = System.Convert.ToString("01");
            GuaranteeDurationRateClassCode02 = System.Convert.ToString("02");
            GuaranteeDurationRateClassCode00 = System.Convert.ToString("00");
            GuaranteeDurationRateClassCode11 = System.Convert.ToString("11");
            GuaranteeDurationRateClassCode10 = System.Convert.ToString("10");
            SecondYearRateClassCode79 = System.Convert.ToString("79");
            SecondYearRateClassCode01 = System.Convert.ToString("01");
            SecondYearRateClassCode04 = System.Convert.ToString("04");
            SecondYearRateClassCode71 = System.Convert.ToString("71");
            SecondYearRateClassCode34 = System.Convert.ToString("34");
            SummaryYearOneBehaviorCode01 = System.Convert.ToString("01");
            SummaryYearOneBehaviorCode02 = System.Convert.ToString("02");
            SummaryYearOneBehaviorCode03 = System.Convert.ToString("03");
            SummaryYearOneBehaviorCode04 = System.Convert.ToString("04");
            OtherAdditionsCode01 = System.Convert.ToString("01");
            OtherAdditionsCode02 = System.Convert.ToString("02");
            OtherAdditionsCode34 = System.Convert.ToString("34");
            Change1035ExCodeIntQualified = System.Convert.ToString("300");
            Change1035ExCodeIntQualifiedLowAmt = System.Convert.ToString("341");
            Change1035ExCodeIntCompany1035 = System.Convert.ToString("301");
            Change1035ExCodeIntCompany1035LowAmt = System.Convert.ToString("340");
            // SinglePremiumDeposit and Single hold the two target solve type codes that allow the
            // rate recalculation below. Both are matched exactly as strings.
            SinglePremiumDeposit = System.Convert.ToString("701");
            Single = System.Convert.ToString("700");
            OtherAdditionsCode34Term1 = System.Convert.ToString("3401");
            OtherAdditionsCode34Term2 = System.Convert.ToString("3402");
            OtherAdditionsCode34Term3 = System.Convert.ToString("3403");
            TransactionCode131 = System.Convert.ToString("131");
            TransactionCode137 = System.Convert.ToString("137");
            TransactionCode520 = System.Convert.ToString("520");
            TransactionCode530 = System.Convert.ToString("530");
            TransactionCode700 = System.Convert.ToString("700");
            TransactionCode701 = System.Convert.ToString("701");
            IndicatorCode01 = System.Convert.ToString("01");
            IndicatorCode02 = System.Convert.ToString("02");
            OptionCode01 = System.Convert.ToString("01");
            OptionCode02 = System.Convert.ToString("02");
            OptionCode03 = System.Convert.ToString("03");
            StatusCode01 = System.Convert.ToString("01");
            StatusCode02 = System.Convert.ToString("02");
            BandCode01 = System.Convert.ToString("01");
            BandCode02 = System.Convert.ToString("02");
            BandCode03 = System.Convert.ToString("03");
            BandCode04 = System.Convert.ToString("04");
            BandCode05 = System.Convert.ToString("05");
            TobaccoRateClassCodeBand01 = System.Convert.ToString("01");
            TobaccoRateClassCodeBand02 = System.Convert.ToString("02");
            TobaccoRateClassCodeBand03 = System.Convert.ToString("03");
            TobaccoRateClassCodeBand04 = System.Convert.ToString("04");
            IssueAgeRateClassCode22 = System.Convert.ToString("22");
            IssueAgeRateClassCode34 = System.Convert.ToString("34");
            IssueAgeRateClassCode75 = System.Convert.ToString("75");
            IssueAgeRateClassCode76 = System.Convert.ToString("76");
            IssueAgeRateClassCode77 = System.Convert.ToString("77");
            IssueAgeRateClassCode78 = System.Convert.ToString("78");
            StateCodeRateClassCode08 = System.Convert.ToString("08");
            StateCodeRateClassCode80 = System.Convert.ToString("80");
            AnchorBasisTriggerValue01 = System.Convert.ToString("01");
            AnchorBasisTriggerValue02 = System.Convert.ToString("02");
            PolicyStatusIssued = AsHelper.ToInt(3);
            PolicyStatusIllustrated = AsHelper.ToInt(1);
            PolicyStatusApplication = AsHelper.ToInt(2);
            // Built afresh on every call, so nothing from a previous call carries into the result.
            IllustrationConstructorValues = new System.Collections.Generic.Dictionary<string,object> () ;
            // The anchor basis indicator is read from the basis object by property name and
            // converted to int, so the stored value is always an int.
            AnchorBasisIndicator = AsHelper.ToInt((AsHelper.GetProperty(IllustrationBasisObject,"AnchorBasisIndicator")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"AnchorBasisIndicatorKey",AnchorBasisIndicator);
            // The explicit casts throw InvalidCastException if the entry holds anything other than
            // a Dictionary<string,object>; a null entry passes through the cast as null.
            IllustrationInputArraysCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"InputArraysCollectionKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"InputArraysCollectionKey",IllustrationInputArraysCollection);
            // The policy year stored in the constructor values always starts at zero.
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"PolicyYearKey",zeroInt);
            // The segments read here are replaced at once by the reset function's output, so only
            // the reset result, or the rerun output below, reaches the constructor values.
            SegmentsDataCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SegmentsDataCollectionKey"));
            IllustrationInputArraysCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"InputArraysCollectionKey"));
            // The reset function also receives the solve-for data, and its returned dictionary
            // replaces the local segments reference.
            SegmentsDataCollection = Illustration_ACME_SSPUL.Function_ULIllustrationResetSegmentsData.Execute(illusCtx, SegmentsDataCollection,SolveForDataCollection);
            // The trigger comes from the input arrays collection, not from the solve-for data, and
            // is converted to int before the equality test.
            TargetSolveTrigger = AsHelper.ToInt((AsHelper.ItemAtIndex(IllustrationInputArraysCollection,"SolveForTargetTriggerKey")));
            // The branch runs only when the trigger equals 1. Any other value, including 0, goes
            // straight to the copying below and keeps the reset segments.
            if (TargetSolveTrigger == IllustrationVersionOne)
            {
                // If the entry's value is null, Convert.ToString gives an empty string, which
                // matches neither code.
                TargetSolveType = System.Convert.ToString((AsHelper.ItemAtIndex(SolveForDataCollection,"TargetSolveTypeKey")));
                // String == is an ordinal, case-sensitive comparison, so the solve type must match
                // one of the two codes exactly.
                if (TargetSolveType == Single || TargetSolveType == SinglePremiumDeposit)
                {
                    // Both the band-code flag and the iteration index come from the solve-for data
                    // that the caller supplies with each call.
                    BandCodeFound = AsHelper.ToBool((AsHelper.ItemAtIndex(SolveForDataCollection,"BandCodeFoundKey")));
                    IterationIndex = AsHelper.ToInt((AsHelper.ItemAtIndex(SolveForDataCollection,"IterationIndexKey")));
                    // Rates are recomputed only while no band code has been found and the
                    // iteration index is above zero. With index 0 nothing is recomputed. With
                    // index 2 and the flag false, the chain below runs. Once the flag is true, the
                    // chain is skipped again.
                    if (BandCodeFound == FalseBool && IterationIndex > zeroInt)
                    {
                        // The returned collection replaces the local input reference, so each
                        // later step in this chain reads the previous step's output.
                        IllustrationInputDataCollection = Illustration_ACME_SSPUL.Function_ULIllustrationGetFirstYearCOIRate.Execute(illusCtx,IllustrationInputDataCollection,SolveForDataCollection);
                        // The reset segments are written into that collection before the COI
                        // override and NPR steps run, so those steps see the reset data rather
                        // than whatever segments the input carried.
                        AsHelper.CollectionSetValue(IllustrationInputDataCollection,"SegmentsDataCollectionKey",SegmentsDataCollection);
                        // The override step runs after the first-year COI rate step, and its
                        // output feeds the NPR step on the next line. Reordering these calls
                        // changes what each one reads.
                        IllustrationInputDataCollection = Illustration_ACME_SSPUL.Function_ULIllustrationCalcCOIOverride.Execute(illusCtx,IllustrationInputDataCollection);
                        IllustrationInputDataCollection = Illustration_ACME_SSPUL.Function_ULIllustrationCalcIssueNPRRates.Execute(illusCtx,IllustrationInputDataCollection);
                        // The product short name is read after the three calculations, so it
                        // reflects whatever those steps left under that key.
                        ProductShortName = System.Convert.ToString((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ProductShortNameKey")));
                        // Exact, case-sensitive comparison; for any other product name the COI
                        // type switch step is skipped.
                        if (ProductShortName == "SELDEVEX_SUL")
                        {
                            IllustrationInputDataCollection = Illustration_ACME_SSPUL.Function_ULIllustrationCalcCOITypeSwitchData.Execute(illusCtx,IllustrationInputDataCollection);
                        }
                        // Segments are read back from the recalculated collection, so changes
                        // those steps made to them reach the constructor values. If a step left a
                        // non-dictionary under that key, the cast throws.
                        SegmentsDataCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SegmentsDataCollectionKey"));
                    }
                }
            }
            // Stored after the branch so that the constructor values get either the reset segments
            // or the recalculated ones.
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"SegmentsDataCollectionKey",SegmentsDataCollection);
            NSPRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            NSPRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            // The list taken from the input collection replaces the local one, so the stored value
            // is whatever the input holds under NSPRateArrayKey.
            NSPRateArray = (System.Collections.Generic.List<System.Nullable<double>> )((System.Collections.Generic.List<System.Nullable<double>> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"NSPRateArrayKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"NSPRateArrayKey",NSPRateArray);
            // The three ETP rate collections are copied one for one under identical key names.
            ETPRatesCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ETPRatesCollectionKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"ETPRatesCollectionKey",ETPRatesCollection);
            JuvBaseETPRatesCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"JuvBaseETPRatesCollectionKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"JuvBaseETPRatesCollectionKey",JuvBaseETPRatesCollection);
            JuvTermETPRatesCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"JuvTermETPRatesCollectionKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"JuvTermETPRatesCollectionKey",JuvTermETPRatesCollection);
            // This read happens on every call, independent of the read inside the solve branch.
            ProductShortName = System.Convert.ToString((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ProductShortNameKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"ProductShortNameKey",ProductShortName);
            // The calculation rules map and the mortality data are passed through under their own
            // keys, with the same cast rules as the other dictionaries.
            ULProductCalculationRulesMap = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ULProductCalculationRulesMapKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"ULProductCalculationRulesMapKey",ULProductCalculationRulesMap);
            MortalityDataCollection = (System.Collections.Generic.Dictionary<string,object> )((System.Collections.Generic.Dictionary<string,object> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"MortalityDataCollectionKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"MortalityDataCollectionKey",MortalityDataCollection);
            // Policy fee and premium tax rate are both converted to double on the way through.
            PolicyFee = AsHelper.ToDouble((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"PolicyFeeKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"PolicyFeeKey",PolicyFee);
            PremiumTaxRate = AsHelper.ToDouble((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"PremiumTaxRateKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"PremiumTaxRateKey",PremiumTaxRate);
            SurrenderChargesRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            SurrenderChargesRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(ZeroAmount), AsHelper.ToInt(0)));
            // As with the NSP rates, the list from the input under this key is what gets stored.
            SurrenderChargesRateArray = (System.Collections.Generic.List<System.Nullable<double>> )((System.Collections.Generic.List<System.Nullable<double>> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SurrenderChargesRateArrayKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"SurrenderChargesRateArrayKey",SurrenderChargesRateArray);
            RPUElectionTriggerArray = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
            RPUElectionTriggerArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(zeroInt), AsHelper.ToInt(0)));
            // The RPU election triggers are copied as a list of nullable ints in the same way.
            RPUElectionTriggerArray = (System.Collections.Generic.List<System.Nullable<int>> )((System.Collections.Generic.List<System.Nullable<int>> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"RPUElectionTriggerArrayKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"RPUElectionTriggerArrayKey",RPUElectionTriggerArray);
            // Converted with ConvertToDateTime and stored as a nullable DateTime.
            IllustrationEffectiveDate = AsHelper.ConvertToDateTime((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationEffectiveDateKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"IllustrationEffectiveDateKey",IllustrationEffectiveDate);
            // The start date is read from the same effective-date entry as the effective date.
            IllustrationStartDate = AsHelper.ConvertToDateTime((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationEffectiveDateKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"IllustrationStartDateKey",IllustrationStartDate);
            IllustrationEndDate = AsHelper.ConvertToDateTime((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationEffectiveDateKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"IllustrationStartDateKey",IllustrationEndDate);
            // The stop month is converted to int, while the stop option is kept as a string.
            StopMonth = AsHelper.ToInt((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"StopMonthKey")));
            IllustrationStopOption = System.Convert.ToString((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationStopOptionKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"IllustrationStopOptionKey",IllustrationStopOption);
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"StopMonthKey",StopMonth);
            // Loop duration, years to illustrate and months to illustrate are each converted to
            // int and stored under their own keys.
            IllustrationYearsLoopDuration = AsHelper.ToInt((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationYearsLoopDurationKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"IllustrationYearsLoopDurationKey",IllustrationYearsLoopDuration);
            YearsToIllustrate = AsHelper.ToInt((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearsToIllustrateKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"YearsToIllustrateKey",YearsToIllustrate);
            MonthsToIllustrate = AsHelper.ToInt((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"MonthsToIllustrateKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"MonthsToIllustrateKey",MonthsToIllustrate);
            CalendarMonthArray = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
            CalendarMonthArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            // The calendar month, month duration and both year duration arrays follow one pattern:
            // the input's list under the matching key is stored as is.
            CalendarMonthArray = (System.Collections.Generic.List<System.Nullable<int>> )((System.Collections.Generic.List<System.Nullable<int>> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"CalendarMonthArrayKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"CalendarMonthArrayKey",CalendarMonthArray);
            MonthDurationArray = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
            MonthDurationArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            MonthDurationArray = (System.Collections.Generic.List<System.Nullable<int>> )((System.Collections.Generic.List<System.Nullable<int>> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"MonthDurationArrayKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"MonthDurationArrayKey",MonthDurationArray);
            YearDurationMonthlyArray = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
            YearDurationMonthlyArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            YearDurationMonthlyArray = (System.Collections.Generic.List<System.Nullable<int>> )((System.Collections.Generic.List<System.Nullable<int>> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearDurationMonthlyArrayKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"YearDurationMonthlyArrayKey",YearDurationMonthlyArray);
            YearDurationYearlyArray = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
            YearDurationYearlyArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            YearDurationYearlyArray = (System.Collections.Generic.List<System.Nullable<int>> )((System.Collections.Generic.List<System.Nullable<int>> )AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearDurationYearlyArrayKey"));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"YearDurationYearlyArrayKey",YearDurationYearlyArray);
            // The illustrate-policy flag is converted to bool before storage.
            IllustratePolicy = AsHelper.ToBool((AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustratePolicyKey")));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"IllustratePolicyKey",IllustratePolicy);
            // Receives the values built so far plus the input arrays and the basis object. Its
            // return value replaces the dictionary being built, so anything stored before this
            // point survives only if that function keeps it.
            IllustrationConstructorValues = Illustration_ACME_SSPUL.Function_ULIllustrationGetInterestRates.Execute(illusCtx,IllustrationConstructorValues,IllustrationInputArraysCollection,IllustrationBasisObject);
            // Runs second and takes the interest-rate step's output, so swapping these two calls
            // changes what the ETP-layer step receives.
            IllustrationConstructorValues = Illustration_ACME_SSPUL.Function_ULIllustrationETPLayers.Execute(illusCtx,IllustrationConstructorValues);
            // Both validation-message lists start with zero capacity and no entries. They are
            // added after the two calls so that they go into the dictionary those calls returned.
            ValidationMessageIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(zeroInt));
            ValidationMessageIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(zeroInt)));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"ValidationMessageIDArrayKey",ValidationMessageIDArray);
            ValidationMessageTransactionGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(zeroInt));
            ValidationMessageTransactionGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(zeroInt)));
            AsHelper.CollectionSetValue(IllustrationConstructorValues,"ValidationMessageTransactionGUIDArrayKey",ValidationMessageTransactionGUIDArray);
            // The caller receives the ETP-layer step's dictionary with the two empty validation
            // lists added.
            return IllustrationConstructorValues;
        }
    }
}
