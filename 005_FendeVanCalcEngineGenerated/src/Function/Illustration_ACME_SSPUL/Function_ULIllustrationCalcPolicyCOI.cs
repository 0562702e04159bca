/*
 * Computes one illustration month's cost of insurance (COI) across a policy's segments and writes
 * the totals back into the scenario dictionary. Execute walks four segment lists in a fixed order:
 * coverage-option segments, base segments, segments with product code "76", then segments with
 * product code "77". Each later pass reads totals built by the earlier ones. The "76" amounts come
 * from the primary and secondary waiver costs, and the "77" amounts come from the OWB total. For
 * each segment whose status code is "01" it calls Function_ULIllustrationCalcSegmentCOI.Execute
 * and reads rates and COI from the dictionary it returns. PreTestTrigger 1 computes the non-base
 * totals and the face amount and stores them, while PreTestTrigger 0 reloads those stored values,
 * so a trigger-1 call must run first on the same data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;

using FendeVan.Engine.Library.Helpers.Interface;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{

    /// <summary>
    /// Stateless apart from the shared helper below, so Execute can be called repeatedly. Every
    /// value it needs or produces travels through the dictionaries passed in.
    /// </summary>
    public static class Function_ULIllustrationCalcPolicyCOI
    {

        #region Global Variables - readonly, initialized at Kernel

        /// <summary>
        /// Resolved once, when the type is first used, from the Ninject kernel. All conversions,
        /// dictionary lookups, rounding and max operations in Execute go through it. An exception
        /// thrown here by the kernel surfaces as a TypeInitializationException on the first call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        #endregion

        /// <summary>
        /// ScenarioDataCollection is read and updated in place and then returned as the same
        /// dictionary instance. DeathBenefitOption "05" skips the fund-value NAAR reduction.
        /// PreTestTrigger 1 computes and stores the non-base totals, 0 reloads them, and any other
        /// value leaves them at zero. DeductCOITrigger 1 takes the modal COI and modal fee out of
        /// the fund value before the NAAR is formed.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
            Dictionary<string, object> ScenarioDataCollection,
            string DeathBenefitOption,
            int PreTestTrigger,
            int DeductCOITrigger
            )
        {

            // Define constants
            Double MAXCONSTANTVALUE = AsHelper.ToDouble(999999999999L);
            // Of the constants below, the ones that steer this method are NETPREMIUMPRETESTTRIGGER
            // (1), CAL5PAYPRETESTTRIGGER (0), NO (0, used as a list index),
            // DEFAULTASNEWACCOUNTINGREQUESTED (0.0, the starting value of every accumulator),
            // SEXMALE "01", SEXUNKNOWN "04", the TXPSSUBSTANDARD codes, BASESEGMENT,
            // OPTIONALSEGMENT and PTO.
            Int32 DEFAULTPRETESTTRIGGER = AsHelper.ToInt(1);
            Double DEFAULTDEDUCTTRIGGER = AsHelper.ToDouble(1);
            Double DEFAULTASNEWACCOUNTINGREQUESTED = AsHelper.ToDouble(0);
            Int32 NO = AsHelper.ToInt(0);
            Int32 YES = AsHelper.ToInt(-1);
            Double NOD = AsHelper.ToDouble(-1d);
            String CHECKED = Convert.ToString("CHECKED");
            String UNCHECKED = Convert.ToString("UNCHECKED");
            Boolean YESB = AsHelper.ToBool(true);
            Boolean NOB = AsHelper.ToBool(false);
            String UWCLASSSTANDARD = Convert.ToString("01");
            String UWCLASSSUBSTANDARD = Convert.ToString("00");
            Int32 NETPREMIUMPRETESTTRIGGER = AsHelper.ToInt(1);
            Int32 CAL5PAYPRETESTTRIGGER = AsHelper.ToInt(0);
            String DEFAULTASNEWSEGMENTGUID = Convert.ToString("NA");
            Double PI = AsHelper.ToDouble(3.141592);
            Int32 saFirstIntValue = AsHelper.ToInt(2);

            //Define constants: ProductCodes
            String VUL = Convert.ToString("01");
            String UML = Convert.ToString("02");
            String BSUL = Convert.ToString("01");
            String SSUL = Convert.ToString("02");
            String CPA65 = Convert.ToString("01");
            String CPA90 = Convert.ToString("03");
            String CPA95 = Convert.ToString("01");
            String CP1096 = Convert.ToString("12");
            String TERM10 = Convert.ToString("T10");
            String TERM10RPB = Convert.ToString("T10RPB");
            String TERM15 = Convert.ToString("T15");
            String TERM20 = Convert.ToString("T20");
            String TERM30 = Convert.ToString("T30");
            String LTC65 = Convert.ToString("01");
            String LTC80 = Convert.ToString("02");
            String LTC96 = Convert.ToString("03");
            String REQLTC = Convert.ToString("01");
            String NOTRAD = Convert.ToString("03");
            String MOD50 = Convert.ToString("02");
            String MOD80 = Convert.ToString("04");
            String provpageno = Convert.ToString("37");
            String UULMGPG = Convert.ToString("01");
            String UULMGPT = Convert.ToString("35");
            String SELACL = Convert.ToString("20");
            String CFGDEFPR = Convert.ToString("07");
            String XXX = Convert.ToString("00");
            String UMT = Convert.ToString("01");
            String UML48 = Convert.ToString("02");
            String EUTY = Convert.ToString("01");
            String XOTY = Convert.ToString("02");
            String svcReceived = Convert.ToString("00");
            String rcvMedCPA = Convert.ToString("11");
            String rcvMedCPT = Convert.ToString("10");
            String FORMCODE = Convert.ToString("79");
            String ChangeToLow2HighCPA = Convert.ToString("01");
            String ChangeToLow2HighLTC = Convert.ToString("04");
            String CPA90_UW71 = Convert.ToString("71");
            String SMOKER = Convert.ToString("34");
            String SEXMALE = Convert.ToString("01");
            String SEXFEMALE = Convert.ToString("02");
            String SEXUNISEX = Convert.ToString("03");
            String SEXUNKNOWN = Convert.ToString("04");
            String RACEWHITE = Convert.ToString("01");
            String RACEBLACK = Convert.ToString("02");
            String UWSMOKER = Convert.ToString("34");
            String UWHLDCOVER = Convert.ToString("300");
            String UWMLSSSMOKER = Convert.ToString("341");
            String UWLSSCLASS = Convert.ToString("301");
            String UWMLSS = Convert.ToString("340");
            String UWPRFTCLS = Convert.ToString("701");
            String UWCLASS = Convert.ToString("700");
            String UWMLSSSMOKERMSEX = Convert.ToString("3401");
            String UWMLSSSMOKERFSEX = Convert.ToString("3402");
            String UWMLSSSMOKERUSEX = Convert.ToString("3403");
            String TMP10PREM = Convert.ToString("131");
            String TMP20PREM = Convert.ToString("137");
            String PREFSTDPROG = Convert.ToString("520");
            String STDPROG = Convert.ToString("530");
            String PREFSTD = Convert.ToString("700");
            String PREFPLUS = Convert.ToString("701");
            String FLTPREM = Convert.ToString("01");
            String LEVPREM = Convert.ToString("02");
            String FACEINDEX = Convert.ToString("01");
            String DTHINDEX = Convert.ToString("02");
            String NOINDEX = Convert.ToString("03");
            String COICOMPLEVEL = Convert.ToString("01");
            String COIAGE61 = Convert.ToString("02");
            String DBOPTION1 = Convert.ToString("01");
            String DBOPTION2 = Convert.ToString("02");
            String DBOPTION3 = Convert.ToString("03");
            String DBOPTION4 = Convert.ToString("04");
            String PTO = Convert.ToString("05");
            String RDRTYPE1 = Convert.ToString("01");
            String RDRTYPE2 = Convert.ToString("02");
            String RDRTYPE3 = Convert.ToString("03");
            String RDRTYPE4 = Convert.ToString("04");
            String RDRDED = Convert.ToString("22");
            String RDRSMOKER = Convert.ToString("34");
            String TXPSSUBSTANDARD = Convert.ToString("75");
            String TXPSSUBSTANDARD1 = Convert.ToString("76");
            String TXPSSUBSTANDARD2 = Convert.ToString("77");
            String TXPSSUBSTANDARD3 = Convert.ToString("78");
            String BASESEGMENT = Convert.ToString("08");
            String OPTIONALSEGMENT = Convert.ToString("80");
            String ADBEXT = Convert.ToString("01");
            String SPOUSE = Convert.ToString("02");
            Int32 UINDMONTHLYFLAT = AsHelper.ToInt(3);
            Int32 ULONGUARSTATUS = AsHelper.ToInt(1);
            Int32 ULPROJSTATUS = AsHelper.ToInt(2);

            // Initialize temporary variables 
            Int32 PolicyYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyYearKey"));
            // The month key is passed to every segment COI call, so all segments are priced for
            // the same illustration month.
            Int32 IllustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Both casts throw InvalidCastException if the stored value is a different type. The
            // segment dictionary is reassigned from each segment COI call's return value and
            // finally written back under this same key.
            Dictionary<string, object> SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            Dictionary<string, object> ULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            Double AnnualizeFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "AnnualizeFactorFromMap"));
            Double ModalFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "ModalFactorFromMap"));
            // This fixed factor is passed unchanged to every Function_ULIllustrationCalcSegmentCOI
            // call in this method.
            Double AnnualCOIRateFactor = 0.02;
            Double TotalPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey"));
            // The policy fee converted to the payment mode and rounded to cents. For example, a
            // fee of 120 with a modal factor of 0.0833 gives 9.996, which rounds to 10.00. It is
            // used both for the fund-value deduction and for the full-year cost under option "05".
            Double ModalPolicyFeeForCOI = AsHelper.ToDouble(AsHelper.Round((TotalPolicyFee * ModalFactorFromMap), 2));
            // These accumulators all start at zero. Each segment pass adds to them, and the
            // trigger-0 path overwrites most of them with stored values.
            Double UnroundedPrimaryWaiverBenCost = DEFAULTASNEWACCOUNTINGREQUESTED;
            Double UnroundedSecondaryWaiverBenCost = DEFAULTASNEWACCOUNTINGREQUESTED;
            Double UnroundedTotalBenefitCOIforOWB = DEFAULTASNEWACCOUNTINGREQUESTED;
            Double UnroundedTotalSegmentCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
            Double TotalModalNonNAARBenefitCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
            Double UnroundedTotalNonNAARBenefitCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
            Double UnroundedNonNAARBenCost = DEFAULTASNEWACCOUNTINGREQUESTED;
            // Tracks the same total as UnroundedTotalNonNAARBenefitCOI, except that base segments
            // add amount times the "true" blended rate and "77" segments add their unrounded
            // product instead of the read COI.
            Double TrueUnroundedTotalNonNAARBenefitCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
            Dictionary<string, object> AllSegmentsCOIAmountCollection = new Dictionary<string, object>();
            // Product-code "76" and "77" segment GUIDs are gathered here in the first pass. They
            // are priced only after the base pass, because their amounts depend on totals that
            // include base COI.
            List<string> SecPrimaryTDWBSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            // Repeating zero items adds nothing, so each of these lists starts empty.
            SecPrimaryTDWBSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            List<string> SecWBSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            SecWBSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            Dictionary<string, object> SegmentsCOIAmountCollection = new Dictionary<string, object>();
            Dictionary<string, object> DEBUGCOICollection = new Dictionary<string, object>();
            List<string> SegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            SegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            // The first pass runs over the coverage-option segment list. Its count is captured in
            // SegmentsIndex, which is reused as the loop bound for each later list.
            SegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");
            Int32 SegmentsIndex = SegmentsGUIDArray.Count;
            Int32 i = 0;
            Int32 j = 0;
            String SegmentGUID = String.Empty;
            String KeyName = String.Empty;
            String SegmentProductCode = String.Empty;
            Double SegmentCOI = 0D;
            String KeyName1 = String.Empty;
            String SegmentStatusCode = String.Empty;
            String KeyName2 = String.Empty;
            Double SegmentAmount = 0D;
            String KeyName3 = String.Empty;
            Double SegmentBlendedCOIRate = 0D;
            Double DBTotalNonBaseCOISegmentAmount = 0D;
            String KeyName6 = String.Empty;
            Double ModalSegmentCOI = 0D;
            String KeyName7 = String.Empty;
            List<string> OwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
            List<string> RiderSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            String OwnerGUID = String.Empty;
            // -1 means no owner position has been found yet. It is replaced by the IndexOf result
            // before it is tested.
            Int32 GUIDIndex = AsHelper.ToInt(-1);
            // The first pass classifies every coverage-option segment by product code. With
            // PreTestTrigger 1, it also prices every segment whose code is not "76" or "77".
            for (i = AsHelper.ToInt(0); i < SegmentsIndex; i++)
            {
                j = i;
                SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentsGUIDArray, j));
                KeyName = ("SegmentProductCode_" + SegmentGUID);
                SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName));
                // Product code "76" segments are set aside for the pass that sizes them from the
                // primary or secondary waiver cost.
                if ((String.Equals(SegmentProductCode, TXPSSUBSTANDARD1)))
                {
                    AsHelper.AppendTo(ref SecPrimaryTDWBSegmentsGUIDArray, (object)SegmentGUID);
                }
                // Product code "77" segments are set aside for the last pass, which sizes them
                // from the OWB total.
                if ((String.Equals(SegmentProductCode, TXPSSUBSTANDARD2)))
                {
                    AsHelper.AppendTo(ref SecWBSegmentsGUIDArray, (object)SegmentGUID);
                }
                // Skipped when PreTestTrigger is 0. In that case these totals are reloaded from
                // the segment dictionary after the loop.
                if ((PreTestTrigger == NETPREMIUMPRETESTTRIGGER))
                {
                    if ((!String.Equals(SegmentProductCode, TXPSSUBSTANDARD1) && !String.Equals(SegmentProductCode, TXPSSUBSTANDARD2)))
                    {
                        // Reset per segment, so a segment whose status is not "01" records a COI
                        // of zero.
                        SegmentCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
                        KeyName1 = ("SegmentStatusCode_" + SegmentGUID);
                        SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName1));
                        if ((String.Equals(SegmentStatusCode, SEXMALE)))
                        {
                            // The called function returns the segment dictionary, and the
                            // reassignment makes the reads that follow use that returned instance.
                            SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, IllustrationMonthKey, SegmentGUID, SegmentsDataCollection, ULProductCalculationRulesMap, AnnualCOIRateFactor);
                            KeyName2 = ("SegmentAmount_" + SegmentGUID);
                            SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName2));
                            KeyName3 = ("SegmentBlendedCOIRate_" + SegmentGUID);
                            SegmentBlendedCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName3));
                            // Amount times blended rate. For example, 250000 × 0.0001 = 25. The
                            // result is added unrounded to the policy total, the "true" total and
                            // the segment total.
                            DBTotalNonBaseCOISegmentAmount = (SegmentAmount * SegmentBlendedCOIRate);
                            UnroundedTotalNonNAARBenefitCOI = (UnroundedTotalNonNAARBenefitCOI + DBTotalNonBaseCOISegmentAmount);
                            TrueUnroundedTotalNonNAARBenefitCOI = (TrueUnroundedTotalNonNAARBenefitCOI + DBTotalNonBaseCOISegmentAmount);
                            // Product codes "08" and "80" are excluded from the benefit-cost
                            // total, while every other priced segment code is included.
                            if ((!String.Equals(SegmentProductCode, BASESEGMENT) && !String.Equals(SegmentProductCode, OPTIONALSEGMENT)))
                            {
                                UnroundedNonNAARBenCost = (UnroundedNonNAARBenCost + DBTotalNonBaseCOISegmentAmount);
                            }
                            KeyName6 = ("SegmentCOI_" + SegmentGUID);
                            SegmentCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName6));
                            // The modal COI is rounded to cents per segment before it is summed.
                            // For example, 25.004 × 0.0833 = 2.0828…, which rounds to 2.08.
                            ModalSegmentCOI = AsHelper.ToDouble(AsHelper.Round((SegmentCOI * ModalFactorFromMap), 2));
                            TotalModalNonNAARBenefitCOI = (TotalModalNonNAARBenefitCOI + ModalSegmentCOI);
                            // Segments with product code "75" or "78" count toward both waiver
                            // cost bases, whoever owns them.
                            if ((String.Equals(SegmentProductCode, TXPSSUBSTANDARD) || String.Equals(SegmentProductCode, TXPSSUBSTANDARD3)))
                            {
                                UnroundedPrimaryWaiverBenCost = (UnroundedPrimaryWaiverBenCost + SegmentCOI);
                                UnroundedSecondaryWaiverBenCost = (UnroundedSecondaryWaiverBenCost + SegmentCOI);
                            }
                            // Any other priced segment is assigned to a waiver cost base by where
                            // its first owner sits in the client list.
                            if ((!String.Equals(SegmentProductCode, TXPSSUBSTANDARD) && !String.Equals(SegmentProductCode, TXPSSUBSTANDARD3)))
                            {
                                KeyName7 = ("SegmentOwnersGUIDArray_" + SegmentGUID);
                                OwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
                                OwnersGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                                OwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName7);
                                RiderSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
                                RiderSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                                RiderSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
                                // NO is 0, so this takes the segment's first owner GUID.
                                OwnerGUID = Convert.ToString(AsHelper.ItemAtIndex(OwnersGUIDArray, NO));
                                // Position 0 in the client list feeds the primary waiver cost, and
                                // position 1 feeds the secondary. Any other position adds to
                                // neither.
                                GUIDIndex = AsHelper.ToInt(AsHelper.IndexOf(RiderSegmentsGUIDArray, OwnerGUID));
                                if ((GUIDIndex == 0))
                                {
                                    UnroundedPrimaryWaiverBenCost = (UnroundedPrimaryWaiverBenCost + SegmentCOI);
                                }
                                if ((GUIDIndex == 1))
                                {
                                    UnroundedSecondaryWaiverBenCost = (UnroundedSecondaryWaiverBenCost + SegmentCOI);
                                }
                            }
                            // Every priced segment's COI feeds the OWB total, which later sets the
                            // amount of the "77" segments.
                            UnroundedTotalBenefitCOIforOWB = (UnroundedTotalBenefitCOIforOWB + SegmentCOI);
                            UnroundedTotalSegmentCOI = (UnroundedTotalSegmentCOI + DBTotalNonBaseCOISegmentAmount);
                        }
                        // Records the segment's COI under its GUID. This map is what the method
                        // finally stores under DEBUG_COICollectionKey.
                        AsHelper.CollectionSetValue(SegmentsCOIAmountCollection, SegmentGUID, (object)SegmentCOI);
                        AsHelper.CollectionSetValue(DEBUGCOICollection, SegmentGUID, (object)DBTotalNonBaseCOISegmentAmount);
                        AsHelper.CollectionSetValue(DEBUGCOICollection, "\'FA_\' + SegmentGUID", (object)SegmentAmount);
                        AsHelper.CollectionSetValue(DEBUGCOICollection, "\'BR_\' + SegmentGUID", (object)SegmentBlendedCOIRate);
                    }
                }
            }
            // Stores the first-pass totals in the segment dictionary so that a later
            // PreTestTrigger 0 call can reload them instead of repricing.
            if ((PreTestTrigger == NETPREMIUMPRETESTTRIGGER))
            {
                AsHelper.CollectionSetValue(SegmentsDataCollection, "UnroundedTotalNonNAARBenefitCOIKey", (object)UnroundedTotalNonNAARBenefitCOI);
                AsHelper.CollectionSetValue(SegmentsDataCollection, "UnroundedNonNAARBenCostKey", (object)UnroundedNonNAARBenCost);
                AsHelper.CollectionSetValue(SegmentsDataCollection, "TotalModalNonNAARBenefitCOIKey", (object)TotalModalNonNAARBenefitCOI);
                AsHelper.CollectionSetValue(SegmentsDataCollection, "TotalNonNAARBenefitCOIforOWBKey", (object)UnroundedTotalBenefitCOIforOWB);
                AsHelper.CollectionSetValue(SegmentsDataCollection, "TotalNonNAARBenefitCOIforPrimaryTDWBKey", (object)UnroundedPrimaryWaiverBenCost);
                AsHelper.CollectionSetValue(SegmentsDataCollection, "TotalNonNAARBenefitCOIforSecondaryTDWBKey", (object)UnroundedSecondaryWaiverBenCost);
            }
            // Reloads the totals saved by an earlier PreTestTrigger 1 call. The "true" total
            // restarts from the stored unrounded total, because both received the same amounts in
            // the first pass.
            if ((PreTestTrigger == CAL5PAYPRETESTTRIGGER))
            {
                TrueUnroundedTotalNonNAARBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "UnroundedTotalNonNAARBenefitCOIKey"));
                UnroundedTotalNonNAARBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "UnroundedTotalNonNAARBenefitCOIKey"));
                UnroundedNonNAARBenCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "UnroundedNonNAARBenCostKey"));
                TotalModalNonNAARBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "TotalModalNonNAARBenefitCOIKey"));
                UnroundedTotalBenefitCOIforOWB = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "TotalNonNAARBenefitCOIforOWBKey"));
                UnroundedPrimaryWaiverBenCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "TotalNonNAARBenefitCOIforPrimaryTDWBKey"));
                UnroundedSecondaryWaiverBenCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "TotalNonNAARBenefitCOIforSecondaryTDWBKey"));
            }
            List<string> BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            // The base pass uses the base segment list. Its count replaces SegmentsIndex for both
            // the face-amount sum and the base pricing loop.
            BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            SegmentsIndex = BaseSegmentsGUIDArray.Count;
            // Despite the name, this sums base segment face amounts. It is the figure the fund
            // value is later subtracted from.
            Double TotalBaseNAAR = DEFAULTASNEWACCOUNTINGREQUESTED;
            if ((PreTestTrigger == NETPREMIUMPRETESTTRIGGER))
            {
                for (i = AsHelper.ToInt(0); i < SegmentsIndex; i++)
                {
                    j = i;
                    SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, j));
                    KeyName1 = ("SegmentStatusCode_" + SegmentGUID);
                    SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName1));
                    // Statuses "01" and "04" both count toward the face amount, while the base
                    // pricing loop below prices only "01".
                    if ((String.Equals(SegmentStatusCode, SEXMALE) || String.Equals(SegmentStatusCode, SEXUNKNOWN)))
                    {
                        KeyName2 = ("SegmentAmount_" + SegmentGUID);
                        SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName2));
                        TotalBaseNAAR = (TotalBaseNAAR + SegmentAmount);
                    }
                }
                // The face amount is stored in the segment dictionary (read back by PreTestTrigger
                // 0), in the scenario, and as the beginning-of-year value in the ETPs dictionary,
                // which is then written back under its key.
                AsHelper.CollectionSetValue(SegmentsDataCollection, "FaceAmountULKey", (object)TotalBaseNAAR);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", (object)TotalBaseNAAR);
                Dictionary<string, object> ETPsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
                AsHelper.CollectionSetValue(ETPsDataCollection, "BOY_FaceAmountULKey", (object)TotalBaseNAAR);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", (object)ETPsDataCollection);
            }
            if ((PreTestTrigger == CAL5PAYPRETESTTRIGGER))
            {
                // PreTestTrigger 0 reuses the face amount stored by the trigger-1 call instead of
                // summing again.
                TotalBaseNAAR = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "FaceAmountULKey"));
            }
            // Under option "05" the NAAR is the full face amount.
            Double TotalNAAR = TotalBaseNAAR;
            if ((!String.Equals(DeathBenefitOption, PTO)))
            {
                Double FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                if ((DeductCOITrigger == NETPREMIUMPRETESTTRIGGER))
                {
                    // For example, a fund of 20000 less a modal COI of 50 and a modal fee of 10
                    // leaves 19940.
                    FundValue = ((FundValue - TotalModalNonNAARBenefitCOI) - ModalPolicyFeeForCOI);
                }
                // Face less fund, floored at zero. For example, 100000 − 19940 = 80060, and a fund
                // larger than the face gives 0.
                TotalNAAR = AsHelper.MaxOf(DEFAULTASNEWACCOUNTINGREQUESTED, (TotalBaseNAAR - FundValue));
            }
            // Stored before the base pricing loop, so the value is already in the segment
            // dictionary when each base segment's COI call runs.
            AsHelper.CollectionSetValue(SegmentsDataCollection, "TotalBaseNAARKey", (object)TotalNAAR);
            Double UnroundedTotalBaseBenCost = DEFAULTASNEWACCOUNTINGREQUESTED;
            Double TrueUnroundedTotalBaseBenCost = DEFAULTASNEWACCOUNTINGREQUESTED;
            // Base segments are priced on every call, whatever the PreTestTrigger. Their COI is
            // added on top of the first-pass totals, whether those were computed or reloaded.
            for (i = AsHelper.ToInt(0); i < SegmentsIndex; i++)
            {
                j = i;
                SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, j));
                SegmentCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
                KeyName1 = ("SegmentStatusCode_" + SegmentGUID);
                SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName1));
                // Only status "01" is priced here, even though status "04" was included in the
                // face amount.
                if (String.Equals(SegmentStatusCode, SEXMALE))
                {
                    SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, IllustrationMonthKey, SegmentGUID, SegmentsDataCollection, ULProductCalculationRulesMap, AnnualCOIRateFactor);
                    KeyName2 = ("SegmentAmount_" + SegmentGUID);
                    SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName2));
                    KeyName3 = ("SegmentBlendedCOIRate_" + SegmentGUID);
                    SegmentBlendedCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName3));
                    DBTotalNonBaseCOISegmentAmount = (SegmentAmount * SegmentBlendedCOIRate);
                    UnroundedTotalNonNAARBenefitCOI = (UnroundedTotalNonNAARBenefitCOI + DBTotalNonBaseCOISegmentAmount);
                    // This feeds only the base-cost total and the base blended rate below. Base
                    // segments never add to UnroundedNonNAARBenCost.
                    UnroundedTotalBaseBenCost = (UnroundedTotalBaseBenCost + DBTotalNonBaseCOISegmentAmount);
                    String KeyName5 = ("TrueSegmentBlendedCOIRate_" + SegmentGUID);
                    Double TrueSegmentBlendedCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName5));
                    // The same amount priced at the "true" blended rate. It feeds only the "true"
                    // totals.
                    Double DBTrueTotalNonBaseCOISegmentAmount = (SegmentAmount * TrueSegmentBlendedCOIRate);
                    TrueUnroundedTotalNonNAARBenefitCOI = (TrueUnroundedTotalNonNAARBenefitCOI + DBTrueTotalNonBaseCOISegmentAmount);
                    TrueUnroundedTotalBaseBenCost = (TrueUnroundedTotalBaseBenCost + DBTrueTotalNonBaseCOISegmentAmount);
                    string KeyName8 = ("UnroundedSegmentCOI_" + SegmentGUID);
                    Double UnroundedSegmentCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName8));
                    KeyName6 = ("SegmentCOI_" + SegmentGUID);
                    SegmentCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName6));
                    ModalSegmentCOI = AsHelper.ToDouble(AsHelper.Round((SegmentCOI * ModalFactorFromMap), 2));
                    TotalModalNonNAARBenefitCOI = (TotalModalNonNAARBenefitCOI + ModalSegmentCOI);
                    // Base COI is added to both waiver cost bases and to the OWB total, so the
                    // "76" and "77" segments priced next are sized on amounts that include it.
                    UnroundedPrimaryWaiverBenCost = (UnroundedPrimaryWaiverBenCost + SegmentCOI);
                    UnroundedSecondaryWaiverBenCost = (UnroundedSecondaryWaiverBenCost + SegmentCOI);
                    UnroundedTotalBenefitCOIforOWB = (UnroundedTotalBenefitCOIforOWB + SegmentCOI);
                    // Adds the segment's stored unrounded COI, whereas the other passes add amount
                    // times blended rate.
                    UnroundedTotalSegmentCOI = (UnroundedTotalSegmentCOI + UnroundedSegmentCOI);
                }
                AsHelper.CollectionSetValue(SegmentsCOIAmountCollection, SegmentGUID, (object)SegmentCOI);
                AsHelper.CollectionSetValue(DEBUGCOICollection, SegmentGUID, (object)DBTotalNonBaseCOISegmentAmount);
                AsHelper.CollectionSetValue(DEBUGCOICollection, "\'FA_\' + SegmentGUID", (object)SegmentAmount);
                AsHelper.CollectionSetValue(DEBUGCOICollection, "\'BR_\' + SegmentGUID", (object)SegmentBlendedCOIRate);
            }
            // Average base rate per unit of face amount. For example, a base cost of 40 over a
            // face of 100000 gives 0.0004. With a zero face amount, double division yields NaN or
            // infinity instead of throwing.
            Double DBTotalBaseBlendedCOIRate = (UnroundedTotalBaseBenCost / TotalBaseNAAR);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalBaseBlendedCOIRateKey", (object)DBTotalBaseBlendedCOIRate);
            Double DBTrueTotalBaseBlendedCOIRate = (TrueUnroundedTotalBaseBenCost / TotalBaseNAAR);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TrueTotalBaseBlendedCOIRateKey", (object)DBTrueTotalBaseBlendedCOIRate);
            // Product code "76" segments are sized from the waiver cost of whichever client owns
            // them, so this pass must follow the base pass.
            SegmentsIndex = SecPrimaryTDWBSegmentsGUIDArray.Count;
            for (i = AsHelper.ToInt(0); i < SegmentsIndex; i++)
            {
                j = i;
                SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(SecPrimaryTDWBSegmentsGUIDArray, j));
                SegmentCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
                KeyName1 = ("SegmentStatusCode_" + SegmentGUID);
                SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName1));
                // Segments whose status is not "01" record a COI of zero.
                if (String.Equals(SegmentStatusCode, SEXMALE))
                {
                    KeyName7 = ("SegmentOwnersGUIDArray_" + SegmentGUID);
                    OwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
                    OwnersGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                    OwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName7);
                    RiderSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
                    RiderSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                    RiderSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
                    OwnerGUID = Convert.ToString(AsHelper.ItemAtIndex(OwnersGUIDArray, NO));
                    GUIDIndex = AsHelper.ToInt(AsHelper.IndexOf(RiderSegmentsGUIDArray, OwnerGUID));
                    // The first client's segment is sized on the primary waiver cost plus the full
                    // policy fee, rounded to cents. For example, 30.123 + 5 = 35.123, which rounds
                    // to 35.12.
                    if ((GUIDIndex == 0))
                    {
                        SegmentAmount = AsHelper.ToDouble(AsHelper.Round((UnroundedPrimaryWaiverBenCost + TotalPolicyFee), 2));
                    }
                    // The second client's segment is sized on the secondary waiver cost plus the
                    // policy fee.
                    if ((GUIDIndex == 1))
                    {
                        SegmentAmount = AsHelper.ToDouble(AsHelper.Round((UnroundedSecondaryWaiverBenCost + TotalPolicyFee), 2));
                    }
                    KeyName2 = ("SegmentAmount_" + SegmentGUID);
                    // The computed amount is written before the COI call, so the segment
                    // dictionary holds it when that call runs.
                    AsHelper.CollectionSetValue(SegmentsDataCollection, KeyName2, (object)SegmentAmount);
                    SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, IllustrationMonthKey, SegmentGUID, SegmentsDataCollection, ULProductCalculationRulesMap, AnnualCOIRateFactor);
                    KeyName3 = ("SegmentBlendedCOIRate_" + SegmentGUID);
                    SegmentBlendedCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName3));
                    DBTotalNonBaseCOISegmentAmount = (SegmentAmount * SegmentBlendedCOIRate);
                    // The product rounded to cents is added to the policy, "true" and benefit-cost
                    // totals. For example, 35.12 × 0.05 = 1.756, which rounds to 1.76.
                    SegmentCOI = AsHelper.ToDouble(AsHelper.Round(DBTotalNonBaseCOISegmentAmount, 2));
                    UnroundedTotalNonNAARBenefitCOI = (UnroundedTotalNonNAARBenefitCOI + SegmentCOI);
                    TrueUnroundedTotalNonNAARBenefitCOI = (TrueUnroundedTotalNonNAARBenefitCOI + SegmentCOI);
                    UnroundedNonNAARBenCost = (UnroundedNonNAARBenCost + SegmentCOI);
                    KeyName6 = ("SegmentCOI_" + SegmentGUID);
                    // SegmentCOI is replaced by the value the COI call stored, and that value
                    // feeds the modal total, the OWB total and the recorded per-segment COI.
                    SegmentCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName6));
                    ModalSegmentCOI = AsHelper.ToDouble(AsHelper.Round((SegmentCOI * ModalFactorFromMap), 2));
                    TotalModalNonNAARBenefitCOI = (TotalModalNonNAARBenefitCOI + ModalSegmentCOI);
                    // "76" COI is added to the OWB total here, so the "77" segments priced next
                    // include it in their amount.
                    UnroundedTotalBenefitCOIforOWB = (UnroundedTotalBenefitCOIforOWB + SegmentCOI);
                    UnroundedTotalSegmentCOI = (UnroundedTotalSegmentCOI + DBTotalNonBaseCOISegmentAmount);
                }
                AsHelper.CollectionSetValue(SegmentsCOIAmountCollection, SegmentGUID, (object)SegmentCOI);
                AsHelper.CollectionSetValue(DEBUGCOICollection, SegmentGUID, (object)SegmentCOI);
                AsHelper.CollectionSetValue(DEBUGCOICollection, "\'FA_\' + SegmentGUID", (object)SegmentAmount);
                AsHelper.CollectionSetValue(DEBUGCOICollection, "\'BR_\' + SegmentGUID", (object)SegmentBlendedCOIRate);
            }
            // Product code "77" segments are priced last, because their amount uses the OWB total,
            // which by now includes base and "76" COI.
            SegmentsIndex = SecWBSegmentsGUIDArray.Count;
            for (i = AsHelper.ToInt(0); i < SegmentsIndex; i++)
            {
                j = i;
                SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(SecWBSegmentsGUIDArray, j));
                SegmentCOI = DEFAULTASNEWACCOUNTINGREQUESTED;
                KeyName1 = ("SegmentStatusCode_" + SegmentGUID);
                SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName1));
                if (String.Equals(SegmentStatusCode, SEXMALE))
                {
                    // The unrounded counterpart of the amount: the segment total plus the policy
                    // fee. It is used only for the "true" total.
                    Double UnroundedSecWBSegmentAmount = (UnroundedTotalSegmentCOI + TotalPolicyFee);
                    // The amount that is written and priced is the OWB total plus the policy fee,
                    // rounded to cents.
                    SegmentAmount = AsHelper.ToDouble(AsHelper.Round((UnroundedTotalBenefitCOIforOWB + TotalPolicyFee), 2));
                    KeyName2 = ("SegmentAmount_" + SegmentGUID);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, KeyName2, (object)SegmentAmount);
                    SegmentsDataCollection = Function_ULIllustrationCalcSegmentCOI.Execute(illusCtx, IllustrationMonthKey, SegmentGUID, SegmentsDataCollection, ULProductCalculationRulesMap, AnnualCOIRateFactor);
                    KeyName6 = ("SegmentCOI_" + SegmentGUID);
                    SegmentCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName6));
                    KeyName3 = ("SegmentBlendedCOIRate_" + SegmentGUID);
                    SegmentBlendedCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, KeyName3));
                    // Priced on the unrounded amount. This product goes into the "true" total,
                    // while the read COI goes into the unrounded policy and benefit-cost totals.
                    DBTotalNonBaseCOISegmentAmount = (UnroundedSecWBSegmentAmount * SegmentBlendedCOIRate);
                    UnroundedTotalNonNAARBenefitCOI = (UnroundedTotalNonNAARBenefitCOI + SegmentCOI);
                    TrueUnroundedTotalNonNAARBenefitCOI = (TrueUnroundedTotalNonNAARBenefitCOI + DBTotalNonBaseCOISegmentAmount);
                    UnroundedNonNAARBenCost = (UnroundedNonNAARBenCost + SegmentCOI);
                    ModalSegmentCOI = AsHelper.ToDouble(AsHelper.Round((SegmentCOI * ModalFactorFromMap), 2));
                    TotalModalNonNAARBenefitCOI = (TotalModalNonNAARBenefitCOI + ModalSegmentCOI);
                }
                AsHelper.CollectionSetValue(SegmentsCOIAmountCollection, SegmentGUID, (object)SegmentCOI);
                AsHelper.CollectionSetValue(DEBUGCOICollection, SegmentGUID, (object)DBTotalNonBaseCOISegmentAmount);
            }
            // The final segment dictionary, which may be a different instance returned by the COI
            // calls, is written back to the scenario.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", (object)SegmentsDataCollection);
            // The modal COI summed over all four passes, each segment rounded to cents first.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyCOIKey", (object)TotalModalNonNAARBenefitCOI);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey", (object)UnroundedTotalNonNAARBenefitCOI);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "UnroundedTotalBaseCOIKey", (object)UnroundedTotalBaseBenCost);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TrueUnroundedTotalPolicyCOIKey", (object)TrueUnroundedTotalNonNAARBenefitCOI);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TrueUnroundedTotalBaseCOIKey", (object)TrueUnroundedTotalBaseBenCost);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "UnroundedTotalBenCostKey", (object)UnroundedNonNAARBenCost);
            // Under option "05", the modal COI plus modal fee are scaled to a full year. For
            // example, (50 + 10) × 12 = 720 with an annualize factor of 12.
            if ((String.Equals(DeathBenefitOption, PTO)))
            {
                Double NumYrsFullYearPolicyCost = ((TotalModalNonNAARBenefitCOI + ModalPolicyFeeForCOI) * AnnualizeFactorFromMap);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey", (object)NumYrsFullYearPolicyCost);
            }
            // The per-segment COI map, keyed by segment GUID, is stored under the debug key.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "DEBUG_COICollectionKey", (object)SegmentsCOIAmountCollection);
            // Returns the same scenario dictionary that was passed in, updated in place.
            return ScenarioDataCollection;
        }
    }
}
