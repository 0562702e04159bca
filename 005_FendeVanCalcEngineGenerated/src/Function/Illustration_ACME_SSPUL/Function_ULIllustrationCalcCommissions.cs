/*
 * Computes yearly commission amounts for a universal life illustration and writes them into the
 * output collection passed in. For SLF_SSPUL it only publishes zero-filled arrays. For SLF_SUL it
 * first walks the policy's segments to build per-year COI components for base coverage, term
 * riders, benefit riders and table ratings, and sums them into a target payment array. It then
 * walks the segments again to fetch commission rate arrays from the rate cache. A final yearly
 * loop splits each year's payments into base, benefit, term and asset commission, rounds each down
 * to whole units and totals them.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Rate;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Dcl;
    using FendeVan.Engine.Library.Rate.Interface;
    using FendeVan.Engine.Library.Tools.Interface;
    using FendeVan.Engine.Library.Helpers.Interface;
    
    /// <summary>
    /// Holds no state of its own beyond the helper below; every input and result passes through the
    /// three arguments of Execute.
    /// </summary>
    public static class Function_ULIllustrationCalcCommissions
    {
        /// <summary>
        /// Resolved once from the Ninject kernel before first use and shared by every call, whereas
        /// the rate cache and the policy tool are fetched from the kernel again at each use inside
        /// Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Reads the product short name from the input collection and runs at most one of two
        /// branches; for any other name the output collection is returned untouched. Results are
        /// written into OutputArraysCollection in place and that same dictionary is returned. The
        /// SLF_SUL branch also writes SegmentLivesType_ entries into the segments data collection
        /// it takes from the input.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> OutputArraysCollection)
        {
            // Local constant block. The values that steer the code below are chiefly nDECIMALS6
            // (0.0, the zero fill and zero test), nDECIMALS0 (1, passed to every GetRateArray
            // call), nDECIMALS2 (1.0, used when flooring negative amounts), nSTARTINGARRAYINDEX
            // (0) and sNA ("NA", the marker for an absent value).
            double nLARGESTVALUE = AsHelper.ToDouble(999999999999);
            int nDECIMALS0 = AsHelper.ToInt(1);
            double nDECIMALS2 = AsHelper.ToDouble(1);
            double nDECIMALS6 = AsHelper.ToDouble(0);
            int nSTARTINGARRAYINDEX = AsHelper.ToInt(0);
            int nENDINGARRAYINDEX = AsHelper.ToInt(-1);
            double nNEGATIVEONE = AsHelper.ToDouble(-1.0);
            string sCHECKED = Convert.ToString("CHECKED");
            string sUNCHECKED = Convert.ToString("UNCHECKED");
            bool bTRUE = AsHelper.ToBool(true);
            bool bFALSE = AsHelper.ToBool(false);
            string sBASEJUVENILESUBTYPE = Convert.ToString("01");
            string sSTANDARDWANGCHUNGJUVNEILESUBTYPE = Convert.ToString("00");
            int nONE = AsHelper.ToInt(1);
            int nZERO = AsHelper.ToInt(0);
            string sNA = Convert.ToString("NA");
            double nPI = AsHelper.ToDouble(3.141592);
            int nTWO = AsHelper.ToInt(2);
            string sHOLDER = Convert.ToString("01");
            string sOWNER = Convert.ToString("02");
            string sGENDERMALE = Convert.ToString("01");
            string sGENDERFEMALE = Convert.ToString("02");
            string sBASEPRODUCT = Convert.ToString("01");
            string sCOVERAGEOPTION = Convert.ToString("03");
            string sAGE0BAND = Convert.ToString("01");
            string sLIVESTYPE = Convert.ToString("12");
            string sBASECOMMSCHEDULE = Convert.ToString("T10");
            string sBASECOMMSCHEDULE10RPB = Convert.ToString("T10RPB");
            string sBASECOMMSCHEDULE15 = Convert.ToString("T15");
            string sBASECOMMSCHEDULE20 = Convert.ToString("T20");
            string sBASECOMMSCHEDULE30 = Convert.ToString("T30");
            string sPROFCREDITINGMETHOD = Convert.ToString("01");
            string sEIACREDITINGMETHOD = Convert.ToString("02");
            string sFIACREDITINGMETHOD = Convert.ToString("03");
            string sFIAANNUALPOINTTOPOINT = Convert.ToString("01");
            string sPROFDOWA = Convert.ToString("03");
            string sEIADOWA = Convert.ToString("02");
            string sFIADOWA = Convert.ToString("04");
            string sSPOUSEOTHERCOVERAGECODE = Convert.ToString("37");
            string sTWOLIVESCHILDBENEFIT = Convert.ToString("01");
            string sTWOLIVESSPOUSEBENEFIT = Convert.ToString("35");
            string sDEFERREDINCOMEANNUITY = Convert.ToString("20");
            string sINDEXEDWINLEVELCOI = Convert.ToString("07");
            string sINDEXEDFACEAMOUNT = Convert.ToString("00");
            string sWHITEBASEDIFFERENTIAL = Convert.ToString("01");
            string sBASEPRODUCTBLACKBASE = Convert.ToString("02");
            string sBASEPRODUCTWHITEBASE = Convert.ToString("01");
            string sBASEPRODUCTBLUEBASE = Convert.ToString("02");
            string sADDITIONALINSUREDTERMRIDER = Convert.ToString("00");
            string sINDEXEDTERMINSURANCE = Convert.ToString("11");
            string sINDEXUNIVERSALLIFEWITHACCELERATEDFEES = Convert.ToString("10");
            string sWHOLELIFE = Convert.ToString("79");
            string sINDIVIDUALLIFE = Convert.ToString("01");
            string sSINGLEISSUE = Convert.ToString("04");
            string sPRIMARYRETURNPREMIUMTERM = Convert.ToString("71");
            string sPRIMARYTERMRIDERLEVELVARIABLE = Convert.ToString("34");
            string sRPB10MALE = Convert.ToString("01");
            string sRPB10FEMALE = Convert.ToString("02");
            string sRPB15MALE = Convert.ToString("03");
            string sRPB15FEMALE = Convert.ToString("04");
            string sDOWAPRODUCTCODEGIB = Convert.ToString("01");
            string sDOWAPRODUCTCODEEXCESSPAYMENT = Convert.ToString("02");
            string sPRIMARYTERMRIDERLEVELVARIABLE30300 = Convert.ToString("34");
            string sPRIMARYTERMRIDERLEVELVARIABLE30300300 = Convert.ToString("300");
            string s_PTRLVL034101 = Convert.ToString("341");
            string sPRIMARYTERMRIDERLEVELVARIABLE3030001 = Convert.ToString("301");
            string s_PTRLVL034001 = Convert.ToString("340");
            string sPRIMARYWAIVEROFPREMIUMFORACCIDENTANDSICKNESS07001 = Convert.ToString("701");
            string sPRIMARYWAIVEROFPREMIUMFORACCIDENTANDSICKNESS070000 = Convert.ToString("700");
            string sPRIMARYTERMRIDERLEVELVARIABLE340130401 = Convert.ToString("3401");
            string sPRIMARYTERMRIDERLEVELVARIABLE3401340230402 = Convert.ToString("3402");
            string sPRIMARYTERMRIDERLEVELVARIABLE3401340302403 = Convert.ToString("3403");
            string sINDEXEDWINLEVELCOI131 = Convert.ToString("131");
            string sINDEXEDWINLEVELCOI137 = Convert.ToString("137");
            string sPRIMARYTERMRIDER52005200520 = Convert.ToString("520");
            string sPRIMARYTERMRIDER530530530 = Convert.ToString("530");
            string s_WV19700 = Convert.ToString("700");
            string s_WV19701 = Convert.ToString("701");
            string sMONTHANNIVERSARY = Convert.ToString("01");
            string sPOLICYANNIVERSARY = Convert.ToString("02");
            string sPROCESS = Convert.ToString("01");
            string sNOPROCESS = Convert.ToString("02");
            string sNOVUL = Convert.ToString("03");
            string sLEVELDEFTERM = Convert.ToString("01");
            string sLEVELABOVEFACE = Convert.ToString("02");
            string sMORTALTIYANDMORBIDITY = Convert.ToString("01");
            string sLEVELWAIVERBASEA = Convert.ToString("02");
            string sLEVELWAIVERBASEB = Convert.ToString("03");
            string sLEVELWAIVERBASEC = Convert.ToString("04");
            string sLEVELWAIVERBASED = Convert.ToString("05");
            string sTOTALANDPERMANENT = Convert.ToString("01");
            string sACCELEARTIONONLY = Convert.ToString("02");
            // The "04" code held in sACCELERATIONANDFACEAMOUNTTERMCONVERSION selects base segments
            // in both segment passes: they count lives, get target commission rates and receive
            // base and excess commission rate arrays. It is also one of the four codes kept out of
            // the owner-based rider handling.
            string sACCELERATIONANDFACEAMOUNT = Convert.ToString("03");
            string sACCELERATIONANDFACEAMOUNTTERMCONVERSION = Convert.ToString("04");
            // Codes on these lines drive rider handling in the first pass: "08" and "80" read term
            // and additional-term COI, "34" and "22" read ADB and CTB COI, "76" supplies
            // table-rating COI rates and the multiple, "75" and "78" read GIB and BVPB COI without
            // an owner check, and "77" supplies COI adjustment factors.
            string sCALIFORNIANOTLC11273CARVAL = Convert.ToString("22");
            string sDOWABASE = Convert.ToString("34");
            string sCESSATIONOFPREMIUMS = Convert.ToString("75");
            string sQUALIFYINGEXCESSINTEREST = Convert.ToString("76");
            string sBENEFITVALUEPROTECTION = Convert.ToString("77");
            string sPOWEROFATTORNEY = Convert.ToString("78");
            string sCHILDCOVERAGE = Convert.ToString("08");
            string sLINEARRETURN = Convert.ToString("80");
            string sSUBSTANDARDRATINGFIXED = Convert.ToString("01");
            string sSUBSTANDARDRATINGMORBIDITY = Convert.ToString("02");
            int nBASEWINUL = AsHelper.ToInt(3);
            int nBASEWINTERM = AsHelper.ToInt(1);
            int nWAIVER = AsHelper.ToInt(2);
            string sUnisex = Convert.ToString("01");
            string sBlack = Convert.ToString("02");
            sDOWAPRODUCTCODEGIB = Convert.ToString("01");
            sDOWAPRODUCTCODEEXCESSPAYMENT = Convert.ToString("02");
            string sProp = Convert.ToString("01");
            string sEIA = Convert.ToString("02");
            /******************************************************
             *                                                    *
             * End Of Global declaration section                  *
             *                                                    *
             ******************************************************/
            string sProductShortName = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey"));
            // SLF_SSPUL gets no commission calculation: each array is zero-filled to the last
            // illustrated year, and the override rate is published as 0, so readers of these keys
            // find them present with the same types as in the SLF_SUL branch.
            if (sProductShortName == "SLF_SSPUL")
            {
                // The year count is read from the output collection, not the input collection.
                int lnLastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
                // Each list is built with that capacity and then filled by AddRange, so Count
                // equals lnLastIllustratedYear; a count of 0 gives empty lists, and a negative
                // count would make the List constructor throw.
                List<double?> lnTargetPaymentsArray = new List<double?>(AsHelper.ToInt(lnLastIllustratedYear));
                lnTargetPaymentsArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(lnLastIllustratedYear)));
                List<double?> lnBaseCommArray = new List<double?>(AsHelper.ToInt(lnLastIllustratedYear));
                lnBaseCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(lnLastIllustratedYear)));
                List<double?> lnBenefitCommArray = new List<double?>(AsHelper.ToInt(lnLastIllustratedYear));
                lnBenefitCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(lnLastIllustratedYear)));
                List<double?> lnTermCommArray = new List<double?>(AsHelper.ToInt(lnLastIllustratedYear));
                lnTermCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(lnLastIllustratedYear)));
                List<double?> lnAssetCommArray = new List<double?>(AsHelper.ToInt(lnLastIllustratedYear));
                lnAssetCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(lnLastIllustratedYear)));
                List<double?> lnTotalCommArray = new List<double?>(AsHelper.ToInt(lnLastIllustratedYear));
                lnTotalCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(lnLastIllustratedYear)));
                // A single number rather than an array, stored under CommissionOverrideRateKey
                // just like the override read in the SLF_SUL branch.
                double lnCommissionOverrideRate = nDECIMALS6;
                List<double?> lnTotalPolicyCompArray = new List<double?>(AsHelper.ToInt(lnLastIllustratedYear));
                lnTotalPolicyCompArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(lnLastIllustratedYear)));
                // Writes all eight keys; any earlier values stored under them are replaced.
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalTargetPaymentArrayKey", lnTargetPaymentsArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BaseCommissionArrayKey", lnBaseCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BenefitCommissionArrayKey", lnBenefitCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TermCommissionArrayKey", lnTermCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "AssetCommissionArrayKey", lnAssetCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalCommissionArrayKey", lnTotalCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "CommissionOverrideRateKey", lnCommissionOverrideRate);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalPolicyCompensationArrayKey", lnTotalPolicyCompArray);
            }
            // Full commission calculation. The two product checks are separate if blocks, but the
            // names differ, so at most one runs.
            if (sProductShortName == "SLF_SUL")
            {
                // Used through .Value as both dates of every rate request below, so this item must
                // convert to a non-null date; a null here makes the first rate lookup throw
                // InvalidOperationException.
                DateTime? rdDateRates = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
                // c_0_InputArraysCol supplies the per-segment COITypeSwitch_ flags and the
                // commission override rate; segmentsDataCol holds per-segment effective values and
                // rule maps, each looked up by a key prefix followed by the segment GUID.
                Dictionary<string, object> c_0_InputArraysCol = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
                Dictionary<string, object> segmentsDataCol = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
                // The policy GUID filters the first segment pass: only segments carrying the same
                // PolicyGUID contribute COI amounts.
                string sPolicyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
                // Each of these lists is first built empty and then replaced by the list stored
                // under its key, so the value used afterwards is the stored list; the empty
                // construction only gives the variable a typed starting value.
                List<double?> lnWithdrawalImpact = new List<double?>(AsHelper.ToInt(0));
                lnWithdrawalImpact.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                // Withdrawal impact, pre-test dump-out and non-exempt amounts reduce base
                // commission in the yearly loop, where the non-exempt amount is read one year
                // behind.
                lnWithdrawalImpact = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyWithdrawalsImpactArrayKey");
                List<double?> lnPreTestDumpOut = new List<double?>(AsHelper.ToInt(0));
                lnPreTestDumpOut.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                lnPreTestDumpOut = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTestDumpOutArrayKey");
                List<double?> lnNonExemptAmount = new List<double?>(AsHelper.ToInt(0));
                lnNonExemptAmount.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                lnNonExemptAmount = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNonExemptAmountArrayKey");
                List<double?> lnPreTaxCSVArray = new List<double?>(AsHelper.ToInt(0));
                lnPreTaxCSVArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                lnPreTaxCSVArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxCSVArrayKey");
                List<double?> lnGuaranteedCSVArray = new List<double?>(AsHelper.ToInt(0));
                lnGuaranteedCSVArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                lnGuaranteedCSVArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyGuaranteedCSVArrayKey");
                List<string> lsBaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
                lsBaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                // Base segment GUIDs in order; in the second pass a base segment's position here
                // (0 or 1) decides whether its commission rates go to the primary or the secondary
                // base rate array.
                lsBaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(segmentsDataCol, "BaseSegmentsGUIDArrayKey");
                double nTotalAdditionalFlatExtra = nDECIMALS6;
                int lnYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
                // Only the Count of the guaranteed CSV array is used: it sets arrayCount, the
                // working length of the COI arrays built below.
                int arrayCount = lnGuaranteedCSVArray.Count;
                // Every per-year COI accumulator starts as arrayCount zeros. A component whose
                // segment type never appears keeps these zeros and adds nothing, while still
                // keeping element-wise sums at full length.
                List<double?> lnTotalPrimaryTermRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalPrimaryTermRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnPrimaryTermFlatExtraArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnPrimaryTermFlatExtraArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalPrimaryAdditionalTermRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalPrimaryAdditionalTermRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnAdditionalPrimaryTermFlatExtraArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnAdditionalPrimaryTermFlatExtraArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalPrimaryADBRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalPrimaryADBRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalPrimaryCTBRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalPrimaryCTBRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalSecondaryTermRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalSecondaryTermRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnSecondaryTermFlatExtraArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnSecondaryTermFlatExtraArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalSecondaryAdditionalTermRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalSecondaryAdditionalTermRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnAdditionalSecondaryTermFlatExtraArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnAdditionalSecondaryTermFlatExtraArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalSecondaryADBRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalSecondaryADBRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalSecondaryCTBRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalSecondaryCTBRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalGIBRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalGIBRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnTotalBVPBRate = new List<double?>(AsHelper.ToInt(arrayCount));
                lnTotalBVPBRate.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnSecondaryCOIRateArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnSecondaryCOIRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnPrimaryCOIRateArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnPrimaryCOIRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnSecondaryCOIRateSourceArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnSecondaryCOIRateSourceArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnCOIRateArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnCOIRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnCOIAdjFactorArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnCOIAdjFactorArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnSecondaryCOIAdjFactorArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnSecondaryCOIAdjFactorArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnCOIAdjFactorRates = new List<double?>(AsHelper.ToInt(arrayCount));
                lnCOIAdjFactorRates.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnSecondaryCOIAdjFactorRates = new List<double?>(AsHelper.ToInt(arrayCount));
                lnSecondaryCOIAdjFactorRates.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<string> lsClientsGUIDArray = new List<string>(AsHelper.ToInt(0));
                lsClientsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                // Client GUIDs in order; the position of a rider segment's first owner here (0 or
                // 1) decides whether its COI counts for the primary or the secondary life. Owners
                // at any other position are skipped.
                lsClientsGUIDArray = (List<string>)AsHelper.ItemAtIndex(segmentsDataCol, "ClientsGUIDArrayKey");
                List<double?> lnPrimaryBaseCOIArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnPrimaryBaseCOIArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                List<double?> lnSecondaryBaseCOIArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnSecondaryBaseCOIArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                // Counts base segments met so far in the first pass; only the first and second of
                // them set the primary and secondary base COI shares.
                int nNumberOfLives = nSTARTINGARRAYINDEX;
                List<double?> lnPolicyCOIArray = new List<double?>(AsHelper.ToInt(arrayCount));
                lnPolicyCOIArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                Dictionary<string, object> ulProductRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
                // Base segments with an issue age below this product-level limit go through the
                // juvenile tobacco handling.
                int nJuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ulProductRulesMap, "JuvenileIssueAgeLimitFromMap"));
                // Table-rating multiples for the primary and secondary life; each stays 0 unless a
                // "76" segment for that life is found, which makes that life's table-rating COI
                // zero.
                double nMortalityMultiple = nDECIMALS6;
                double nSecondaryMortalityMultiple = nDECIMALS6;
                // sCommRatesArray carries a rate table name from step to step: the juvenile lookup
                // reuses whatever table the target-rate step just set for the segment.
                // nLengthOfAge is set to 100 before each array lookup.
                string sCommRatesArray = string.Empty;
                string sCommScaleArray = string.Empty;
                int nLengthOfAge = 0;
                List<SegmentDcl> segmentsData = illusCtx.Policy.Segments;
                // First pass over segments, in list order: builds the per-year COI components that
                // make up the target payment. Order matters for base segments, because the first
                // and second base segments define the primary and secondary shares.
                for (int c_Index = nSTARTINGARRAYINDEX; c_Index <= segmentsData.Count - 1; c_Index++)
                {
                    object segment = segmentsData[c_Index];
                    string sProductCode = Convert.ToString(AsHelper.GetProperty(segment, "ProductCode"));
                    string sPolicyGUIDSegment = Convert.ToString(AsHelper.GetProperty(segment, "PolicyGUID"));
                    string sSegmentGUID = Convert.ToString(AsHelper.GetProperty(segment, "SegmentGUID"));
                    string sULSegmentMapString = "ULSegmentCalculationRulesMap_" + sSegmentGUID;
                    string sCOITypeSwitch = "COITypeSwitch_" + sSegmentGUID;
                    // When the segment's COITypeSwitch_ entry holds anything other than "NA", the
                    // rule map stored under the Original prefix is used instead, so the COI
                    // structure and rate prefix read below come from that map.
                    string sCOITypeSwitchValue = Convert.ToString(AsHelper.ItemAtIndex(c_0_InputArraysCol, sCOITypeSwitch));
                    if (sCOITypeSwitchValue != sNA)
                    {
                        sULSegmentMapString = "OriginalULSegmentCalculationRulesMap_" + sSegmentGUID;
                    }
                    Dictionary<string, object> ulSegmentRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(segmentsDataCol, sULSegmentMapString);
                    // These two values steer every rate choice for the segment. The prefixes
                    // SLF_SULP_BASE, SLF_SULP_BASE_YRT and SLF_SULP_BASE_LVL form one family with
                    // separate base and index rate arrays; every other prefix uses one flat target
                    // rate over a set number of years.
                    string sCOIStructureUL = Convert.ToString(AsHelper.ItemAtIndex(ulSegmentRulesMap, "COIStructureFromMap"));
                    string sProdCodePrefixUL = Convert.ToString(AsHelper.ItemAtIndex(ulSegmentRulesMap, "RateDescriptionPrefixFromMap"));
                    if (sPolicyGUIDSegment == sPolicyGUID)
                    {
                        string sEffPermTableRating = "EffPermTableRating_" + sSegmentGUID;
                        // Permanent table rating of the segment; it becomes a mortality multiple
                        // only for "76" segments.
                        double nPermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCol, sEffPermTableRating));
                        string sLifeRating = AsHelper.ToText(AsHelper.ToInteger(nPermTableRating * 100.0));
                        // Base segment: looks up its face amounts and rating criteria, fetches its
                        // target commission rates and adds its target COI to the policy total.
                        if (sProductCode == sACCELERATIONANDFACEAMOUNTTERMCONVERSION)
                        {
                            nNumberOfLives++;
                            string sSegmentYearlyIssueFaceAmountArray = "YearlyIssueFaceAmountArray_" + sSegmentGUID;
                            List<double?> lnSegmentYearlyIssueFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                            lnSegmentYearlyIssueFaceAmountArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(0)));
                            lnSegmentYearlyIssueFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, sSegmentYearlyIssueFaceAmountArray);
                            string sSegmentYearlyIndexedFaceAmountArray = "YearlyIndexedFaceAmountArray_" + sSegmentGUID;
                            List<double?> lnSegmentYearlyIndexedFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                            lnSegmentYearlyIndexedFaceAmountArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(0)));
                            lnSegmentYearlyIndexedFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, sSegmentYearlyIndexedFaceAmountArray);
                            string sSegmentActiveTriggerArray = "SegmentActiveTriggerArray_" + sSegmentGUID;
                            List<int?> lnSegmentActiveTriggerArray = new List<int?>(AsHelper.ToInt(0));
                            lnSegmentActiveTriggerArray.AddRange(Enumerable.Repeat<int?>(nSTARTINGARRAYINDEX, AsHelper.ToInt(0)));
                            lnSegmentActiveTriggerArray = (List<int?>)AsHelper.ItemAtIndex(segmentsDataCol, sSegmentActiveTriggerArray);
                            string sEffGender = "EffGender_" + sSegmentGUID;
                            string sGender = Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCol, sEffGender));
                            string sSegmentYear = "SegmentYear_" + sSegmentGUID;
                            int nSegmentYear = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentsDataCol, sSegmentYear));
                            string sEffIssueAge = "EffIssueAge_" + sSegmentGUID;
                            int nIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentsDataCol, sEffIssueAge));
                            // sAttainedAge holds the issue age as text and is sent as IssueAge to
                            // the array lookups, while nAttainedAge adds the segment year and is
                            // used only in the juvenile age test. Example: issue age 8 in segment
                            // year 3 gives nAttainedAge 11.
                            string sAttainedAge = AsHelper.ToText(nIssueAge);
                            int nAttainedAge = nIssueAge + nSegmentYear;
                            string sEffTobaccoPremiumBasis = "EffTobaccoPremiumBasis_" + sSegmentGUID;
                            // Starting tobacco basis for every rate lookup of this segment; the
                            // juvenile checks below may replace it.
                            string sTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCol, sEffTobaccoPremiumBasis));
                            string sCommissionTobaccoPremiumBasis = sNA;
                            int nCommissionTobaccoPremiumBasisJuvenileLimit = 0;
                            // Juvenile tobacco basis: the policy-level BaseJuvenile keys take
                            // priority, and only when their tobacco value is "NA" do both the
                            // basis and its age limit come from the segment rule map.
                            // sCommissionTobaccoPremiumBasis keeps the chosen value for the later
                            // juvenile rate lookup even when the age test below fails.
                            if (nIssueAge < nJuvenileIssueAgeLimit)
                            {
                                sCommissionTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCol, "BaseJuvenileTobaccoForCOIKey"));
                                if (sCommissionTobaccoPremiumBasis != sNA)
                                {
                                    nCommissionTobaccoPremiumBasisJuvenileLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentsDataCol, "BaseJuvenileAttainedAgeLimitForCOIKey"));
                                }
                                if (sCommissionTobaccoPremiumBasis == sNA)
                                {
                                    sCommissionTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(ulSegmentRulesMap, "JuvenileTobaccoForCOIFromMap"));
                                    nCommissionTobaccoPremiumBasisJuvenileLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ulSegmentRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                                }
                                // The segment's basis is replaced only while attained age is under
                                // the limit. Example: limit 18, issue age 10: in segment year 3
                                // (attained 13) it switches, in segment year 9 (attained 19) it
                                // does not.
                                if (nAttainedAge < nCommissionTobaccoPremiumBasisJuvenileLimit)
                                {
                                    if (sTobaccoPremiumBasis != sCommissionTobaccoPremiumBasis)
                                    {
                                        sTobaccoPremiumBasis = sCommissionTobaccoPremiumBasis;
                                    }
                                }
                            }
                            string sEffAdditionalCOI = "EffAdditionalCOI_" + sSegmentGUID;
                            // Multiplies every COI amount this base segment adds; a value of 1
                            // leaves the per-thousand amounts unchanged and 0 removes the
                            // segment's contribution.
                            double nAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCol, sEffAdditionalCOI));
                            string sSegmentBandCode = "SegmentBandCode_" + sSegmentGUID;
                            // The band code is sent only to the target-rate lookups, not to the
                            // index-rate lookup.
                            string sBandCode = Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCol, sSegmentBandCode));
                            string sLivesType = Convert.ToString(AsHelper.GetProperty(segment, "LivesType"));
                            string sSegmentLivesType = "SegmentLivesType_" + sSegmentGUID;
                            // Overwrites any earlier SegmentLivesType_ value for this GUID, so
                            // later readers of that key see this segment's lives type.
                            AsHelper.CollectionSetValue(segmentsDataCol, sSegmentLivesType, sLivesType);
                            // COI structure sent to the target commission tables. Outside the SULP
                            // base family, LVL, YRT70, YRT85 and YRT100 all become "LVL/YRT" and
                            // any other structure passes through; inside the family the prefix
                            // alone fixes it: SLF_SULP_BASE gives YRT100, SLF_SULP_BASE_YRT gives
                            // YRT85, SLF_SULP_BASE_LVL gives LVL.
                            string sCOIStructureCommRates = sCOIStructureUL;
                            if (sProdCodePrefixUL != "SLF_SULP_BASE_YRT" && sProdCodePrefixUL != "SLF_SULP_BASE" && sProdCodePrefixUL != "SLF_SULP_BASE_LVL")
                            {
                                if (sCOIStructureUL == "LVL" || sCOIStructureUL == "YRT70" || sCOIStructureUL == "YRT85" || sCOIStructureUL == "YRT100")
                                {
                                    sCOIStructureCommRates = Convert.ToString("LVL/YRT");
                                }
                            }
                            if (sProdCodePrefixUL == "SLF_SULP_BASE")
                            {
                                sCOIStructureCommRates = Convert.ToString("YRT100");
                            }
                            if (sProdCodePrefixUL == "SLF_SULP_BASE_YRT")
                            {
                                sCOIStructureCommRates = Convert.ToString("YRT85");
                            }
                            if (sProdCodePrefixUL == "SLF_SULP_BASE_LVL")
                            {
                                sCOIStructureCommRates = Convert.ToString("LVL");
                            }
                            // Number of years the flat target rate applies. YRT70, YRT85 and
                            // YRT100 replace the map value with an age-based count; example: issue
                            // age 45 gives 85 - 45 = 40 on YRT85 and 25 on YRT70. An issue age at
                            // or above the cap gives 0 or less, and the fill loops below then set
                            // nothing.
                            int nDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(ulSegmentRulesMap, "COIDurationDesignFromMap"));
                            if (sCOIStructureUL == "YRT70")
                            {
                                nDuration = 70 - nIssueAge;
                            }
                            if (sCOIStructureUL == "YRT85" || sCOIStructureUL == "YRT100")
                            {
                                nDuration = 85 - nIssueAge;
                            }
                            List<double?> lnTargetCommRateArray = new List<double?>();
                            List<double?> lnIndexTargetCommRateArray = new List<double?>();
                            // SLF_SULP_BASE and SLF_SULP_BASE_YRT fetch a whole rate array from
                            // SLF_SULP_TP_COMM keyed by gender, tobacco, band, lives type,
                            // structure and issue age text; the zero-filled list is replaced by
                            // what GetRateArray returns, so its length is the one the rate cache
                            // gives.
                            if (sProdCodePrefixUL == "SLF_SULP_BASE_YRT" || sProdCodePrefixUL == "SLF_SULP_BASE")
                            {
                                sCommRatesArray = Convert.ToString("SLF_SULP_TP_COMM_YRT");
                                nLengthOfAge = AsHelper.ToInt(100);
                                lnTargetCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                                lnTargetCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                                // A new RateRequest is built for each lookup and disposed by the
                                // using block once the result is read.
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Gender", sGender);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Tobacco", sTobaccoPremiumBasis);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Band", sBandCode);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("LivesType", sLivesType);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("COIStructure", sCOIStructureCommRates);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("IssueAge", sAttainedAge);
                                    // Every GetRateArray call in Execute passes nDECIMALS0 (1) and
                                    // a length of 100.
                                    lnTargetCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                                }
                            }
                            // All other prefixes, SLF_SULP_BASE_LVL included, read one rate for
                            // the issue age and spread it over the first years; here the structure
                            // criterion is named COIType instead of COIStructure, and IssueAge is
                            // sent as a number rather than text.
                            if (sProdCodePrefixUL != "SLF_SULP_BASE_YRT" && sProdCodePrefixUL != "SLF_SULP_BASE")
                            {
                                sCommRatesArray = Convert.ToString("SLF_SUL_TP_COMM");
                                if (sProdCodePrefixUL == "SLF_SULP_BASE_LVL")
                                {
                                    sCommRatesArray = Convert.ToString("SLF_SULP_TP_COMM_LVL");
                                }
                                double nCOIAdjFactor;
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("IssueAge", nIssueAge);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Gender", sGender);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Tobacco", sTobaccoPremiumBasis);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Band", sBandCode);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("LivesType", sLivesType);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("COIType", sCOIStructureCommRates);
                                    // nCOIAdjFactor here holds the segment's single flat target
                                    // commission rate.
                                    nCOIAdjFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequestObject);
                                }
                                // Rebuilt as arrayCount zeros, so years past the duration keep a
                                // rate of 0.
                                lnTargetCommRateArray = new List<double?>(AsHelper.ToInt(arrayCount));
                                lnTargetCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                                // The flat rate fills indexes 0 to min(arrayCount, nDuration) - 1.
                                // Example: arrayCount 60 and duration 40 set years 0 to 39 and
                                // leave years 40 to 59 at 0.
                                int kk_LastInforceRateIndex = AsHelper.MinOf(arrayCount, nDuration);
                                for (int jjIndex = nSTARTINGARRAYINDEX; jjIndex <= kk_LastInforceRateIndex - 1; jjIndex++)
                                {
                                    int kkIndex = jjIndex;
                                    lnTargetCommRateArray[kkIndex] = nCOIAdjFactor;
                                }
                            }
                            // Juvenile target rate: when a juvenile basis was found, the segment's
                            // tobacco switches to it here without the attained-age test, and one
                            // rate is fetched from the table in sCommRatesArray, which is
                            // SLF_SULP_TP_COMM, SLF_SUL_TP_COMM or SLF_SULP_TP_COMM_LVL depending
                            // on the branch just taken.
                            if (nIssueAge < nJuvenileIssueAgeLimit && sCommissionTobaccoPremiumBasis != sNA)
                            {
                                sTobaccoPremiumBasis = sCommissionTobaccoPremiumBasis;
                                double nJuvenileCOIAdjFactor;
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("IssueAge", nIssueAge);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Gender", sGender);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Tobacco", sTobaccoPremiumBasis);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Band", sBandCode);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("LivesType", sLivesType);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("COIType", sCOIStructureCommRates);
                                    nJuvenileCOIAdjFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequestObject);
                                }
                                // The juvenile rate covers the years before the age limit, capped
                                // by arrayCount and nDuration. Example: limit 18 and issue age 10
                                // give 18 - 10 - 1 = 7, so years 0 to 6 take the juvenile rate and
                                // later years keep the rate set above.
                                int kk_LastJuvenileRateIndex = nCommissionTobaccoPremiumBasisJuvenileLimit - nIssueAge - 1;
                                kk_LastJuvenileRateIndex = AsHelper.MinOf(kk_LastJuvenileRateIndex, arrayCount);
                                kk_LastJuvenileRateIndex = AsHelper.MinOf(kk_LastJuvenileRateIndex, nDuration);
                                for (int jjIndex = nSTARTINGARRAYINDEX; jjIndex <= kk_LastJuvenileRateIndex - 1; jjIndex++)
                                {
                                    int kkIndex = jjIndex;
                                    lnTargetCommRateArray[kkIndex] = nJuvenileCOIAdjFactor;
                                }
                            }
                            // The SULP family also needs an index target rate array from
                            // SLF_SULP_TP_COMM_INDEX, keyed only by gender, tobacco, lives type
                            // and issue age text; for other prefixes lnIndexTargetCommRateArray
                            // stays an empty list and is not read.
                            if (sProdCodePrefixUL == "SLF_SULP_BASE_YRT" || sProdCodePrefixUL == "SLF_SULP_BASE" || sProdCodePrefixUL == "SLF_SULP_BASE_LVL")
                            {
                                sCommRatesArray = Convert.ToString("SLF_SULP_TP_COMM_INDEX");
                                nLengthOfAge = AsHelper.ToInt(100);
                                lnIndexTargetCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                                lnIndexTargetCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Gender", sGender);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("Tobacco", sTobaccoPremiumBasis);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("LivesType", sLivesType);
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("IssueAge", sAttainedAge);
                                    lnIndexTargetCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                                }
                            }
                            // Shifts the indexed face one year later: a 0 goes in at the front,
                            // the entry at position arrayCount is removed, and zeros are appended
                            // up to arrayCount. Example with arrayCount 3 and stored [100, 200,
                            // 300]: [0, 100, 200, 300], then [0, 100, 200]. Year k so uses year k
                            // - 1's indexed face. The work is done on DeepClone results, not on
                            // the list read from the output collection.
                            lnSegmentYearlyIndexedFaceAmountArray = AsHelper.DeepClone(lnSegmentYearlyIndexedFaceAmountArray);
                            AsHelper.InsertItemAt(lnSegmentYearlyIndexedFaceAmountArray, nSTARTINGARRAYINDEX, nDECIMALS6);
                            lnSegmentYearlyIndexedFaceAmountArray = AsHelper.DeepClone(lnSegmentYearlyIndexedFaceAmountArray);
                            AsHelper.RemoveItems<double?>(lnSegmentYearlyIndexedFaceAmountArray, new List<int> {arrayCount} );
                            int nIndexedFaceCount = lnSegmentYearlyIndexedFaceAmountArray.Count;
                            // Padding runs only when the array is shorter than arrayCount; a
                            // longer one stays longer, and GetMinLength below trims the sum to the
                            // shortest operand.
                            if (nIndexedFaceCount < arrayCount)
                            {
                                for (int kkIndex = nSTARTINGARRAYINDEX; kkIndex <= arrayCount - nIndexedFaceCount - 1; kkIndex++)
                                {
                                    lnSegmentYearlyIndexedFaceAmountArray.Add(nDECIMALS6);
                                }
                            }
                            // Adds this base segment's target COI to the running policy total:
                            // (issue face + indexed face) times the flat rate times
                            // nAdditionalCOI, per thousand. Example: face 250,000, indexed face 0,
                            // rate 8.5 and nAdditionalCOI 1 add 2,125 for that year.
                            if (sProdCodePrefixUL != "SLF_SULP_BASE_YRT" && sProdCodePrefixUL != "SLF_SULP_BASE" && sProdCodePrefixUL != "SLF_SULP_BASE_LVL")
                            {
                                // The running total is cut to the shortest of its operands, and
                                // the cut length stays for every later segment and total.
                                AsHelper.Resize<double?>(ref lnPolicyCOIArray, AsHelper.GetMinLength(lnPolicyCOIArray, lnSegmentYearlyIssueFaceAmountArray, lnSegmentYearlyIndexedFaceAmountArray, lnTargetCommRateArray));
                                for (var ZZ = 0; ZZ < lnPolicyCOIArray.Count; ZZ++)
                                {
                                    lnPolicyCOIArray[ZZ] = lnPolicyCOIArray[ZZ] + (lnSegmentYearlyIssueFaceAmountArray[ZZ] + lnSegmentYearlyIndexedFaceAmountArray[ZZ]) * lnTargetCommRateArray[ZZ] * nAdditionalCOI / 1000.0;
                                }
                                // After the first base segment the running total is copied to the
                                // primary share; after the second, the secondary share is the
                                // total minus that primary copy, which is the second segment's own
                                // contribution. A third base segment raises the total but changes
                                // neither share.
                                if (nNumberOfLives == 1)
                                {
                                    AsHelper.Resize<double?>(ref lnPrimaryBaseCOIArray, AsHelper.GetMinLength(lnPolicyCOIArray));
                                    for (var ZZ = 0; ZZ < lnPrimaryBaseCOIArray.Count; ZZ++)
                                    {
                                        lnPrimaryBaseCOIArray[ZZ] = lnPolicyCOIArray[ZZ];
                                    }
                                }
                                if (nNumberOfLives == 2)
                                {
                                    AsHelper.Resize<double?>(ref lnSecondaryBaseCOIArray, AsHelper.GetMinLength(lnPolicyCOIArray, lnPrimaryBaseCOIArray));
                                    for (var ZZ = 0; ZZ < lnSecondaryBaseCOIArray.Count; ZZ++)
                                    {
                                        lnSecondaryBaseCOIArray[ZZ] = lnPolicyCOIArray[ZZ] - lnPrimaryBaseCOIArray[ZZ];
                                    }
                                }
                            }
                            // SULP family: issue face uses the base rate array and indexed face
                            // the index rate array, each per thousand and scaled by
                            // nAdditionalCOI. Example: issue face 200,000 at 6.0 and indexed face
                            // 10,000 at 4.0 give (1,200,000 + 40,000) / 1000 = 1,240.
                            if (sProdCodePrefixUL == "SLF_SULP_BASE_YRT" || sProdCodePrefixUL == "SLF_SULP_BASE" || sProdCodePrefixUL == "SLF_SULP_BASE_LVL")
                            {
                                // Five operands set the length here, so a 100-entry rate array
                                // longer than arrayCount does not lengthen the total, while any
                                // shorter operand shortens it.
                                AsHelper.Resize<double?>(ref lnPolicyCOIArray, AsHelper.GetMinLength(lnPolicyCOIArray, lnSegmentYearlyIssueFaceAmountArray, lnTargetCommRateArray, lnSegmentYearlyIndexedFaceAmountArray, lnIndexTargetCommRateArray));
                                for (var ZZ = 0; ZZ < lnPolicyCOIArray.Count; ZZ++)
                                {
                                    lnPolicyCOIArray[ZZ] = lnPolicyCOIArray[ZZ] + (lnSegmentYearlyIssueFaceAmountArray[ZZ] * lnTargetCommRateArray[ZZ] + lnSegmentYearlyIndexedFaceAmountArray[ZZ] * lnIndexTargetCommRateArray[ZZ]) * nAdditionalCOI / 1000.0;
                                }
                                // Same primary and secondary split as for the other prefixes.
                                if (nNumberOfLives == 1)
                                {
                                    AsHelper.Resize<double?>(ref lnPrimaryBaseCOIArray, AsHelper.GetMinLength(lnPolicyCOIArray));
                                    for (var ZZ = 0; ZZ < lnPrimaryBaseCOIArray.Count; ZZ++)
                                    {
                                        lnPrimaryBaseCOIArray[ZZ] = lnPolicyCOIArray[ZZ];
                                    }
                                }
                                if (nNumberOfLives == 2)
                                {
                                    AsHelper.Resize<double?>(ref lnSecondaryBaseCOIArray, AsHelper.GetMinLength(lnPolicyCOIArray, lnPrimaryBaseCOIArray));
                                    for (var ZZ = 0; ZZ < lnSecondaryBaseCOIArray.Count; ZZ++)
                                    {
                                        lnSecondaryBaseCOIArray[ZZ] = lnPolicyCOIArray[ZZ] - lnPrimaryBaseCOIArray[ZZ];
                                    }
                                }
                            }
                        }
                        // Rider handling for every other product code on the policy: the segment's
                        // first owner decides the life. Codes 75, 78 and 77 are handled below
                        // without an owner check, and code 04 was handled above.
                        if (sProductCode != sCESSATIONOFPREMIUMS && sProductCode != sPOWEROFATTORNEY && sProductCode != sBENEFITVALUEPROTECTION && sProductCode != sACCELERATIONANDFACEAMOUNTTERMCONVERSION)
                        {
                            string sSegmentOwnersGUIDArray = "SegmentOwnersGUIDArray_" + sSegmentGUID;
                            List<string> lsSegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
                            lsSegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                            lsSegmentOwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(segmentsDataCol, sSegmentOwnersGUIDArray);
                            // Only the first owner GUID is looked up; its position in
                            // lsClientsGUIDArray alone picks the primary (0) or secondary (1)
                            // arrays.
                            string sSegmentOwnersGUID = Convert.ToString(AsHelper.ItemAtIndex(lsSegmentOwnersGUIDArray, nSTARTINGARRAYINDEX));
                            int nBaseClientIndex = AsHelper.ToInt(AsHelper.IndexOf(lsClientsGUIDArray, sSegmentOwnersGUID));
                            // Within one life, a matching segment replaces its component array
                            // rather than adding to it, so if two segments of the same code belong
                            // to one life, the later one in segment order wins.
                            if (nBaseClientIndex == 0)
                            {
                                if (sProductCode == sCHILDCOVERAGE)
                                {
                                    // Term COI for commissions excludes the flat extra, so the
                                    // flat-extra array is subtracted year by year from a copy.
                                    lnTotalPrimaryTermRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryTermCOIArrayKey");
                                    lnTotalPrimaryTermRate = AsHelper.DeepClone(lnTotalPrimaryTermRate);
                                    lnPrimaryTermFlatExtraArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "PrimaryTermFlatExtraArrayKey");
                                    AsHelper.Resize<double?>(ref lnTotalPrimaryTermRate, AsHelper.GetMinLength(lnTotalPrimaryTermRate, lnPrimaryTermFlatExtraArray));
                                    for (var ZZ = 0; ZZ < lnTotalPrimaryTermRate.Count; ZZ++)
                                    {
                                        lnTotalPrimaryTermRate[ZZ] = lnTotalPrimaryTermRate[ZZ] - lnPrimaryTermFlatExtraArray[ZZ];
                                    }
                                }
                                // Additional-term COI net of its own flat-extra array, trimmed to
                                // the shorter of the two.
                                if (sProductCode == sLINEARRETURN)
                                {
                                    lnTotalPrimaryAdditionalTermRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryAdditionalTermCOIArrayKey");
                                    lnAdditionalPrimaryTermFlatExtraArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "PrimaryAdditionalTermFlatExtraArrayKey");
                                    AsHelper.Resize<double?>(ref lnTotalPrimaryAdditionalTermRate, AsHelper.GetMinLength(lnTotalPrimaryAdditionalTermRate, lnAdditionalPrimaryTermFlatExtraArray));
                                    for (var ZZ = 0; ZZ < lnTotalPrimaryAdditionalTermRate.Count; ZZ++)
                                    {
                                        lnTotalPrimaryAdditionalTermRate[ZZ] = lnTotalPrimaryAdditionalTermRate[ZZ] - lnAdditionalPrimaryTermFlatExtraArray[ZZ];
                                    }
                                }
                                // ADB and CTB COI arrays are taken as stored, with no flat-extra
                                // deduction.
                                if (sProductCode == sDOWABASE)
                                {
                                    lnTotalPrimaryADBRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryADBCOIArrayKey");
                                }
                                if (sProductCode == sCALIFORNIANOTLC11273CARVAL)
                                {
                                    lnTotalPrimaryCTBRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryCTBCOIArrayKey");
                                }
                                // The table rating becomes the primary mortality multiple, and the
                                // segment's COI rates are copied year by year into
                                // lnPrimaryCOIRateArray for indexes 0 to arrayCount - 1; both feed
                                // the primary table-rating COI after the pass.
                                if (sProductCode == sQUALIFYINGEXCESSINTEREST)
                                {
                                    nMortalityMultiple = nPermTableRating;
                                    string sCOIRateArray = "COIRateArray_" + sSegmentGUID;
                                    lnCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(segmentsDataCol, sCOIRateArray);
                                    for (int jjIndex = nSTARTINGARRAYINDEX; jjIndex <= arrayCount - 1; jjIndex++)
                                    {
                                        int lnRateArrayIndex = jjIndex;
                                        double nCOIRateWV208 = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnCOIRateArray, lnRateArrayIndex));
                                        lnPrimaryCOIRateArray[lnRateArrayIndex] = nCOIRateWV208;
                                    }
                                }
                            }
                            // The secondary life mirrors the primary branch, filling the Secondary
                            // arrays and multiple from the Secondary keys.
                            if (nBaseClientIndex == 1)
                            {
                                if (sProductCode == sCHILDCOVERAGE)
                                {
                                    lnTotalSecondaryTermRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryTermCOIArrayKey");
                                    lnSecondaryTermFlatExtraArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SecondaryTermFlatExtraArrayKey");
                                    AsHelper.Resize<double?>(ref lnTotalSecondaryTermRate, AsHelper.GetMinLength(lnTotalSecondaryTermRate, lnSecondaryTermFlatExtraArray));
                                    for (var ZZ = 0; ZZ < lnTotalSecondaryTermRate.Count; ZZ++)
                                    {
                                        lnTotalSecondaryTermRate[ZZ] = lnTotalSecondaryTermRate[ZZ] - lnSecondaryTermFlatExtraArray[ZZ];
                                    }
                                }
                                if (sProductCode == sLINEARRETURN)
                                {
                                    lnTotalSecondaryAdditionalTermRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryAdditionalTermCOIArrayKey");
                                    lnAdditionalSecondaryTermFlatExtraArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SecondaryAdditionalTermFlatExtraArrayKey");
                                    AsHelper.Resize<double?>(ref lnTotalSecondaryAdditionalTermRate, AsHelper.GetMinLength(lnTotalSecondaryAdditionalTermRate, lnAdditionalSecondaryTermFlatExtraArray));
                                    for (var ZZ = 0; ZZ < lnTotalSecondaryAdditionalTermRate.Count; ZZ++)
                                    {
                                        lnTotalSecondaryAdditionalTermRate[ZZ] = lnTotalSecondaryAdditionalTermRate[ZZ] - lnAdditionalSecondaryTermFlatExtraArray[ZZ];
                                    }
                                }
                                if (sProductCode == sDOWABASE)
                                {
                                    lnTotalSecondaryADBRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryADBCOIArrayKey");
                                }
                                if (sProductCode == sCALIFORNIANOTLC11273CARVAL)
                                {
                                    lnTotalSecondaryCTBRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryCTBCOIArrayKey");
                                }
                                if (sProductCode == sQUALIFYINGEXCESSINTEREST)
                                {
                                    nSecondaryMortalityMultiple = nPermTableRating;
                                    string sCOIRateArray = "COIRateArray_" + sSegmentGUID;
                                    lnSecondaryCOIRateSourceArray = (List<double?>)AsHelper.ItemAtIndex(segmentsDataCol, sCOIRateArray);
                                    // The secondary COI rate array is rebuilt as arrayCount zeros
                                    // before the year-by-year copy.
                                    lnSecondaryCOIRateArray = new List<double?>(AsHelper.ToInt(arrayCount));
                                    lnSecondaryCOIRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount)));
                                    for (int jjIndex = nSTARTINGARRAYINDEX; jjIndex <= arrayCount - 1; jjIndex++)
                                    {
                                        int lnRateArrayIndex = jjIndex;
                                        double nCOIRateWV208 = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnSecondaryCOIRateSourceArray, lnRateArrayIndex));
                                        lnSecondaryCOIRateArray[lnRateArrayIndex] = nCOIRateWV208;
                                    }
                                }
                            }
                        }
                        // GIB and BVPB COI arrays are taken for the whole policy without an owner
                        // check and count only toward the primary rider total.
                        if (sProductCode == sCESSATIONOFPREMIUMS)
                        {
                            lnTotalGIBRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalGIBCOIArrayKey");
                        }
                        if (sProductCode == sPOWEROFATTORNEY)
                        {
                            lnTotalBVPBRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalBVPBCOIArrayKey");
                        }
                        // COI adjustment factors: the segment's COI rate array is copied year by
                        // year, and when its rule map names a secondary subtype other than "NA",
                        // the secondary rate array is added element by element. Example: 4.0 and
                        // 1.5 give a factor of 5.5 for that year.
                        if (sProductCode == sBENEFITVALUEPROTECTION)
                        {
                            string sCOIRateArray = "COIRateArray_" + sSegmentGUID;
                            lnCOIAdjFactorArray = (List<double?>)AsHelper.ItemAtIndex(segmentsDataCol, sCOIRateArray);
                            for (int jjIndex = nSTARTINGARRAYINDEX; jjIndex <= arrayCount - 1; jjIndex++)
                            {
                                int lnRateArrayIndex = jjIndex;
                                double nRateCOIAdjFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnCOIAdjFactorArray, lnRateArrayIndex));
                                // With no "77" segment lnCOIAdjFactorRates keeps arrayCount zeros,
                                // and the COI adjustment below is 0.
                                lnCOIAdjFactorRates[lnRateArrayIndex] = nRateCOIAdjFactor;
                            }
                            string sSegmentSubType = Convert.ToString(AsHelper.ItemAtIndex(ulSegmentRulesMap, "SecondarySegmentSubTypeFromMap"));
                            if (sSegmentSubType != sNA)
                            {
                                string sSecondaryCOIRateArray = "SecondaryCOIRateArray_" + sSegmentGUID;
                                lnSecondaryCOIAdjFactorArray = (List<double?>)AsHelper.ItemAtIndex(segmentsDataCol, sSecondaryCOIRateArray);
                                for (int jjIndex = nSTARTINGARRAYINDEX; jjIndex <= arrayCount - 1; jjIndex++)
                                {
                                    int lnRateArrayIndex = jjIndex;
                                    double nRateCOIAdjFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnSecondaryCOIAdjFactorArray, lnRateArrayIndex));
                                    lnSecondaryCOIAdjFactorRates[lnRateArrayIndex] = nRateCOIAdjFactor;
                                }
                                // Adding the secondary factors trims the factor array to the
                                // shorter of the two lists.
                                AsHelper.Resize<double?>(ref lnCOIAdjFactorRates, AsHelper.GetMinLength(lnCOIAdjFactorRates, lnSecondaryCOIAdjFactorRates));
                                for (var ZZ = 0; ZZ < lnCOIAdjFactorRates.Count; ZZ++)
                                {
                                    lnCOIAdjFactorRates[ZZ] = lnCOIAdjFactorRates[ZZ] + lnSecondaryCOIAdjFactorRates[ZZ];
                                }
                            }
                        }
                    }
                }
                // From here the pass results are combined year by year; each element-wise step
                // sizes its result with GetMinLength of its operands, so the shortest input sets
                // the length of each derived array.
                List<double?> lnTotalBaseCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnTotalBaseCOIArray, AsHelper.GetMinLength(lnPolicyCOIArray));
                for (var ZZ = 0; ZZ < lnTotalBaseCOIArray.Count; ZZ++)
                {
                    lnTotalBaseCOIArray[ZZ] = lnPolicyCOIArray[ZZ];
                }
                // Term COI per life is term plus additional term, and lnTotalTermCOIArray adds
                // both lives.
                List<double?> lnTotalPrimaryTermCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnTotalPrimaryTermCOIArray, AsHelper.GetMinLength(lnTotalPrimaryTermRate, lnTotalPrimaryAdditionalTermRate));
                for (var ZZ = 0; ZZ < lnTotalPrimaryTermCOIArray.Count; ZZ++)
                {
                    lnTotalPrimaryTermCOIArray[ZZ] = lnTotalPrimaryTermRate[ZZ] + lnTotalPrimaryAdditionalTermRate[ZZ];
                }
                List<double?> lnTotalSecondaryTermCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnTotalSecondaryTermCOIArray, AsHelper.GetMinLength(lnTotalSecondaryTermRate, lnTotalSecondaryAdditionalTermRate));
                for (var ZZ = 0; ZZ < lnTotalSecondaryTermCOIArray.Count; ZZ++)
                {
                    lnTotalSecondaryTermCOIArray[ZZ] = lnTotalSecondaryTermRate[ZZ] + lnTotalSecondaryAdditionalTermRate[ZZ];
                }
                List<double?> lnTotalTermCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnTotalTermCOIArray, AsHelper.GetMinLength(lnTotalPrimaryTermCOIArray, lnTotalSecondaryTermCOIArray));
                for (var ZZ = 0; ZZ < lnTotalTermCOIArray.Count; ZZ++)
                {
                    lnTotalTermCOIArray[ZZ] = lnTotalPrimaryTermCOIArray[ZZ] + lnTotalSecondaryTermCOIArray[ZZ];
                }
                // Primary riders add ADB, CTB, GIB and BVPB; secondary riders add only ADB and
                // CTB.
                List<double?> lnPrimaryRiderCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnPrimaryRiderCOIArray, AsHelper.GetMinLength(lnTotalPrimaryADBRate, lnTotalPrimaryCTBRate, lnTotalGIBRate, lnTotalBVPBRate));
                for (var ZZ = 0; ZZ < lnPrimaryRiderCOIArray.Count; ZZ++)
                {
                    lnPrimaryRiderCOIArray[ZZ] = lnTotalPrimaryADBRate[ZZ] + lnTotalPrimaryCTBRate[ZZ] + lnTotalGIBRate[ZZ] + lnTotalBVPBRate[ZZ];
                }
                List<double?> lnSecondaryRiderCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnSecondaryRiderCOIArray, AsHelper.GetMinLength(lnTotalSecondaryADBRate, lnTotalSecondaryCTBRate));
                for (var ZZ = 0; ZZ < lnSecondaryRiderCOIArray.Count; ZZ++)
                {
                    lnSecondaryRiderCOIArray[ZZ] = lnTotalSecondaryADBRate[ZZ] + lnTotalSecondaryCTBRate[ZZ];
                }
                // Table-rating COI in two steps: the COI rate times the multiple read as a
                // percent, rounded to 6 places, then times base + rider + term COI for that life,
                // rounded to 2 places. Example: rate 0.5 and multiple 50 give 0.25; with base
                // 1,000, riders 100 and term 200 the extra is 0.25 × 1,300 = 325.00. Both lives
                // use the whole lnTotalBaseCOIArray as base.
                List<double?> lnPrimaryTableRatingCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnPrimaryTableRatingCOIArray, AsHelper.GetMinLength(lnPrimaryCOIRateArray));
                for (var ZZ = 0; ZZ < lnPrimaryTableRatingCOIArray.Count; ZZ++)
                {
                    lnPrimaryTableRatingCOIArray[ZZ] = AsHelper.Round(lnPrimaryCOIRateArray[ZZ].Value * nMortalityMultiple * 0.01, 6);
                }
                // The array's own Count is among the operands, so this Resize matches it to the
                // three COI arrays it is multiplied with.
                AsHelper.Resize<double?>(ref lnPrimaryTableRatingCOIArray, AsHelper.GetMinLength(lnPrimaryTableRatingCOIArray, lnTotalBaseCOIArray, lnPrimaryRiderCOIArray, lnTotalPrimaryTermCOIArray));
                for (var ZZ = 0; ZZ < lnPrimaryTableRatingCOIArray.Count; ZZ++)
                {
                    lnPrimaryTableRatingCOIArray[ZZ] = AsHelper.Round(lnPrimaryTableRatingCOIArray[ZZ].Value * (lnTotalBaseCOIArray[ZZ].Value + lnPrimaryRiderCOIArray[ZZ].Value + lnTotalPrimaryTermCOIArray[ZZ].Value), 2);
                }
                // Same two-step rounding for the secondary life; its multiple is 0 when no
                // secondary "76" segment was found.
                List<double?> lnSecondaryTableRatingCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnSecondaryTableRatingCOIArray, AsHelper.GetMinLength(lnSecondaryCOIRateArray));
                for (var ZZ = 0; ZZ < lnSecondaryTableRatingCOIArray.Count; ZZ++)
                {
                    lnSecondaryTableRatingCOIArray[ZZ] = AsHelper.Round(lnSecondaryCOIRateArray[ZZ].Value * nSecondaryMortalityMultiple * 0.01, 6);
                }
                AsHelper.Resize<double?>(ref lnSecondaryTableRatingCOIArray, AsHelper.GetMinLength(lnSecondaryTableRatingCOIArray, lnTotalBaseCOIArray, lnSecondaryRiderCOIArray, lnTotalSecondaryTermCOIArray));
                for (var ZZ = 0; ZZ < lnSecondaryTableRatingCOIArray.Count; ZZ++)
                {
                    lnSecondaryTableRatingCOIArray[ZZ] = AsHelper.Round(lnSecondaryTableRatingCOIArray[ZZ].Value * (lnTotalBaseCOIArray[ZZ].Value + lnSecondaryRiderCOIArray[ZZ].Value + lnTotalSecondaryTermCOIArray[ZZ].Value), 2);
                }
                // Table-rating COI is folded into each life's rider total, so it counts as benefit
                // COI, not as base or term COI.
                AsHelper.Resize<double?>(ref lnPrimaryRiderCOIArray, AsHelper.GetMinLength(lnPrimaryRiderCOIArray, lnPrimaryTableRatingCOIArray));
                for (var ZZ = 0; ZZ < lnPrimaryRiderCOIArray.Count; ZZ++)
                {
                    lnPrimaryRiderCOIArray[ZZ] = lnPrimaryRiderCOIArray[ZZ] + lnPrimaryTableRatingCOIArray[ZZ];
                }
                AsHelper.Resize<double?>(ref lnSecondaryRiderCOIArray, AsHelper.GetMinLength(lnSecondaryRiderCOIArray, lnSecondaryTableRatingCOIArray));
                for (var ZZ = 0; ZZ < lnSecondaryRiderCOIArray.Count; ZZ++)
                {
                    lnSecondaryRiderCOIArray[ZZ] = lnSecondaryRiderCOIArray[ZZ] + lnSecondaryTableRatingCOIArray[ZZ];
                }
                // The summed adjustment factor is applied as a percent of all COI (base, both
                // rider totals including table rating, and total term), rounded to 2 places.
                // Example: factor 5.5 on 2,000 of COI gives 110.00.
                List<double?> lnCOIAdjustmentArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnCOIAdjustmentArray, AsHelper.GetMinLength(lnCOIAdjFactorRates, lnTotalBaseCOIArray, lnPrimaryRiderCOIArray, lnSecondaryRiderCOIArray, lnTotalTermCOIArray));
                for (var ZZ = 0; ZZ < lnCOIAdjustmentArray.Count; ZZ++)
                {
                    lnCOIAdjustmentArray[ZZ] = AsHelper.Round(lnCOIAdjFactorRates[ZZ].Value * ((lnTotalBaseCOIArray[ZZ].Value + lnPrimaryRiderCOIArray[ZZ].Value + lnSecondaryRiderCOIArray[ZZ].Value + lnTotalTermCOIArray[ZZ].Value) / 100.0), 2);
                }
                // Benefit COI is both rider totals plus the adjustment; it is the amount the
                // benefit commission rate is applied to.
                List<double?> lnTotalBenefitCOIArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnTotalBenefitCOIArray, AsHelper.GetMinLength(lnPrimaryRiderCOIArray, lnSecondaryRiderCOIArray, lnCOIAdjustmentArray));
                for (var ZZ = 0; ZZ < lnTotalBenefitCOIArray.Count; ZZ++)
                {
                    lnTotalBenefitCOIArray[ZZ] = lnPrimaryRiderCOIArray[ZZ] + lnSecondaryRiderCOIArray[ZZ] + lnCOIAdjustmentArray[ZZ];
                }
                // Target payment per year is base + term + benefit COI. In the yearly loop it
                // separates prorated commission from full commission plus excess, and it is also
                // published under TotalTargetPaymentArrayKey.
                List<double?> lnTargetPaymentsArray = new List<double?>();
                AsHelper.Resize<double?>(ref lnTargetPaymentsArray, AsHelper.GetMinLength(lnTotalBaseCOIArray, lnTotalTermCOIArray, lnTotalBenefitCOIArray));
                for (var ZZ = 0; ZZ < lnTargetPaymentsArray.Count; ZZ++)
                {
                    lnTargetPaymentsArray[ZZ] = lnTotalBaseCOIArray[ZZ] + lnTotalTermCOIArray[ZZ] + lnTotalBenefitCOIArray[ZZ];
                }
                // Fund value deposits plus suck-in give the year's actual payment; the length of
                // this sum, arrayCount43, bounds the yearly commission loop.
                List<double?> lnFundValueDepositsArray = new List<double?>(AsHelper.ToInt(0));
                lnFundValueDepositsArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(0)));
                lnFundValueDepositsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueDepositsArrayKey");
                List<double?> lnFundValueArray = new List<double?>(AsHelper.ToInt(0));
                lnFundValueArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(0)));
                // Year-end fund values feed the asset commission, which averages this year's and
                // last year's values.
                lnFundValueArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
                List<double?> lnSuckInArray = new List<double?>(AsHelper.ToInt(0));
                lnSuckInArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(0)));
                lnSuckInArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlySuckInArrayKey");
                List<double?> lnTotalPaymentsArray = new List<double?>(AsHelper.ToInt(0));
                lnTotalPaymentsArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(0)));
                AsHelper.Resize<double?>(ref lnTotalPaymentsArray, AsHelper.GetMinLength(lnFundValueDepositsArray, lnSuckInArray));
                for (var ZZ = 0; ZZ < lnTotalPaymentsArray.Count; ZZ++)
                {
                    lnTotalPaymentsArray[ZZ] = lnFundValueDepositsArray[ZZ] + lnSuckInArray[ZZ];
                }
                // Commission rate arrays default to 100 zeros, so a component with no matching
                // segment earns 0 commission; for base segments outside the SULP family
                // lnAssetCommRateArray keeps these zeros and gives no asset commission.
                int arrayMaximumLength = AsHelper.ToInt(100);
                List<double?> lnBaseCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnBaseCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                List<double?> lnSecondaryBaseCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnSecondaryBaseCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                List<double?> lnPrimaryTermCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnPrimaryTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                List<double?> lnPrimaryAdditionalTermCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnPrimaryAdditionalTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                List<double?> lnSecondaryTermCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnSecondaryTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                List<double?> lnSecondaryAdditionalTermCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnSecondaryAdditionalTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                List<double?> lnBenefitCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnBenefitCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                List<double?> lnAssetCommRateArray = new List<double?>(AsHelper.ToInt(arrayMaximumLength));
                lnAssetCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayMaximumLength)));
                // These two start empty and are filled only by base segments.
                List<double?> lnExcessPaymentsCommRateArray = new List<double?>();
                List<double?> lnCommRateMenuArray = new List<double?>();
                // Second pass over the same segments fetches commission rate arrays, repeating the
                // first pass's rule-map choice including the COITypeSwitch_ override.
                segmentsData = illusCtx.Policy.Segments;
                for (int c_Index = nSTARTINGARRAYINDEX; c_Index <= segmentsData.Count - 1; c_Index++)
                {
                    object segment = segmentsData[c_Index];
                    string sProductCode = Convert.ToString(AsHelper.GetProperty(segment, "ProductCode"));
                    string sPolicyGUIDSegment = Convert.ToString(AsHelper.GetProperty(segment, "PolicyGUID"));
                    string sSegmentGUID = Convert.ToString(AsHelper.GetProperty(segment, "SegmentGUID"));
                    string sULSegmentMapString = "ULSegmentCalculationRulesMap_" + sSegmentGUID;
                    string sCOITypeSwitch = "COITypeSwitch_" + sSegmentGUID;
                    string sCOITypeSwitchValue = Convert.ToString(AsHelper.ItemAtIndex(c_0_InputArraysCol, sCOITypeSwitch));
                    if (sCOITypeSwitchValue != sNA)
                    {
                        sULSegmentMapString = "OriginalULSegmentCalculationRulesMap_" + sSegmentGUID;
                    }
                    Dictionary<string, object> ulSegmentRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(segmentsDataCol, sULSegmentMapString);
                    string sCOIStructureUL = Convert.ToString(AsHelper.ItemAtIndex(ulSegmentRulesMap, "COIStructureFromMap"));
                    string sProdCodePrefixUL = Convert.ToString(AsHelper.ItemAtIndex(ulSegmentRulesMap, "RateDescriptionPrefixFromMap"));
                    // YRT100 is sent to the commission tables as YRT85; the change is local to
                    // this pass and applies to both the base and the term lookups below.
                    if (sCOIStructureUL == "YRT100")
                    {
                        sCOIStructureUL = Convert.ToString("YRT85");
                    }
                    // Base segments fetch a base rate array keyed by CommissionCriteria set to the
                    // COI structure, from SLF_SULP_COMM for the SULP family and SLF_SUL_COMM
                    // otherwise. The segment's position in lsBaseSegmentsGUIDArray sends it to the
                    // primary (0) or secondary (1) base rate array; any other position changes
                    // neither.
                    if (sProductCode == sACCELERATIONANDFACEAMOUNTTERMCONVERSION)
                    {
                        if (sProdCodePrefixUL == "SLF_SULP_BASE_YRT" || sProdCodePrefixUL == "SLF_SULP_BASE" || sProdCodePrefixUL == "SLF_SULP_BASE_LVL")
                        {
                            sCommRatesArray = Convert.ToString("SLF_SULP_COMM");
                            nLengthOfAge = AsHelper.ToInt(100);
                            lnCommRateMenuArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                            lnCommRateMenuArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                            using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                            {
                                rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCOIStructureUL);
                                lnCommRateMenuArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                            }
                            int iSegmentIndex = AsHelper.ToInt(AsHelper.IndexOf(lsBaseSegmentsGUIDArray, sSegmentGUID));
                            if (iSegmentIndex == 0)
                            {
                                // Copied element by element into the base rate array, whose length
                                // then follows the fetched array.
                                AsHelper.Resize<double?>(ref lnBaseCommRateArray, AsHelper.GetMinLength(lnCommRateMenuArray));
                                for (var ZZ = 0; ZZ < lnBaseCommRateArray.Count; ZZ++)
                                {
                                    lnBaseCommRateArray[ZZ] = lnCommRateMenuArray[ZZ];
                                }
                            }
                            if (iSegmentIndex == 1)
                            {
                                AsHelper.Resize<double?>(ref lnSecondaryBaseCommRateArray, AsHelper.GetMinLength(lnCommRateMenuArray));
                                for (var ZZ = 0; ZZ < lnSecondaryBaseCommRateArray.Count; ZZ++)
                                {
                                    lnSecondaryBaseCommRateArray[ZZ] = lnCommRateMenuArray[ZZ];
                                }
                            }
                        }
                        if (sProdCodePrefixUL != "SLF_SULP_BASE_YRT" && sProdCodePrefixUL != "SLF_SULP_BASE" && sProdCodePrefixUL != "SLF_SULP_BASE_LVL")
                        {
                            sCommRatesArray = Convert.ToString("SLF_SUL_COMM");
                            nLengthOfAge = AsHelper.ToInt(100);
                            lnCommRateMenuArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                            lnCommRateMenuArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                            using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                            {
                                rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCOIStructureUL);
                                lnCommRateMenuArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                            }
                            int iSegmentIndex = AsHelper.ToInt(AsHelper.IndexOf(lsBaseSegmentsGUIDArray, sSegmentGUID));
                            if (iSegmentIndex == 0)
                            {
                                AsHelper.Resize<double?>(ref lnBaseCommRateArray, AsHelper.GetMinLength(lnCommRateMenuArray));
                                for (var ZZ = 0; ZZ < lnBaseCommRateArray.Count; ZZ++)
                                {
                                    lnBaseCommRateArray[ZZ] = lnCommRateMenuArray[ZZ];
                                }
                            }
                            if (iSegmentIndex == 1)
                            {
                                AsHelper.Resize<double?>(ref lnSecondaryBaseCommRateArray, AsHelper.GetMinLength(lnCommRateMenuArray));
                                for (var ZZ = 0; ZZ < lnSecondaryBaseCommRateArray.Count; ZZ++)
                                {
                                    lnSecondaryBaseCommRateArray[ZZ] = lnCommRateMenuArray[ZZ];
                                }
                            }
                        }
                        // The SULP family also fetches asset rates (criteria "Asset") and excess
                        // payment rates (criteria "Excess_Payments") from SLF_SULP_COMM; other
                        // prefixes fetch only excess rates, from SLF_SUL_COMM. Each base segment
                        // overwrites these arrays, so with two base segments the later one's rates
                        // are used.
                        if (sProdCodePrefixUL == "SLF_SULP_BASE_YRT" || sProdCodePrefixUL == "SLF_SULP_BASE" || sProdCodePrefixUL == "SLF_SULP_BASE_LVL")
                        {
                            sCommRatesArray = Convert.ToString("SLF_SULP_COMM");
                            sCommScaleArray = Convert.ToString("Asset");
                            nLengthOfAge = AsHelper.ToInt(100);
                            lnAssetCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                            lnAssetCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                            using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                            {
                                rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCommScaleArray);
                                lnAssetCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                            }
                        }
                        if (sProdCodePrefixUL == "SLF_SULP_BASE_YRT" || sProdCodePrefixUL == "SLF_SULP_BASE" || sProdCodePrefixUL == "SLF_SULP_BASE_LVL")
                        {
                            sCommRatesArray = Convert.ToString("SLF_SULP_COMM");
                            sCommScaleArray = Convert.ToString("Excess_Payments");
                            nLengthOfAge = AsHelper.ToInt(100);
                            lnExcessPaymentsCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                            lnExcessPaymentsCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                            using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                            {
                                rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCommScaleArray);
                                lnExcessPaymentsCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                            }
                        }
                        if (sProdCodePrefixUL != "SLF_SULP_BASE_YRT" && sProdCodePrefixUL != "SLF_SULP_BASE" && sProdCodePrefixUL != "SLF_SULP_BASE_LVL")
                        {
                            sCommRatesArray = Convert.ToString("SLF_SUL_COMM");
                            sCommScaleArray = Convert.ToString("Excess_Payments");
                            nLengthOfAge = AsHelper.ToInt(100);
                            lnExcessPaymentsCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                            lnExcessPaymentsCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                            using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                            {
                                rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCommScaleArray);
                                lnExcessPaymentsCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                            }
                        }
                    }
                    // Term and additional-term commission rates, assigned per life by the same
                    // first-owner rule as in the first pass, all from SLF_SUL_COMM keyed by the
                    // segment's COI structure.
                    if (sProductCode == sCHILDCOVERAGE || sProductCode == sLINEARRETURN)
                    {
                        string sSegmentOwnersGUIDArray = "SegmentOwnersGUIDArray_" + sSegmentGUID;
                        List<string> lsSegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
                        lsSegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                        lsSegmentOwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(segmentsDataCol, sSegmentOwnersGUIDArray);
                        string sSegmentOwnersGUID = Convert.ToString(AsHelper.ItemAtIndex(lsSegmentOwnersGUIDArray, nSTARTINGARRAYINDEX));
                        int nBaseClientIndex = AsHelper.ToInt(AsHelper.IndexOf(lsClientsGUIDArray, sSegmentOwnersGUID));
                        if (nBaseClientIndex == 0)
                        {
                            if (sProductCode == sCHILDCOVERAGE)
                            {
                                sCommRatesArray = Convert.ToString("SLF_SUL_COMM");
                                nLengthOfAge = AsHelper.ToInt(100);
                                lnPrimaryTermCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                                lnPrimaryTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCOIStructureUL);
                                    lnPrimaryTermCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                                }
                            }
                            if (sProductCode == sLINEARRETURN)
                            {
                                sCommRatesArray = Convert.ToString("SLF_SUL_COMM");
                                nLengthOfAge = AsHelper.ToInt(100);
                                lnPrimaryAdditionalTermCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                                lnPrimaryAdditionalTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCOIStructureUL);
                                    lnPrimaryAdditionalTermCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                                }
                            }
                        }
                        if (nBaseClientIndex == 1)
                        {
                            if (sProductCode == sCHILDCOVERAGE)
                            {
                                sCommRatesArray = Convert.ToString("SLF_SUL_COMM");
                                nLengthOfAge = AsHelper.ToInt(100);
                                lnSecondaryTermCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                                lnSecondaryTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCOIStructureUL);
                                    lnSecondaryTermCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                                }
                            }
                            if (sProductCode == sLINEARRETURN)
                            {
                                sCommRatesArray = Convert.ToString("SLF_SUL_COMM");
                                nLengthOfAge = AsHelper.ToInt(100);
                                lnSecondaryAdditionalTermCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                                lnSecondaryAdditionalTermCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                                using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                                {
                                    rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCOIStructureUL);
                                    lnSecondaryAdditionalTermCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                                }
                            }
                        }
                    }
                }
                // Benefit commission rates are fetched once for the policy, and only when the
                // CovOptionsSegmentsGUIDArrayKey list has at least one entry; otherwise the rate
                // stays 0 and so does benefit commission.
                List<string> lsCovOptionsSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
                lsCovOptionsSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                lsCovOptionsSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(segmentsDataCol, "CovOptionsSegmentsGUIDArrayKey");
                int iPrimaryRiderLength = lsCovOptionsSegmentsGUIDArray.Count;
                if (iPrimaryRiderLength > nSTARTINGARRAYINDEX)
                {
                    sCommScaleArray = Convert.ToString("Benefits");
                    sCommRatesArray = Convert.ToString("SLF_SUL_COMM");
                    nLengthOfAge = AsHelper.ToInt(100);
                    lnBenefitCommRateArray = new List<double?>(AsHelper.ToInt(nLengthOfAge));
                    lnBenefitCommRateArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(nLengthOfAge)));
                    using (RateRequest rateRequestObject = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(sCommRatesArray, rdDateRates.Value, rdDateRates.Value))
                    {
                        rateRequestObject.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", sCommScaleArray);
                        lnBenefitCommRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequestObject, nDECIMALS0, nLengthOfAge);
                    }
                }
                // Result arrays are zero-filled to the length of the payments array, so every
                // index the loop writes is in range.
                int arrayCount43 = lnTotalPaymentsArray.Count;
                List<double?> lnBaseCommArray = new List<double?>(AsHelper.ToInt(arrayCount43));
                lnBaseCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount43)));
                List<double?> lnBenefitCommArray = new List<double?>(AsHelper.ToInt(arrayCount43));
                lnBenefitCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount43)));
                List<double?> lnTermCommArray = new List<double?>(AsHelper.ToInt(arrayCount43));
                lnTermCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount43)));
                List<double?> lnAssetCommArray = new List<double?>(AsHelper.ToInt(arrayCount43));
                lnAssetCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount43)));
                List<double?> lnTotalCommArray = new List<double?>(AsHelper.ToInt(arrayCount43));
                lnTotalCommArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount43)));
                List<double?> lnTotalPolicyCompArray = new List<double?>(AsHelper.ToInt(arrayCount43));
                lnTotalPolicyCompArray.AddRange(Enumerable.Repeat<double?>(nDECIMALS6, AsHelper.ToInt(arrayCount43)));
                // Running amounts declared outside the loop. Each year overwrites them; the three
                // commissionable amounts keep last year's value only in a year where no branch
                // below assigns them, such as a negative target with a payment at or below it.
                double tempBaseCommissionableAmount = nDECIMALS6;
                double tempBenefitCommissionableAmount = nDECIMALS6;
                double tempTermCommissionableAmount = nDECIMALS6;
                double tempCommissionRetentionAmt = nDECIMALS6;
                for (int iArrayIndex = nSTARTINGARRAYINDEX; iArrayIndex <= arrayCount43 - 1; iArrayIndex++)
                {
                    int kkIndex = iArrayIndex;
                    // Per-year inputs are read through ItemAtIndex from arrays whose lengths can
                    // differ from arrayCount43, such as the 100-entry rate arrays.
                    double currYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTotalPaymentsArray, kkIndex));
                    double baseTargetPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTargetPaymentsArray, kkIndex));
                    double nPrimaryBaseCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnPrimaryBaseCOIArray, kkIndex));
                    double nSecondaryBaseCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnSecondaryBaseCOIArray, kkIndex));
                    double nBaseCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnBaseCommRateArray, kkIndex));
                    double nSecondaryBaseCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnSecondaryBaseCommRateArray, kkIndex));
                    double nBenefitCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnBenefitCommRateArray, kkIndex));
                    double nTotalBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTotalBenefitCOIArray, kkIndex));
                    double nAssetCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnAssetCommRateArray, kkIndex));
                    double nPolicyAccountValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnFundValueArray, kkIndex));
                    double nPrimaryTermLife = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTotalPrimaryTermRate, kkIndex));
                    double nPrimaryAdditionalTermLife = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTotalPrimaryAdditionalTermRate, kkIndex));
                    double nSecondaryTermLife = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTotalSecondaryTermRate, kkIndex));
                    double nSecondaryAdditionalTermLife = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTotalSecondaryAdditionalTermRate, kkIndex));
                    double nPrimaryTermCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnPrimaryTermCommRateArray, kkIndex));
                    double nPrimaryAdditionalTermCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnPrimaryAdditionalTermCommRateArray, kkIndex));
                    double nSecondaryTermCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnSecondaryTermCommRateArray, kkIndex));
                    double nSecondaryAdditionalTermCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnSecondaryAdditionalTermCommRateArray, kkIndex));
                    double nExcessPaymentsCommRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnExcessPaymentsCommRateArray, kkIndex));
                    // A zero target clears the three amounts; if the year's payment is positive,
                    // the above-target branch still runs and sets them from full COI plus excess.
                    if (baseTargetPremium == nDECIMALS6)
                    {
                        tempBaseCommissionableAmount = nDECIMALS6;
                        tempBenefitCommissionableAmount = nDECIMALS6;
                        tempTermCommissionableAmount = nDECIMALS6;
                    }
                    // Payment at or below target: each COI component earns commission in
                    // proportion to how much of the target was paid. Example: primary base COI
                    // 1,200, target 2,000, payment 1,500 and rate 90 give 1,200 / 2,000 × 1,500 ×
                    // 0.90 = 810. The positive-target test also keeps the division defined.
                    if (currYear <= baseTargetPremium && baseTargetPremium > nDECIMALS6)
                    {
                        double tempWinBaseFaceAmount = nPrimaryBaseCOI / baseTargetPremium * currYear * nBaseCommRate / 100.0;
                        double tempWinIndexFaceAmount = nSecondaryBaseCOI / baseTargetPremium * currYear * nSecondaryBaseCommRate / 100.0;
                        tempBaseCommissionableAmount = tempWinBaseFaceAmount + tempWinIndexFaceAmount;
                        tempBenefitCommissionableAmount = nTotalBenefitCOI / baseTargetPremium * currYear * nBenefitCommRate / 100.0;
                        // Each term component uses its own life's term rate, and the four are
                        // summed into the term amount.
                        double nPrimaryTermLifeRate = nPrimaryTermLife / baseTargetPremium * currYear * nPrimaryTermCommRate / 100.0;
                        double nPrimaryAdditionalTermRate = nPrimaryAdditionalTermLife / baseTargetPremium * currYear * nPrimaryAdditionalTermCommRate / 100.0;
                        double nSecondaryTermLifeRate = nSecondaryTermLife / baseTargetPremium * currYear * nSecondaryTermCommRate / 100.0;
                        double nSecondaryAdditionalTermRate = nSecondaryAdditionalTermLife / baseTargetPremium * currYear * nSecondaryAdditionalTermCommRate / 100.0;
                        tempTermCommissionableAmount = nPrimaryTermLifeRate + nPrimaryAdditionalTermRate + nSecondaryTermLifeRate + nSecondaryAdditionalTermRate;
                    }
                    // Payment above target: full COI times each rate, plus the part over target at
                    // the excess rate. Example: payment 2,500, target 2,000, COI 1,200 at 90 and
                    // excess rate 3 give 1,080 + 500 × 0.03 = 1,095.
                    if (currYear > baseTargetPremium)
                    {
                        double tempWinBaseFaceAmount = nPrimaryBaseCOI * nBaseCommRate / 100.0;
                        double tempWinIndexFaceAmount = nSecondaryBaseCOI * nSecondaryBaseCommRate / 100.0;
                        tempBaseCommissionableAmount = tempWinBaseFaceAmount + tempWinIndexFaceAmount;
                        tempBenefitCommissionableAmount = nTotalBenefitCOI * nBenefitCommRate / 100.0;
                        double nPrimaryTermLifeRate = nPrimaryTermLife * nPrimaryTermCommRate / 100.0;
                        double nPrimaryAdditionalTermRate = nPrimaryAdditionalTermLife * nPrimaryAdditionalTermCommRate / 100.0;
                        double nSecondaryTermLifeRate = nSecondaryTermLife * nSecondaryTermCommRate / 100.0;
                        double nSecondaryAdditionalTermRate = nSecondaryAdditionalTermLife * nSecondaryAdditionalTermCommRate / 100.0;
                        tempTermCommissionableAmount = nPrimaryTermLifeRate + nPrimaryAdditionalTermRate + nSecondaryTermLifeRate + nSecondaryAdditionalTermRate;
                        tempBaseCommissionableAmount = tempBaseCommissionableAmount + (currYear - baseTargetPremium) * nExcessPaymentsCommRate / 100.0;
                    }
                    // Base commission is reduced by withdrawal impact, pre-test dump-out and the
                    // previous year's non-exempt amount at the excess rate; year 0 uses 0 for the
                    // previous amount. Example: 200 + 0 + 300 at excess rate 3 removes 15. The
                    // result may fall below 0.
                    double nWithdrawalImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnWithdrawalImpact, kkIndex));
                    double nPreTestDumpOut = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnPreTestDumpOut, kkIndex));
                    double nPreviousNonExemptAmount = nDECIMALS6;
                    if (kkIndex > nSTARTINGARRAYINDEX)
                    {
                        nPreviousNonExemptAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnNonExemptAmount, kkIndex - 1));
                    }
                    tempBaseCommissionableAmount = tempBaseCommissionableAmount - (nWithdrawalImpact + nPreTestDumpOut + nPreviousNonExemptAmount) * nExcessPaymentsCommRate / 100.0;
                    // Asset commission in year 0 takes half the year-end fund value at the asset
                    // rate, floored at 0.
                    if (kkIndex == nSTARTINGARRAYINDEX)
                    {
                        tempCommissionRetentionAmt = AsHelper.MaxOf(nDECIMALS6, nPolicyAccountValue / 2.0 * nAssetCommRate / 100.0);
                    }
                    // Later years average the year-end and prior year-end fund values, each
                    // floored at 0 first. Example: 10,000 and 8,000 at rate 0.25 give 18,000 / 2 ×
                    // 0.0025 = 22.5, which the truncation below turns into 22.
                    if (kkIndex > nSTARTINGARRAYINDEX)
                    {
                        double nBeginningPolicyValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnFundValueArray, kkIndex - 1));
                        tempCommissionRetentionAmt = AsHelper.MaxOf(nDECIMALS6, nPolicyAccountValue) + AsHelper.MaxOf(nDECIMALS6, nBeginningPolicyValue);
                        tempCommissionRetentionAmt = tempCommissionRetentionAmt / 2.0 * nAssetCommRate / 100.0;
                    }
                    // Whole-unit rounding: positive amounts drop their fraction, while a negative
                    // amount with a fraction has nDECIMALS2 (1) subtracted first, so -12.4 becomes
                    // -13 rather than -12; a whole negative such as -12 stays -12. The same rule
                    // is applied to the benefit, term and asset amounts below.
                    double nTruncatedAmount = AsHelper.TruncateNumber(tempBaseCommissionableAmount, 0);
                    if (tempBaseCommissionableAmount < nDECIMALS6 && nTruncatedAmount != tempBaseCommissionableAmount)
                    {
                        nTruncatedAmount = AsHelper.TruncateNumber(tempBaseCommissionableAmount - nDECIMALS2, 0);
                    }
                    tempBaseCommissionableAmount = nTruncatedAmount;
                    nTruncatedAmount = AsHelper.TruncateNumber(tempBenefitCommissionableAmount, 0);
                    if (tempBenefitCommissionableAmount < nDECIMALS6 && nTruncatedAmount != tempBenefitCommissionableAmount)
                    {
                        nTruncatedAmount = AsHelper.TruncateNumber(tempBenefitCommissionableAmount - nDECIMALS2, 0);
                    }
                    tempBenefitCommissionableAmount = nTruncatedAmount;
                    nTruncatedAmount = AsHelper.TruncateNumber(tempTermCommissionableAmount, 0);
                    if (tempTermCommissionableAmount < nDECIMALS6 && nTruncatedAmount != tempTermCommissionableAmount)
                    {
                        nTruncatedAmount = AsHelper.TruncateNumber(tempTermCommissionableAmount - nDECIMALS2, 0);
                    }
                    tempTermCommissionableAmount = nTruncatedAmount;
                    nTruncatedAmount = AsHelper.TruncateNumber(tempCommissionRetentionAmt, 0);
                    if (tempCommissionRetentionAmt < nDECIMALS6 && nTruncatedAmount != tempCommissionRetentionAmt)
                    {
                        nTruncatedAmount = AsHelper.TruncateNumber(tempCommissionRetentionAmt - nDECIMALS2, 0);
                    }
                    tempCommissionRetentionAmt = nTruncatedAmount;
                    // The truncated values are stored in the year's slot and also stay in the
                    // running variables.
                    lnBaseCommArray[kkIndex] = tempBaseCommissionableAmount;
                    lnBenefitCommArray[kkIndex] = tempBenefitCommissionableAmount;
                    lnTermCommArray[kkIndex] = tempTermCommissionableAmount;
                    lnAssetCommArray[kkIndex] = tempCommissionRetentionAmt;
                }
                // Total commission is the sum of the four parts per year, cut to the shortest of
                // them.
                AsHelper.Resize<double?>(ref lnTotalCommArray, AsHelper.GetMinLength(lnBaseCommArray, lnBenefitCommArray, lnTermCommArray, lnAssetCommArray));
                for (var ZZ = 0; ZZ < lnTotalCommArray.Count; ZZ++)
                {
                    lnTotalCommArray[ZZ] = lnBaseCommArray[ZZ] + lnBenefitCommArray[ZZ] + lnTermCommArray[ZZ] + lnAssetCommArray[ZZ];
                }
                // Policy compensation equals total commission except in year 0, which receives the
                // override below.
                lnTotalPolicyCompArray = AsHelper.DeepClone(lnTotalCommArray);
                // Override rate read from the input arrays collection and published unchanged
                // under the same key in the output.
                double nOverrideCommissionAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(c_0_InputArraysCol, "CommissionOverrideRateKey"));
                int arrayCount50 = lnTotalCommArray.Count;
                double nFirstYearTotalComm = nDECIMALS6;
                // First-year compensation is first-year total commission scaled by 1 + override,
                // then truncated. Example: 1,234 with override 0.1 gives 1,357.4, stored as 1,357.
                // With an empty total array nothing is stored and the override affects no year.
                if (arrayCount50 > nSTARTINGARRAYINDEX)
                {
                    nFirstYearTotalComm = AsHelper.ToDouble(AsHelper.ItemAtIndex(lnTotalCommArray, nSTARTINGARRAYINDEX));
                }
                nFirstYearTotalComm = nFirstYearTotalComm * (1.0 + nOverrideCommissionAmt);
                nFirstYearTotalComm = AsHelper.TruncateNumber(nFirstYearTotalComm, 0);
                if (arrayCount50 > nSTARTINGARRAYINDEX)
                {
                    lnTotalPolicyCompArray[nSTARTINGARRAYINDEX] = nFirstYearTotalComm;
                }
                // Publishes under the same keys as the SLF_SSPUL branch; here
                // lnTargetPaymentsArray holds the computed target payments, not zeros.
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalTargetPaymentArrayKey", lnTargetPaymentsArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BaseCommissionArrayKey", lnBaseCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BenefitCommissionArrayKey", lnBenefitCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TermCommissionArrayKey", lnTermCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "AssetCommissionArrayKey", lnAssetCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalCommissionArrayKey", lnTotalCommArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "CommissionOverrideRateKey", nOverrideCommissionAmt);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalPolicyCompensationArrayKey", lnTotalPolicyCompArray);
            }
            // Returns the dictionary that was passed in, with any updates made above.
            return OutputArraysCollection;
        }
    }
}
