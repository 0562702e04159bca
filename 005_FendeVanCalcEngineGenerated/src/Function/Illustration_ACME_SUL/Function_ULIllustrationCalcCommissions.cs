/*
 * Computes yearly commission and compensation figures for a universal life illustration and writes
 * them back into the output-arrays dictionary it is given. Execute picks a branch from the product
 * short name key in the input data: one key gets zero-filled arrays sized to the last illustrated
 * year, another runs the full calculation, and any other key leaves the dictionary unchanged. The
 * full calculation first walks the policy segments to build yearly target-payment parts from
 * earlier output arrays, segment data and rate-cache lookups. A second walk fetches commission
 * rate arrays, and a per-year loop then applies those rates to premiums and fund values. It reads
 * arrays that earlier illustration steps stored under fixed and segment-GUID-suffixed keys, so it
 * has to run after those steps.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Dcl;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Rate;
    using FendeVan.Engine.Library.Rate.Interface;
    using FendeVan.Engine.Library.Tools.Interface;
    
    /// <summary>
    /// Holds no state of its own apart from the helper field. All working data lives in locals of
    /// Execute, so separate calls share nothing except the dictionaries passed to them.
    /// </summary>
    public static class Function_ULIllustrationCalcCommissions
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute. The rate cache and the policy tool, by contrast, are fetched from the
        /// kernel again each time they are used.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    
        /// <summary>
        /// Reads the policy and its segments from illusCtx, input values from
        /// IllustrationInputDataCollection, and results of earlier steps from
        /// OutputArraysCollection. It writes its results into OutputArraysCollection and returns
        /// that same instance rather than a new dictionary. The explicit casts to Dictionary and
        /// List throw InvalidCastException if a stored object has a different type.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> OutputArraysCollection)
        {
            // The constants that steer the calculation below are these. The zero values serve as
            // defaults and as index 0. clcnNANACode marks an absent switch or code.
            // clcnMortalityRateTableID is the table id passed to every GetRateArray call.
            // clcnRateAdjustmentFactor is the step used to floor negative amounts. The
            // product-code strings are compared with each segment's ProductCode.
            double clcnRateMaxValue = AsHelper.ToDouble(999999999999L);
            int clcnMortalityRateTableID = AsHelper.ToInt(1);
            // The value 1 here is subtracted from a negative, non-whole amount before truncating.
            // Together with truncation toward zero this rounds such amounts down, so that -3.4
            // becomes -4.
            double clcnRateAdjustmentFactor = AsHelper.ToDouble(1);
            double clcnZeroDoubleValue = AsHelper.ToDouble(0);
            int clcnZeroIntegerValue = AsHelper.ToInt(0);
            int clcnMinusOneIntegerValue = AsHelper.ToInt(-1);
            double clcnMinusOneDoubleValue = AsHelper.ToDouble(-1);
            string clcnTobaccoValueChecked = Convert.ToString("CHECKED");
            string clcnTobaccoValueUnchecked = Convert.ToString("UNCHECKED");
            bool clcnTrueBooleanValue = AsHelper.ToBool(true);
            bool clcnFalseBooleanValue = AsHelper.ToBool(false);
            string clcnFemaleGenderCode = Convert.ToString("01");
            string clcnMaleGenderCode = Convert.ToString("00");
            int clcnIntegerOne = AsHelper.ToInt(1);
            int clcnIntegerZero = AsHelper.ToInt(0);
            // The string "NA" is the value that rule maps, switches and segment data use to say
            // that no code applies. The comparisons below treat any other string as a real code.
            string clcnNANACode = Convert.ToString("NA");
            double clcnRoundingOffsetValue = AsHelper.ToDouble(3.141592);
            int clcnIntegerTwo = AsHelper.ToInt(2);
            string clcnBasicSegmentCategoryCode = Convert.ToString("01");
            string clcnFundingSegmentCategoryCode = Convert.ToString("02");
            string clcnBasicSegmentUnderwritingClassCode = Convert.ToString("01");
            string clcnBasicColaSegmentUnderwritingClassCode = Convert.ToString("02");
            string clcnPlatformBasicUnderwritingClassCode = Convert.ToString("01");
            string clcnPlatformFundingUnderwritingClassCode = Convert.ToString("03");
            string clcnStandardSegmentUnderwritingClassCode = Convert.ToString("01");
            string clcnSpouseTermRiderRatingCode = Convert.ToString("12");
            string clcnIndividualTerm10RatingBandCode = Convert.ToString("T10");
            string clcnIndividualTerm10RPBRatingBandCode = Convert.ToString("T10RPB");
            string clcnIndividualTerm15RatingBandCode = Convert.ToString("T15");
            string clcnIndividualTerm20RatingBandCode = Convert.ToString("T20");
            string clcnIndividualTerm30RatingBandCode = Convert.ToString("T30");
            // Tobacco codes set here are not compared anywhere below. The tobacco criterion sent
            // to the rate cache comes from the segment data or the rules map as a string, and is
            // passed along unchanged.
            string clcnNoTobacco = Convert.ToString("01");
            string clcnSmoker = Convert.ToString("02");
            string clcnQuit = Convert.ToString("03");
            string clcnFemaliAssuredGenderCode = Convert.ToString("01");
            string clcnMaliAssuredGenderCode = Convert.ToString("03");
            string clcnPrimaryLifeSubtype = Convert.ToString("02");
            string clcnSpouseSubtype = Convert.ToString("04");
            string clcnTerminalIllness = Convert.ToString("37");
            string clcnBasicSegmentSubType = Convert.ToString("01");
            string clcnSecondaryGuaranteeSegment = Convert.ToString("35");
            string clcnSUPRefund = Convert.ToString("20");
            string clcnTerm750BasicRoster = Convert.ToString("07");
            string clcnTermLevelCOI = Convert.ToString("00");
            string clcnGIBAnnual = Convert.ToString("01");
            string clcnGIBVolatile = Convert.ToString("02");
            string clcnAnnual = Convert.ToString("01");
            string clcnVolatile = Convert.ToString("02");
            string clcnMonthlyMode = Convert.ToString("00");
            string clcnSUL65COIType = Convert.ToString("11");
            string clcnSUL65FFSCOIType = Convert.ToString("10");
            string clcnTerminalIllnessSegment = Convert.ToString("79");
            string clcnIndividualTerm10Classification = Convert.ToString("01");
            string clcnIndividualTerm20Classification = Convert.ToString("04");
            string clcnTerm750BasicRosterSegment = Convert.ToString("71");
            string clcnSUL65Segment = Convert.ToString("34");
            string clcnLevelBenefit1 = Convert.ToString("01");
            string clcnLevelBenefit2 = Convert.ToString("02");
            string clcnLevelBenefit3 = Convert.ToString("03");
            string clcnLevelBenefit4 = Convert.ToString("04");
            string clcnIncreasingBenefit1 = Convert.ToString("01");
            string clcnIncreasingBenefit2 = Convert.ToString("02");
            string clcnSegmentSubType = Convert.ToString("34");
            string clcnSUL65COIRateDataElementName = Convert.ToString("300");
            string clcnSUL65FFSCOIRateDataElementName = Convert.ToString("341");
            string clcnSULPCOIRateDataElementName = Convert.ToString("301");
            string clcnSULFFSCOIRateDataElementName = Convert.ToString("340");
            string clcnTerm750BasicRosterCOIRateDataElementName = Convert.ToString("701");
            string clcnTerm750ChildCOIRateDataElementName = Convert.ToString("700");
            string clcnLevelBenefit1COIRateDataElementName = Convert.ToString("3401");
            string clcnLevelBenefit2COIRateDataElementName = Convert.ToString("3402");
            string clcnLevelBenefit3COIRateDataElementName = Convert.ToString("3403");
            string clcnBasicWithoutCOLA = Convert.ToString("131");
            string clcnBasicWithCOLA = Convert.ToString("137");
            string clcnTerm20WithoutRider = Convert.ToString("520");
            string clcnTerm30WithoutRider = Convert.ToString("530");
            string clcnTerm750BasicRoster750K = Convert.ToString("700");
            string clcnTerm750BasicRoster1M = Convert.ToString("701");
            string clcnAppYearIssueAgeBased = Convert.ToString("01");
            string clcnAppYearAttainAgeBased = Convert.ToString("02");
            string clcnMethodA = Convert.ToString("01");
            string clcnMethodB = Convert.ToString("02");
            string clcnMethodC = Convert.ToString("03");
            string clcnOptionCode1 = Convert.ToString("01");
            string clcnOptionCode2 = Convert.ToString("02");
            string clcnMethod1 = Convert.ToString("01");
            string clcnMethod2 = Convert.ToString("02");
            string clcnMethod3 = Convert.ToString("03");
            string clcnMethod4 = Convert.ToString("04");
            string clcnMethod5 = Convert.ToString("05");
            string clcnMethodI = Convert.ToString("01");
            string clcnMethodII = Convert.ToString("02");
            string clcnMethodIII = Convert.ToString("03");
            string clcnMethodIV = Convert.ToString("04");
            string clcnACCELPREMEXTRACOIProductCode = Convert.ToString("22");
            string clcnSUL65SegmentSubType = Convert.ToString("34");
            string clcnRENEWTERM2YProductCode = Convert.ToString("75");
            string clcnRENEWTERM3YProductCode = Convert.ToString("76");
            string clcnRENEWTERM4YProductCode = Convert.ToString("77");
            string clcnRENEWTERM5YProductCode = Convert.ToString("78");
            string clcnACCELFLATEXTRACOIProductCode = Convert.ToString("08");
            string clcnSUL90SegmentSubType = Convert.ToString("80");
            string clcnPrimaryTermSecondaryCoverageType = Convert.ToString("01");
            string clcnAdditionalTermSecondaryCoverageType = Convert.ToString("02");
            // These owner indexes are not used in the calculation below. Owner position is found
            // by looking a GUID up in the customers array or in the base-segment GUID array, and
            // the position found is then compared with 0 and 1.
            int clcnIndexOfPrimaryOwner = AsHelper.ToInt(3);
            int clcnIndexOfJointOwner1 = AsHelper.ToInt(1);
            int clcnIndexOfJointOwner2 = AsHelper.ToInt(2);
            string clcnAnnualizedMode = Convert.ToString("01");
            string clcnLevelizedMode = Convert.ToString("02");
            clcnIncreasingBenefit1 = Convert.ToString("01");
            clcnIncreasingBenefit2 = Convert.ToString("02");
            string clcnUnleveled = Convert.ToString("01");
            string clcnLeveled = Convert.ToString("02");
            // The product short name chooses the branch. The two if-blocks test different keys, so
            // at most one of them runs. When neither matches, the output dictionary is returned
            // exactly as it came in.
            string clcnProductShortNameKeyValue = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey"));
            if (clcnProductShortNameKeyValue == "SELDEVEX_SSPUL")
            {
                // In the zero-fill branch the length of every array comes from
                // LastIllustratedYearKey, which an earlier step stored in the output collection,
                // not from the input data.
                int clcnLastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
                // The capacity is set first and then AddRange appends that many zeros. This gives
                // a list whose Count equals the year count, so later index writes land on existing
                // entries. A negative year count would make the List constructor throw
                // ArgumentOutOfRangeException.
                List<double?> clcnTotalTargetPaymentArray = new List<double?>(AsHelper.ToInt(clcnLastIllustratedYear));
                clcnTotalTargetPaymentArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnLastIllustratedYear)));
                List<double?> clcnBaseCommissionArray = new List<double?>(AsHelper.ToInt(clcnLastIllustratedYear));
                clcnBaseCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnLastIllustratedYear)));
                List<double?> clcnBenefitCommissionArray = new List<double?>(AsHelper.ToInt(clcnLastIllustratedYear));
                clcnBenefitCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnLastIllustratedYear)));
                List<double?> clcnTermCommissionArray = new List<double?>(AsHelper.ToInt(clcnLastIllustratedYear));
                clcnTermCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnLastIllustratedYear)));
                List<double?> clcnAssetCommissionArray = new List<double?>(AsHelper.ToInt(clcnLastIllustratedYear));
                clcnAssetCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnLastIllustratedYear)));
                List<double?> clcnTotalCommissionArray = new List<double?>(AsHelper.ToInt(clcnLastIllustratedYear));
                clcnTotalCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnLastIllustratedYear)));
                // In the zero-fill branch the override rate stays 0 and is stored as a plain
                // double, not as an array. The full branch reads the rate from the input arrays
                // instead.
                double clcnCommissionOverrideRate = clcnZeroDoubleValue;
                List<double?> clcnTotalPolicyCompensationArray = new List<double?>(AsHelper.ToInt(clcnLastIllustratedYear));
                clcnTotalPolicyCompensationArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnLastIllustratedYear)));
                // The zero-fill branch writes the same eight keys that the full branch writes at
                // its end. Later steps can therefore read these keys without checking which
                // product was illustrated.
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalTargetPaymentArrayKey", clcnTotalTargetPaymentArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BaseCommissionArrayKey", clcnBaseCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BenefitCommissionArrayKey", clcnBenefitCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TermCommissionArrayKey", clcnTermCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "AssetCommissionArrayKey", clcnAssetCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalCommissionArrayKey", clcnTotalCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "CommissionOverrideRateKey", clcnCommissionOverrideRate);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalPolicyCompensationArrayKey", clcnTotalPolicyCompensationArray);
            }
            if (clcnProductShortNameKeyValue == "SELDEVEX_SUL")
            {
                // The illustration effective date is passed as both dates of every rate-cache
                // request below. Reading .Value throws InvalidOperationException if the converted
                // date is null, so this branch needs a date that can be converted.
                DateTime? clcnIllustratedDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
                // Two nested dictionaries carry most inputs. The input arrays collection holds
                // per-segment COI type switches and the commission override rate. The segments
                // data collection holds per-segment values under keys built as a prefix plus the
                // segment GUID.
                Dictionary<string, object> clcnInputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
                Dictionary<string, object> clcnSegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
                // The policy's own GUID is kept so that the first walk over the segments only
                // handles segments whose PolicyGUID matches it.
                string _policyLevelGuid = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
                // The empty list built here is replaced by the stored list on the next line. From
                // then on the variable refers to the list held in the output collection, not to a
                // copy of it.
                List<double?> _withdrawalImpactFacepmount = new List<double?>(AsHelper.ToInt(0));
                _withdrawalImpactFacepmount.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
                _withdrawalImpactFacepmount = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyWithdrawalsImpactArrayKey");
                List<double?> _preTestDumpIn = new List<double?>(AsHelper.ToInt(0));
                _preTestDumpIn.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
                _preTestDumpIn = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTestDumpOutArrayKey");
                List<double?> _nonExemptAmount = new List<double?>(AsHelper.ToInt(0));
                _nonExemptAmount.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
                _nonExemptAmount = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNonExemptAmountArrayKey");
                List<double?> clcnPreTaxCSVArray = new List<double?>(AsHelper.ToInt(0));
                clcnPreTaxCSVArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
                clcnPreTaxCSVArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxCSVArrayKey");
                List<double?> clcnGuarCSVArray = new List<double?>(AsHelper.ToInt(0));
                clcnGuarCSVArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
                clcnGuarCSVArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyGuaranteedCSVArrayKey");
                List<string> policyLevelSegmentGuidArray = new List<string>(AsHelper.ToInt(0));
                policyLevelSegmentGuidArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                // The position of a segment GUID in this array is used in the second walk to
                // decide whether that segment's commission rates are the primary ones (index 0) or
                // the secondary ones (index 1).
                policyLevelSegmentGuidArray = (List<string>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
                double clcnCommissionOverrideRate = clcnZeroDoubleValue;
                // The years-to-illustrate value is read here, but the lengths used below come from
                // the guaranteed CSV array and the premium arrays instead.
                int clcnYearToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
                // The guaranteed CSV array's Count sets the length of every per-year working array
                // in the first walk. For example, 60 stored years give 60 zero entries in each
                // list created below.
                int clcnRequestLength = clcnGuarCSVArray.Count;
                // Each COI, flat-extra and rate list starts as RequestLength zeros. A segment kind
                // that is absent from the policy therefore adds 0 to the target sums rather than
                // leaving a shorter or missing list.
                List<double?> segmentTotalPrimaryTermCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                segmentTotalPrimaryTermCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnPrimaryTermFlatExtraRate = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnPrimaryTermFlatExtraRate.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> segmentTotalPrimaryAdditionalTermCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                segmentTotalPrimaryAdditionalTermCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnPrimaryAdditionalTermFlatExtraRate = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnPrimaryAdditionalTermFlatExtraRate.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> totalPrimaryADBCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                totalPrimaryADBCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> totalPrimaryCTBCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                totalPrimaryCTBCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> segmentTotalSecondaryTermCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                segmentTotalSecondaryTermCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnSecondaryTermFlatExtraRate = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnSecondaryTermFlatExtraRate.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> segmentTotalSecondaryAdditionalTermCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                segmentTotalSecondaryAdditionalTermCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnSecondaryAdditionalTermFlatExtraRate = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnSecondaryAdditionalTermFlatExtraRate.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> totalSecondaryADBCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                totalSecondaryADBCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> totalSecondaryCTBCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                totalSecondaryCTBCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> totalGIBCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                totalGIBCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> totalBVPBCOIArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                totalBVPBCOIArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> secondaryCOIRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                secondaryCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> COIRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                COIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> secondaryInsuredCOIRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                secondaryInsuredCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> primaryInsuredCOIRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                primaryInsuredCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnSegmentCOIRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnSegmentCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnSegmentSecondaryCOIRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnSegmentSecondaryCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnIGLFeeRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnIGLFeeRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnSecondaryIGLFeeRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnSecondaryIGLFeeRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<string> clcnCustomersGUIDArray = new List<string>(AsHelper.ToInt(0));
                clcnCustomersGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                // The customers GUID array lets the first walk map a segment's first owner to a
                // position. Position 0 feeds the primary arrays and position 1 feeds the secondary
                // arrays.
                clcnCustomersGUIDArray = (List<string>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, "ClientsGUIDArrayKey");
                // These two lists hold the base target split between the first and the second
                // qualifying segment. The per-year loop later reads them as primary and secondary
                // base target amounts.
                List<double?> clcnPrimaryTermCommissionLevelCostRate = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnPrimaryTermCommissionLevelCostRate.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                List<double?> clcnSecondaryTermCommissionLevelCostRate = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                clcnSecondaryTermCommissionLevelCostRate.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                // Counts the segments with product code clcnMethodIV seen so far, in policy order.
                // Only counts of 1 and 2 assign the primary and secondary base targets; a third
                // such segment still adds to the base premium total.
                int illustratedSegmentCount = clcnZeroIntegerValue;
                // The base premium list adds up across all qualifying segments and is never reset
                // inside the walk. It becomes the base target payment after the loop.
                List<double?> basePremiumRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                basePremiumRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                Dictionary<string, object> clcnULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
                // A segment whose effective issue age is below this limit takes the juvenile
                // tobacco path, which can replace the tobacco code used for its COI rates.
                int clcnJuvenileIssueAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(clcnULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));

                // These locals are declared once and reused by both segment walks. Values that a
                // branch does not set, such as the rate table code or the juvenile attained-age
                // limit, keep whatever the previous segment left in them.
                string segmentLevelSegmentGuid = string.Empty;
                string segmentLevelPolicyGuid = string.Empty;
                string clcnSegmentGUIDValue = string.Empty;
                string clcnSegmentULSegmentCalculationRulesMapKey = string.Empty;
                string clcnSegmentCOITypeSwitchKey = string.Empty;
                string clcnSegmentSELICTypeSwitchValue = string.Empty;
                Dictionary<string, object> clcnULSegmentCalculationRulesMap = new Dictionary<string, object>();
                string clcnULSegmentCOIStructureCriteriaValue = string.Empty;
                string clcnULSegmentRateDescriptionPrefixCriteriaValue = string.Empty;
                string clcnSegmentEffectivePermanentTableRatingKey = string.Empty;
                double clcnTableRatingValue = clcnZeroDoubleValue;
                string clcnTableRatingConvertedToPercentage = string.Empty;
                string clcnSegmentTotalGIBAmountArrayKey = string.Empty;
                List<double?> _yearlyIssueFaceAmountArray = new List<double?>();
                string clcnSegmentTotalBVPBAmountArrayKey = string.Empty;
                List<double?> _yearlyIndexedFaceAmountArray = new List<double?>();
                string clcnSegmentActiveTriggerArrayKey = string.Empty;
                List<int?> clcnSegmentActiveTriggerArray = new List<int?>();
                string clcnSegmentEffectiveGenderKey = string.Empty;
                string clcnSegmentEffectiveGenderValue = string.Empty;
                string clcnSegmentYearKey = string.Empty;
                int clcnSegmentYearValue = 0;
                string clcnSegmentEffectiveIssueAgeKey = string.Empty;
                int clcnSegmentEffectiveIssueAgeValue = 0;
                string clcnIssueAgeText = string.Empty;
                int clcnSegmentAttainAge = 0;
                string clcnSegmentEffectiveTobaccoValueKey = string.Empty;
                string clcnSegmentEffectiveTobaccoValue = string.Empty;
                string clcnSegmentExtraCOITobaccoCode = string.Empty;
                int clcnSegmentBaseJuventileAttainedAgeLimit = 0;
                string clcnSegmentAdditionalCOIKey = string.Empty;
                double clcnSegmentAdditionalCOIValue = 0;
                string clcnSegmentBandCodeKey = string.Empty;
                string clcnSegmentBandCodeValue = string.Empty;
                string clcnSegmentLivesType = string.Empty;
                string clcnSegmentLivesTypeKey = string.Empty;
                string clcnCOITypeValue = string.Empty;
                int clcnFindMinValue = 0;
                string segmentRateTableProductCodeValue = string.Empty;
                int ratesArrayLength = 0;
                double clcnIndividualQXRateForFindMin = 0;
                int clcnLoopLength = 0;
                int clcnEndFindMinValue = 0;
                List<double?> clcnIndividualQXRateArray = new List<double?>();
                List<double?> indexRateArray = new List<double?>();
                string clcnOwnersGUIDArrayKey = string.Empty;
                List<string> clcnOwnersGUIDArray = new List<string>();
                string clcnOwnerGUIDValue = string.Empty;
                int clcnIndexOfInsuredValue = 0;
                double clcnPrimaryTableRatingValue = 0;
                double clcnSecondaryTableRatingValue = 0;
                string clcnPrimaryArrayDataElementName = string.Empty;
                double clcnPrimaryCOIRateValue = 0;
                double clcnSecondaryCOIRateValue = 0;
                double clcnSegmentCOIRateValue = 0;
                string clcnSegmentULProductCode = string.Empty;
                string clcnSecondaryArrayDataElementName = string.Empty;
                double clcnSegmentSecondaryCOIRateValue = 0;
                int clcnCounter;
                int clcnCounter0;
                // First walk. For each segment it picks the right rules map and then, by product
                // code, fills base premium, term COI, benefit COI, rated-extra and fee arrays that
                // the target-payment sums below depend on.
                foreach (SegmentDcl segmentObj in illusCtx.Policy.Segments)
                {
                    // The variable named segmentLevelSegmentGuid actually receives the segment's
                    // ProductCode. Every product-code comparison below tests this value.
                    segmentLevelSegmentGuid = Convert.ToString(AsHelper.GetProperty(segmentObj, "ProductCode"));
                    segmentLevelPolicyGuid = Convert.ToString(AsHelper.GetProperty(segmentObj, "PolicyGUID"));
                    clcnSegmentGUIDValue = Convert.ToString(AsHelper.GetProperty(segmentObj, "SegmentGUID"));
                    clcnSegmentULSegmentCalculationRulesMapKey = "ULSegmentCalculationRulesMap_" + clcnSegmentGUIDValue;
                    clcnSegmentCOITypeSwitchKey = "COITypeSwitch_" + clcnSegmentGUIDValue;
                    // A COI type switch other than "NA" means the segment's rules were switched.
                    // In that case the original rules map, stored under its own prefix, is used in
                    // place of the current one.
                    clcnSegmentSELICTypeSwitchValue = Convert.ToString(AsHelper.ItemAtIndex(clcnInputArraysCollection, clcnSegmentCOITypeSwitchKey));
                    if (clcnSegmentSELICTypeSwitchValue != clcnNANACode)
                    {
                        clcnSegmentULSegmentCalculationRulesMapKey = "OriginalULSegmentCalculationRulesMap_" + clcnSegmentGUIDValue;
                    }
                    // From the chosen map the walk reads the COI structure (such as LVL, YRT70,
                    // YRT85 or YRT100) and the rate description prefix. Together these decide
                    // which rate tables are queried.
                    clcnULSegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentULSegmentCalculationRulesMapKey);
                    clcnULSegmentCOIStructureCriteriaValue = Convert.ToString(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "COIStructureFromMap"));
                    clcnULSegmentRateDescriptionPrefixCriteriaValue = Convert.ToString(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "RateDescriptionPrefixFromMap"));

                    // Segments whose PolicyGUID differs from the policy's own GUID are skipped
                    // entirely in this walk.
                    if (segmentLevelPolicyGuid == _policyLevelGuid)
                    {
                        clcnSegmentEffectivePermanentTableRatingKey = "EffPermTableRating_" + clcnSegmentGUIDValue;
                        // The effective permanent table rating is kept in clcnTableRatingValue. It
                        // is copied into the primary or secondary rating only for segments with
                        // product code clcnRENEWTERM3YProductCode.
                        clcnTableRatingValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentEffectivePermanentTableRatingKey));
                        clcnTableRatingConvertedToPercentage = AsHelper.ToText(AsHelper.ToInteger((clcnTableRatingValue * 100)));
                        // Segments with product code clcnMethodIV contribute to the base premium.
                        // Their face amounts are multiplied by COI rates looked up from the
                        // segment's gender, tobacco, band, lives type, COI type and issue age.
                        if (segmentLevelSegmentGuid == clcnMethodIV)
                        {
                            illustratedSegmentCount = illustratedSegmentCount + 1;
                            clcnSegmentTotalGIBAmountArrayKey = "YearlyIssueFaceAmountArray_" + clcnSegmentGUIDValue;
                            _yearlyIssueFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                            _yearlyIssueFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(0)));
                            // The issue face and indexed face arrays are read from the output
                            // collection under GUID-suffixed keys, so an earlier step must have
                            // stored them for this segment.
                            _yearlyIssueFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, clcnSegmentTotalGIBAmountArrayKey);
                            clcnSegmentTotalBVPBAmountArrayKey = "YearlyIndexedFaceAmountArray_" + clcnSegmentGUIDValue;
                            _yearlyIndexedFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                            _yearlyIndexedFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(0)));
                            _yearlyIndexedFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, clcnSegmentTotalBVPBAmountArrayKey);
                            clcnSegmentActiveTriggerArrayKey = "SegmentActiveTriggerArray_" + clcnSegmentGUIDValue;
                            clcnSegmentActiveTriggerArray = new List<int?>(AsHelper.ToInt(0));
                            clcnSegmentActiveTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(clcnZeroIntegerValue), AsHelper.ToInt(0)));
                            // The active trigger array is read here but not used in the base
                            // premium formula below.
                            clcnSegmentActiveTriggerArray = (List<int?>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentActiveTriggerArrayKey);
                            clcnSegmentEffectiveGenderKey = "EffGender_" + clcnSegmentGUIDValue;
                            clcnSegmentEffectiveGenderValue = Convert.ToString(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentEffectiveGenderKey));
                            clcnSegmentYearKey = "SegmentYear_" + clcnSegmentGUIDValue;
                            clcnSegmentYearValue = AsHelper.ToInt(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentYearKey));
                            clcnSegmentEffectiveIssueAgeKey = "EffIssueAge_" + clcnSegmentGUIDValue;
                            clcnSegmentEffectiveIssueAgeValue = AsHelper.ToInt(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentEffectiveIssueAgeKey));
                            clcnIssueAgeText = AsHelper.ToText(clcnSegmentEffectiveIssueAgeValue);
                            // Attained age is the effective issue age plus the segment year. For
                            // example, issue age 10 in segment year 3 gives 13, which is then
                            // compared with the juvenile attained-age limit.
                            clcnSegmentAttainAge = clcnSegmentEffectiveIssueAgeValue + clcnSegmentYearValue;
                            clcnSegmentEffectiveTobaccoValueKey = "EffTobaccoPremiumBasis_" + clcnSegmentGUIDValue;
                            clcnSegmentEffectiveTobaccoValue = Convert.ToString(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentEffectiveTobaccoValueKey));
                            // Reset to "NA" for each qualifying segment, so a juvenile code from
                            // an earlier segment cannot carry over to this one.
                            clcnSegmentExtraCOITobaccoCode = clcnNANACode;
                            if (clcnSegmentEffectiveIssueAgeValue < clcnJuvenileIssueAgeLimitFromMap)
                            {
                                // The juvenile tobacco code is looked up in the segment data
                                // first. The rules map is used only when that lookup gives "NA".
                                clcnSegmentExtraCOITobaccoCode = Convert.ToString(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, "BaseJuvenileTobaccoForCOIKey"));
                                if (clcnSegmentExtraCOITobaccoCode != clcnNANACode)
                                {
                                    // When the segment data has a juvenile code, the attained-age
                                    // limit is also taken from the segment data, so the code and
                                    // its limit always come from the same source.
                                    clcnSegmentBaseJuventileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForCOIKey"));
                                }
                                if (clcnSegmentExtraCOITobaccoCode == clcnNANACode)
                                {
                                    clcnSegmentExtraCOITobaccoCode = Convert.ToString(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "JuvenileTobaccoForCOIFromMap"));
                                    clcnSegmentBaseJuventileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                                }
                                // The tobacco basis is replaced only while the attained age is
                                // still below the limit. For example, with limit 18, issue age 10
                                // and year 3 (attained age 13), a juvenile code X replaces the
                                // segment's tobacco value for the rate lookups below.
                                if (clcnSegmentAttainAge < clcnSegmentBaseJuventileAttainedAgeLimit)
                                {
                                    if (clcnSegmentEffectiveTobaccoValue != clcnSegmentExtraCOITobaccoCode)
                                    {
                                        clcnSegmentEffectiveTobaccoValue = clcnSegmentExtraCOITobaccoCode;
                                    }
                                }
                            }
                            // The additional COI value scales the whole base premium term. A value
                            // of 0 makes this segment add nothing to the base premium.
                            clcnSegmentAdditionalCOIKey = "EffAdditionalCOI_" + clcnSegmentGUIDValue;
                            clcnSegmentAdditionalCOIValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentAdditionalCOIKey));
                            clcnSegmentBandCodeKey = "SegmentBandCode_" + clcnSegmentGUIDValue;
                            clcnSegmentBandCodeValue = Convert.ToString(AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentBandCodeKey));
                            clcnSegmentLivesType = Convert.ToString(AsHelper.GetProperty(segmentObj, "LivesType"));
                            clcnSegmentLivesTypeKey = "SegmentLivesType_" + clcnSegmentGUIDValue;
                            // The segment's lives type is written back into the segment data under
                            // a GUID-suffixed key, as well as being used as a rate criterion
                            // below.
                            AsHelper.CollectionSetValue(clcnSegmentsDataCollection, clcnSegmentLivesTypeKey, clcnSegmentLivesType);
                            // The COI type criterion starts as the map's COI structure. It is then
                            // remapped: without one of the three base prefixes, LVL and the YRT
                            // structures all become "LVL/YRT". The plain, YRT and LVL base
                            // prefixes force YRT100, YRT85 and LVL respectively.
                            clcnCOITypeValue = clcnULSegmentCOIStructureCriteriaValue;
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_YRT" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_LVL")
                            {
                                if (clcnULSegmentCOIStructureCriteriaValue == "LVL" || clcnULSegmentCOIStructureCriteriaValue == "YRT70" || clcnULSegmentCOIStructureCriteriaValue == "YRT85" || clcnULSegmentCOIStructureCriteriaValue == "YRT100")
                                {
                                    clcnCOITypeValue = Convert.ToString("LVL/YRT");
                                }
                            }
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE")
                            {
                                clcnCOITypeValue = Convert.ToString("YRT100");
                            }
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_YRT")
                            {
                                clcnCOITypeValue = Convert.ToString("YRT85");
                            }
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_LVL")
                            {
                                clcnCOITypeValue = Convert.ToString("LVL");
                            }
                            // FindMin is the number of leading years that get the flat COI rate.
                            // It comes from the map's duration design, but YRT70 uses 70 minus
                            // issue age and YRT85 or YRT100 uses 85 minus issue age. For example,
                            // issue age 40 under YRT85 gives 45.
                            clcnFindMinValue = AsHelper.ToInt(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "COIDurationDesignFromMap"));
                            if (clcnULSegmentCOIStructureCriteriaValue == "YRT70")
                            {
                                clcnFindMinValue = 70 - clcnSegmentEffectiveIssueAgeValue;
                            }
                            if (clcnULSegmentCOIStructureCriteriaValue == "YRT85" || clcnULSegmentCOIStructureCriteriaValue == "YRT100")
                            {
                                clcnFindMinValue = 85 - clcnSegmentEffectiveIssueAgeValue;
                            }
                            // For the plain and YRT base prefixes, a 100-entry rate array comes
                            // back from the table. It is keyed by issue age as text and by a
                            // "COIStructure" criterion, unlike the other path, which uses
                            // "COIType".
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_YRT" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE")
                            {
                                segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SULP_TP_COMM_YRT");
                                ratesArrayLength = AsHelper.ToInt(100);
                                clcnIndividualQXRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                                clcnIndividualQXRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                                using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", clcnSegmentEffectiveGenderValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", clcnSegmentEffectiveTobaccoValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Band", clcnSegmentBandCodeValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", clcnSegmentLivesType);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", clcnCOITypeValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", clcnIssueAgeText);
                                    clcnIndividualQXRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                                }
                            }
                            // Every other prefix, including the LVL base prefix with its own
                            // table, asks for one rate. That rate is repeated over the first
                            // min(RequestLength, FindMin) years and the later years stay 0.
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_YRT" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE")
                            {
                                segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_TP_COMM");
                                if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_LVL")
                                {
                                    segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SULP_TP_COMM_LVL");
                                }
                                using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", clcnSegmentEffectiveIssueAgeValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", clcnSegmentEffectiveGenderValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", clcnSegmentEffectiveTobaccoValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Band", clcnSegmentBandCodeValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", clcnSegmentLivesType);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", clcnCOITypeValue);
                                    // GetRate returns a single value here. The loop below copies
                                    // it into the leading years of a freshly zeroed RequestLength
                                    // array.
                                    clcnIndividualQXRateForFindMin = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(clcnSegmentIndividualQXRateRequest);
                                }
                                clcnIndividualQXRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                                clcnIndividualQXRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                                // For example, 60 requested years with FindMin 45 fill years 0 to
                                // 44 and leave 45 to 59 at 0. A FindMin of 0 or less, as YRT85
                                // gives for issue age 85 or more, leaves every year at 0.
                                clcnLoopLength = AsHelper.MinOf(clcnRequestLength, clcnFindMinValue);
                                for (clcnCounter = 0; clcnCounter < clcnLoopLength; clcnCounter++)
                                {
                                    clcnCounter0 = clcnCounter;
                                    clcnIndividualQXRateArray[clcnCounter0] = new double?(clcnIndividualQXRateForFindMin);
                                }
                            }
                            // For a juvenile segment with a code other than "NA", the first years
                            // are overwritten with a rate looked up using that code as tobacco.
                            // The lookup uses whichever rate table the branches above selected
                            // last.
                            if (clcnSegmentEffectiveIssueAgeValue < clcnJuvenileIssueAgeLimitFromMap && clcnSegmentExtraCOITobaccoCode != clcnNANACode)
                            {
                                clcnSegmentEffectiveTobaccoValue = clcnSegmentExtraCOITobaccoCode;
                                using (RateRequest clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings.RateCriteria.SetCriteriaFromMapping("IssueAge", clcnSegmentEffectiveIssueAgeValue);
                                    clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings.RateCriteria.SetCriteriaFromMapping("Gender", clcnSegmentEffectiveGenderValue);
                                    clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings.RateCriteria.SetCriteriaFromMapping("Tobacco", clcnSegmentEffectiveTobaccoValue);
                                    clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings.RateCriteria.SetCriteriaFromMapping("Band", clcnSegmentBandCodeValue);
                                    clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings.RateCriteria.SetCriteriaFromMapping("LivesType", clcnSegmentLivesType);
                                    clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings.RateCriteria.SetCriteriaFromMapping("COIType", clcnCOITypeValue);
                                    clcnIndividualQXRateForFindMin = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(clcnSegmentIndividualQXRateRequestCheckExtraCOIRatings);
                                }
                                // The number of juvenile years is the attained-age limit minus
                                // issue age minus 1, capped by RequestLength and FindMin. For
                                // example, limit 18 and issue age 10 give 7, so years 0 to 6 use
                                // the juvenile rate.
                                clcnEndFindMinValue = clcnSegmentBaseJuventileAttainedAgeLimit - clcnSegmentEffectiveIssueAgeValue - 1;
                                clcnEndFindMinValue = AsHelper.MinOf(clcnEndFindMinValue, clcnRequestLength);
                                clcnEndFindMinValue = AsHelper.MinOf(clcnEndFindMinValue, clcnFindMinValue);
                                for (clcnCounter = 0; clcnCounter < clcnEndFindMinValue; clcnCounter++)
                                {
                                    clcnCounter0 = clcnCounter;
                                    clcnIndividualQXRateArray[clcnCounter0] = new double?(clcnIndividualQXRateForFindMin);
                                }
                            }
                            // The base prefixes also fetch a 100-entry index rate array. It
                            // multiplies the indexed face amount separately from the issue face
                            // amount in the base premium formula.
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_YRT" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_LVL")
                            {
                                segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SULP_TP_COMM_INDEX");
                                ratesArrayLength = AsHelper.ToInt(100);
                                indexRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                                indexRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                                using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", clcnSegmentEffectiveGenderValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", clcnSegmentEffectiveTobaccoValue);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", clcnSegmentLivesType);
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", clcnIssueAgeText);
                                    indexRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                                }
                            }
                            // The indexed face amounts are shifted one year later. A 0 goes in at
                            // the front, the entry at index RequestLength is dropped, and zeros
                            // are added until the list holds RequestLength entries. The work is
                            // done on clones, not on the list stored in the output collection.
                            _yearlyIndexedFaceAmountArray = AsHelper.DeepClone(_yearlyIndexedFaceAmountArray);
                            AsHelper.InsertItemAt(_yearlyIndexedFaceAmountArray, clcnZeroIntegerValue, clcnZeroDoubleValue);
                            _yearlyIndexedFaceAmountArray = AsHelper.DeepClone(_yearlyIndexedFaceAmountArray);
                            // For example, with RequestLength 3, [a, b, c] becomes [0, a, b, c]
                            // after the insert and then [0, a, b] once the index-3 entry is gone.
                            // Year j therefore uses the indexed face amount of year j-1.
                            AsHelper.RemoveItems(_yearlyIndexedFaceAmountArray, new List<int> { clcnRequestLength });
                            int clcnYearlyIndexedFaceAmountArrayLength = _yearlyIndexedFaceAmountArray.Count;
                            if (clcnYearlyIndexedFaceAmountArrayLength < clcnRequestLength)
                            {
                                for (clcnCounter = 0; clcnCounter < clcnRequestLength - clcnYearlyIndexedFaceAmountArrayLength; clcnCounter++)
                                {
                                    _yearlyIndexedFaceAmountArray.Add(new double?(clcnZeroDoubleValue));
                                }
                            }
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_YRT" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_LVL")
                            {
                                // Resize to the shortest input keeps every index valid in the
                                // loop. It also means a short face or rate array shortens the
                                // running base premium for all later segments.
                                AsHelper.Resize(ref basePremiumRateArray, AsHelper.GetMinLength(basePremiumRateArray, _yearlyIssueFaceAmountArray, _yearlyIndexedFaceAmountArray, clcnIndividualQXRateArray));
                                for (int j = 0; j < basePremiumRateArray.Count; j++)
                                {
                                    // Without a base prefix, both face amounts share one rate:
                                    // (issue + indexed) × rate × additional COI / 1000. For
                                    // example, 100000 issue face, 0 indexed, rate 2.5 and factor 1
                                    // add 250.
                                    basePremiumRateArray[j] = (double)basePremiumRateArray[j] + ((double)_yearlyIssueFaceAmountArray[j] + (double)_yearlyIndexedFaceAmountArray[j]) * (double)clcnIndividualQXRateArray[j] * clcnSegmentAdditionalCOIValue / 1000;
                                }
                                // The first qualifying segment's running total becomes the primary
                                // base target. The second gets the running total minus the primary
                                // one, which is its own share: 250 then 400 in total gives 250 and
                                // 150.
                                if (illustratedSegmentCount == 1)
                                {
                                    AsHelper.Resize(ref clcnPrimaryTermCommissionLevelCostRate, AsHelper.GetMinLength(basePremiumRateArray));
                                    for (int j = 0; j < clcnPrimaryTermCommissionLevelCostRate.Count; j++)
                                    {
                                        clcnPrimaryTermCommissionLevelCostRate[j] = (double)basePremiumRateArray[j];
                                    }
                                }
                                if (illustratedSegmentCount == 2)
                                {
                                    AsHelper.Resize(ref clcnSecondaryTermCommissionLevelCostRate, AsHelper.GetMinLength(basePremiumRateArray, clcnPrimaryTermCommissionLevelCostRate));
                                    for (int j = 0; j < clcnSecondaryTermCommissionLevelCostRate.Count; j++)
                                    {
                                        clcnSecondaryTermCommissionLevelCostRate[j] = (double)basePremiumRateArray[j] - (double)clcnPrimaryTermCommissionLevelCostRate[j];
                                    }
                                }
                            }
                            if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_YRT" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_LVL")
                            {
                                // With a base prefix, the indexed face uses the index rate: (issue
                                // × rate + indexed × index rate) × additional COI / 1000. The
                                // primary and secondary split then works as in the branch above.
                                AsHelper.Resize(ref basePremiumRateArray, AsHelper.GetMinLength(basePremiumRateArray, _yearlyIssueFaceAmountArray, clcnIndividualQXRateArray, _yearlyIndexedFaceAmountArray, indexRateArray));
                                for (int j = 0; j < basePremiumRateArray.Count; j++)
                                {
                                    basePremiumRateArray[j] = (double)basePremiumRateArray[j] + ((double)_yearlyIssueFaceAmountArray[j] * (double)clcnIndividualQXRateArray[j] + (double)_yearlyIndexedFaceAmountArray[j] * (double)indexRateArray[j]) * clcnSegmentAdditionalCOIValue / 1000;
                                }
                                if (illustratedSegmentCount == 1)
                                {
                                    AsHelper.Resize(ref clcnPrimaryTermCommissionLevelCostRate, AsHelper.GetMinLength(basePremiumRateArray));
                                    for (int j = 0; j < clcnPrimaryTermCommissionLevelCostRate.Count; j++)
                                    {
                                        clcnPrimaryTermCommissionLevelCostRate[j] = (double)basePremiumRateArray[j];
                                    }
                                }
                                if (illustratedSegmentCount == 2)
                                {
                                    AsHelper.Resize(ref clcnSecondaryTermCommissionLevelCostRate, AsHelper.GetMinLength(basePremiumRateArray, clcnPrimaryTermCommissionLevelCostRate));
                                    for (int j = 0; j < clcnSecondaryTermCommissionLevelCostRate.Count; j++)
                                    {
                                        clcnSecondaryTermCommissionLevelCostRate[j] = (double)basePremiumRateArray[j] - (double)clcnPrimaryTermCommissionLevelCostRate[j];
                                    }
                                }
                            }
                        }
                        // The term, ADB, CTB and COI-rate arrays are collected for every product
                        // code except clcnRENEWTERM2YProductCode, clcnRENEWTERM5YProductCode,
                        // clcnRENEWTERM4YProductCode and clcnMethodIV. Those codes are handled in
                        // their own blocks.
                        if (segmentLevelSegmentGuid != clcnRENEWTERM2YProductCode && segmentLevelSegmentGuid != clcnRENEWTERM5YProductCode && segmentLevelSegmentGuid != clcnRENEWTERM4YProductCode && segmentLevelSegmentGuid != clcnMethodIV)
                        {
                            clcnOwnersGUIDArrayKey = "SegmentOwnersGUIDArray_" + clcnSegmentGUIDValue;
                            clcnOwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
                            clcnOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                            clcnOwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnOwnersGUIDArrayKey);
                            // Only the first owner GUID of the segment is looked up in the
                            // customers array. Its position there picks primary (0) or secondary
                            // (1); any other result leaves both sets of arrays as they are.
                            clcnOwnerGUIDValue = Convert.ToString(AsHelper.ItemAtIndex(clcnOwnersGUIDArray, clcnZeroIntegerValue));
                            clcnIndexOfInsuredValue = AsHelper.ToInt(AsHelper.IndexOf(clcnCustomersGUIDArray, clcnOwnerGUIDValue));
                            if (clcnIndexOfInsuredValue == 0)
                            {
                                if (segmentLevelSegmentGuid == clcnACCELFLATEXTRACOIProductCode)
                                {
                                    // The term COI total minus its flat extra becomes the term
                                    // target, so the flat extra is left out of term commission.
                                    // The result shrinks to the shorter of the two arrays. The
                                    // array is read from the output collection, and the
                                    // subtraction runs on a copy of that list.
                                    segmentTotalPrimaryTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryTermCOIArrayKey");
                                    segmentTotalPrimaryTermCOIArray = AsHelper.DeepClone(segmentTotalPrimaryTermCOIArray);
                                    clcnPrimaryTermFlatExtraRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "PrimaryTermFlatExtraArrayKey");
                                    AsHelper.Resize(ref segmentTotalPrimaryTermCOIArray, AsHelper.GetMinLength(segmentTotalPrimaryTermCOIArray, clcnPrimaryTermFlatExtraRate));
                                    for (int j = 0; j < segmentTotalPrimaryTermCOIArray.Count; j++)
                                    {
                                        segmentTotalPrimaryTermCOIArray[j] = (double)segmentTotalPrimaryTermCOIArray[j] - (double)clcnPrimaryTermFlatExtraRate[j];
                                    }
                                }
                                // For clcnSUL90SegmentSubType the additional-term COI total, minus
                                // its flat extra, becomes the primary additional-term target. This
                                // list is read from the output collection and changed in place,
                                // without a clone.
                                if (segmentLevelSegmentGuid == clcnSUL90SegmentSubType)
                                {
                                    segmentTotalPrimaryAdditionalTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryAdditionalTermCOIArrayKey");
                                    clcnPrimaryAdditionalTermFlatExtraRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "PrimaryAdditionalTermFlatExtraArrayKey");
                                    AsHelper.Resize(ref segmentTotalPrimaryAdditionalTermCOIArray, AsHelper.GetMinLength(segmentTotalPrimaryAdditionalTermCOIArray, clcnPrimaryAdditionalTermFlatExtraRate));
                                    for (int j = 0; j < segmentTotalPrimaryAdditionalTermCOIArray.Count; j++)
                                    {
                                        segmentTotalPrimaryAdditionalTermCOIArray[j] = (double)segmentTotalPrimaryAdditionalTermCOIArray[j] - (double)clcnPrimaryAdditionalTermFlatExtraRate[j];
                                    }
                                }
                                // The ADB and CTB COI totals are taken over as they are stored.
                                // They later add into the primary benefit target.
                                if (segmentLevelSegmentGuid == clcnSUL65SegmentSubType)
                                {
                                    totalPrimaryADBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryADBCOIArrayKey");
                                }
                                if (segmentLevelSegmentGuid == clcnACCELPREMEXTRACOIProductCode)
                                {
                                    totalPrimaryCTBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalPrimaryCTBCOIArrayKey");
                                }
                                // For clcnRENEWTERM3YProductCode the segment's table rating
                                // becomes the primary rating and its COI rates are copied year by
                                // year. Both feed the primary rated extra below; with no such
                                // segment the rating stays 0 and the rated extra is 0.
                                if (segmentLevelSegmentGuid == clcnRENEWTERM3YProductCode)
                                {
                                    clcnPrimaryTableRatingValue = clcnTableRatingValue;
                                    clcnPrimaryArrayDataElementName = "COIRateArray_" + clcnSegmentGUIDValue;
                                    primaryInsuredCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnPrimaryArrayDataElementName);
                                    for (clcnCounter = 0; clcnCounter < clcnRequestLength; clcnCounter++)
                                    {
                                        clcnCounter0 = clcnCounter;
                                        clcnPrimaryCOIRateValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(primaryInsuredCOIRateArray, clcnCounter0));
                                        COIRateArray[clcnCounter0] = new double?(clcnPrimaryCOIRateValue);
                                    }
                                }
                            }
                            // Mirror of the primary block for an owner found at position 1. It
                            // fills the secondary term, additional term, ADB, CTB and COI-rate
                            // arrays from the secondary output keys.
                            if (clcnIndexOfInsuredValue == 1)
                            {
                                if (segmentLevelSegmentGuid == clcnACCELFLATEXTRACOIProductCode)
                                {
                                    // Here the secondary term COI total read from the output
                                    // collection is resized and changed in place. Unlike the
                                    // primary path, it is not cloned first.
                                    segmentTotalSecondaryTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryTermCOIArrayKey");
                                    clcnSecondaryTermFlatExtraRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SecondaryTermFlatExtraArrayKey");
                                    AsHelper.Resize(ref segmentTotalSecondaryTermCOIArray, AsHelper.GetMinLength(segmentTotalSecondaryTermCOIArray, clcnSecondaryTermFlatExtraRate));
                                    for (int j = 0; j < segmentTotalSecondaryTermCOIArray.Count; j++)
                                    {
                                        segmentTotalSecondaryTermCOIArray[j] = (double)segmentTotalSecondaryTermCOIArray[j] - (double)clcnSecondaryTermFlatExtraRate[j];
                                    }
                                }
                                if (segmentLevelSegmentGuid == clcnSUL90SegmentSubType)
                                {
                                    segmentTotalSecondaryAdditionalTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryAdditionalTermCOIArrayKey");
                                    clcnSecondaryAdditionalTermFlatExtraRate = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SecondaryAdditionalTermFlatExtraArrayKey");
                                    AsHelper.Resize(ref segmentTotalSecondaryAdditionalTermCOIArray, AsHelper.GetMinLength(segmentTotalSecondaryAdditionalTermCOIArray, clcnSecondaryAdditionalTermFlatExtraRate));
                                    for (int j = 0; j < segmentTotalSecondaryAdditionalTermCOIArray.Count; j++)
                                    {
                                        segmentTotalSecondaryAdditionalTermCOIArray[j] = (double)segmentTotalSecondaryAdditionalTermCOIArray[j] - (double)clcnSecondaryAdditionalTermFlatExtraRate[j];
                                    }
                                }
                                if (segmentLevelSegmentGuid == clcnSUL65SegmentSubType)
                                {
                                    totalSecondaryADBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryADBCOIArrayKey");
                                }
                                if (segmentLevelSegmentGuid == clcnACCELPREMEXTRACOIProductCode)
                                {
                                    totalSecondaryCTBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalSecondaryCTBCOIArrayKey");
                                }
                                if (segmentLevelSegmentGuid == clcnRENEWTERM3YProductCode)
                                {
                                    clcnSecondaryTableRatingValue = clcnTableRatingValue;
                                    clcnPrimaryArrayDataElementName = "COIRateArray_" + clcnSegmentGUIDValue;
                                    secondaryInsuredCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnPrimaryArrayDataElementName);
                                    // The secondary COI-rate list is rebuilt as RequestLength
                                    // zeros before being filled. Its length then matches the
                                    // requested years, whatever the length of the stored array.
                                    secondaryCOIRateArray = new List<double?>(AsHelper.ToInt(clcnRequestLength));
                                    secondaryCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnRequestLength)));
                                    for (clcnCounter = 0; clcnCounter < clcnRequestLength; clcnCounter++)
                                    {
                                        clcnCounter0 = clcnCounter;
                                        clcnSecondaryCOIRateValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(secondaryInsuredCOIRateArray, clcnCounter0));
                                        secondaryCOIRateArray[clcnCounter0] = new double?(clcnSecondaryCOIRateValue);
                                    }
                                }
                            }
                        }
                        // The GIB and BVPB COI totals come from segments with these renewable-term
                        // codes and later add into the primary benefit target only.
                        if (segmentLevelSegmentGuid == clcnRENEWTERM2YProductCode)
                        {
                            totalGIBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalGIBCOIArrayKey");
                        }
                        if (segmentLevelSegmentGuid == clcnRENEWTERM5YProductCode)
                        {
                            totalBVPBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "TotalBVPBCOIArrayKey");
                        }
                        // For clcnRENEWTERM4YProductCode the segment's COI rates become the fee
                        // rate per year. The fee target below is that rate times the sum of the
                        // base, benefit and term targets, divided by 100.
                        if (segmentLevelSegmentGuid == clcnRENEWTERM4YProductCode)
                        {
                            clcnPrimaryArrayDataElementName = "COIRateArray_" + clcnSegmentGUIDValue;
                            clcnSegmentCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnPrimaryArrayDataElementName);
                            for (clcnCounter = 0; clcnCounter < clcnRequestLength; clcnCounter++)
                            {
                                clcnCounter0 = clcnCounter;
                                clcnSegmentCOIRateValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSegmentCOIRateArray, clcnCounter0));
                                clcnIGLFeeRateArray[clcnCounter0] = new double?(clcnSegmentCOIRateValue);
                            }
                            // When the rules map names a secondary segment sub type, not "NA", the
                            // segment's secondary COI rates are added into the same fee rate, year
                            // by year.
                            clcnSegmentULProductCode = Convert.ToString(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "SecondarySegmentSubTypeFromMap"));
                            if (clcnSegmentULProductCode != clcnNANACode)
                            {
                                clcnSecondaryArrayDataElementName = "SecondaryCOIRateArray_" + clcnSegmentGUIDValue;
                                clcnSegmentSecondaryCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSecondaryArrayDataElementName);
                                for (clcnCounter = 0; clcnCounter < clcnRequestLength; clcnCounter++)
                                {
                                    clcnCounter0 = clcnCounter;
                                    clcnSegmentSecondaryCOIRateValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSegmentSecondaryCOIRateArray, clcnCounter0));
                                    clcnSecondaryIGLFeeRateArray[clcnCounter0] = new double?(clcnSegmentSecondaryCOIRateValue);
                                }
                                // The fee rate shrinks to the shorter of the two lists before the
                                // element-wise sum, so that no index runs past either list.
                                AsHelper.Resize(ref clcnIGLFeeRateArray, AsHelper.GetMinLength(clcnIGLFeeRateArray, clcnSecondaryIGLFeeRateArray));
                                for (int j = 0; j < clcnIGLFeeRateArray.Count; j++)
                                {
                                    clcnIGLFeeRateArray[j] = (double)clcnIGLFeeRateArray[j] + (double)clcnSecondaryIGLFeeRateArray[j];
                                }
                            }
                        }
                    }
                }
                // From here on the yearly target payments are put together. Each sum first resizes
                // its result to the shortest input list, so one short input shortens every total
                // built from it.
                List<double?> clcnBaseTargetPaymentArray = new List<double?>();
                List<double?> clcnPrimaryTermTargetPaymentArray = new List<double?>();
                List<double?> clcnSecondaryTermTargetPaymentArray = new List<double?>();
                List<double?> clcnTermTargetPaymentArray = new List<double?>();
                List<double?> clcnPrimaryBenefitTargetPaymentArray = new List<double?>();
                List<double?> clcnSecondaryBenefitTargetPaymentArray = new List<double?>();
                List<double?> clcnPrimaryRatedExtraArray = new List<double?>();
                List<double?> clcnSecondaryRatedExtraArray = new List<double?>();
                List<double?> clcnFeeTargetPaymentArray = new List<double?>();
                List<double?> clcnBenefitTargetPaymentArray = new List<double?>();
                List<double?> clcnTotalTargetPaymentArray = new List<double?>();
                // The base target payment is a copy of the accumulated base premium from all
                // qualifying segments.
                AsHelper.Resize(ref clcnBaseTargetPaymentArray, AsHelper.GetMinLength(basePremiumRateArray));
                for (int j = 0; j < clcnBaseTargetPaymentArray.Count; j++)
                {
                    clcnBaseTargetPaymentArray[j] = (double)basePremiumRateArray[j];
                }
                // The term target is the sum of the primary and secondary parts. Each part is its
                // term COI target plus its additional-term COI target, with flat extras already
                // removed in the walk above.
                AsHelper.Resize(ref clcnPrimaryTermTargetPaymentArray, AsHelper.GetMinLength(segmentTotalPrimaryTermCOIArray, segmentTotalPrimaryAdditionalTermCOIArray));
                for (int j = 0; j < clcnPrimaryTermTargetPaymentArray.Count; j++)
                {
                    clcnPrimaryTermTargetPaymentArray[j] = (double)segmentTotalPrimaryTermCOIArray[j] + (double)segmentTotalPrimaryAdditionalTermCOIArray[j];
                }
                AsHelper.Resize(ref clcnSecondaryTermTargetPaymentArray, AsHelper.GetMinLength(segmentTotalSecondaryTermCOIArray, segmentTotalSecondaryAdditionalTermCOIArray));
                for (int j = 0; j < clcnSecondaryTermTargetPaymentArray.Count; j++)
                {
                    clcnSecondaryTermTargetPaymentArray[j] = (double)segmentTotalSecondaryTermCOIArray[j] + (double)segmentTotalSecondaryAdditionalTermCOIArray[j];
                }
                AsHelper.Resize(ref clcnTermTargetPaymentArray, AsHelper.GetMinLength(clcnPrimaryTermTargetPaymentArray, clcnSecondaryTermTargetPaymentArray));
                for (int j = 0; j < clcnTermTargetPaymentArray.Count; j++)
                {
                    clcnTermTargetPaymentArray[j] = (double)clcnPrimaryTermTargetPaymentArray[j] + (double)clcnSecondaryTermTargetPaymentArray[j];
                }
                // The primary benefit target adds ADB, CTB, GIB and BVPB COI. The secondary one
                // adds only ADB and CTB, because the GIB and BVPB totals are collected once per
                // policy.
                AsHelper.Resize(ref clcnPrimaryBenefitTargetPaymentArray, AsHelper.GetMinLength(totalPrimaryADBCOIArray, totalPrimaryCTBCOIArray, totalGIBCOIArray, totalBVPBCOIArray));
                for (int j = 0; j < clcnPrimaryBenefitTargetPaymentArray.Count; j++)
                {
                    clcnPrimaryBenefitTargetPaymentArray[j] = (double)totalPrimaryADBCOIArray[j] + (double)totalPrimaryCTBCOIArray[j] + (double)totalGIBCOIArray[j] + (double)totalBVPBCOIArray[j];
                }
                AsHelper.Resize(ref clcnSecondaryBenefitTargetPaymentArray, AsHelper.GetMinLength(totalSecondaryADBCOIArray, totalSecondaryCTBCOIArray));
                for (int j = 0; j < clcnSecondaryBenefitTargetPaymentArray.Count; j++)
                {
                    clcnSecondaryBenefitTargetPaymentArray[j] = (double)totalSecondaryADBCOIArray[j] + (double)totalSecondaryCTBCOIArray[j];
                }
                // The rated extra factor is the COI rate × table rating × 0.01, rounded to 6
                // places. For example, rate 2 and rating 50 give 1.0.
                AsHelper.Resize(ref clcnPrimaryRatedExtraArray, AsHelper.GetMinLength(COIRateArray));
                for (int j = 0; j < clcnPrimaryRatedExtraArray.Count; j++)
                {
                    clcnPrimaryRatedExtraArray[j] = AsHelper.Round((double)COIRateArray[j] * clcnPrimaryTableRatingValue * 0.01, 6);
                }
                // The factor is then applied to base + primary benefit + primary term target and
                // rounded to cents. Factor 1.0 on 400 + 20 + 30 gives 450.
                AsHelper.Resize(ref clcnPrimaryRatedExtraArray, AsHelper.GetMinLength(clcnPrimaryRatedExtraArray, clcnBaseTargetPaymentArray, clcnPrimaryBenefitTargetPaymentArray, clcnPrimaryTermTargetPaymentArray));
                for (int j = 0; j < clcnPrimaryRatedExtraArray.Count; j++)
                {
                    clcnPrimaryRatedExtraArray[j] = AsHelper.Round((double)clcnPrimaryRatedExtraArray[j] * ((double)clcnBaseTargetPaymentArray[j] + (double)clcnPrimaryBenefitTargetPaymentArray[j] + (double)clcnPrimaryTermTargetPaymentArray[j]), 2);
                }
                // The secondary rated extra repeats the two primary steps with the secondary COI
                // rates, the secondary rating and the secondary benefit and term targets. The base
                // target is shared by both.
                AsHelper.Resize(ref clcnSecondaryRatedExtraArray, AsHelper.GetMinLength(secondaryCOIRateArray));
                for (int j = 0; j < clcnSecondaryRatedExtraArray.Count; j++)
                {
                    clcnSecondaryRatedExtraArray[j] = AsHelper.Round((double)secondaryCOIRateArray[j] * clcnSecondaryTableRatingValue * 0.01, 6);
                }
                AsHelper.Resize(ref clcnSecondaryRatedExtraArray, AsHelper.GetMinLength(clcnSecondaryRatedExtraArray, clcnBaseTargetPaymentArray, clcnSecondaryBenefitTargetPaymentArray, clcnSecondaryTermTargetPaymentArray));
                for (int j = 0; j < clcnSecondaryRatedExtraArray.Count; j++)
                {
                    clcnSecondaryRatedExtraArray[j] = AsHelper.Round((double)clcnSecondaryRatedExtraArray[j] * ((double)clcnBaseTargetPaymentArray[j] + (double)clcnSecondaryBenefitTargetPaymentArray[j] + (double)clcnSecondaryTermTargetPaymentArray[j]), 2);
                }
                // Rated extras are added into the benefit targets before the fee is computed, so
                // the fee is charged on them as well.
                AsHelper.Resize(ref clcnPrimaryBenefitTargetPaymentArray, AsHelper.GetMinLength(clcnPrimaryBenefitTargetPaymentArray, clcnPrimaryRatedExtraArray));
                for (int j = 0; j < clcnPrimaryBenefitTargetPaymentArray.Count; j++)
                {
                    clcnPrimaryBenefitTargetPaymentArray[j] = (double)clcnPrimaryBenefitTargetPaymentArray[j] + (double)clcnPrimaryRatedExtraArray[j];
                }
                AsHelper.Resize(ref clcnSecondaryBenefitTargetPaymentArray, AsHelper.GetMinLength(clcnSecondaryBenefitTargetPaymentArray, clcnSecondaryRatedExtraArray));
                for (int j = 0; j < clcnSecondaryBenefitTargetPaymentArray.Count; j++)
                {
                    clcnSecondaryBenefitTargetPaymentArray[j] = (double)clcnSecondaryBenefitTargetPaymentArray[j] + (double)clcnSecondaryRatedExtraArray[j];
                }
                // Fee target = fee rate × (base + primary benefit + secondary benefit + term) /
                // 100, rounded to cents. For example, rate 1.5 on a total of 500 gives 7.5.
                AsHelper.Resize(ref clcnFeeTargetPaymentArray, AsHelper.GetMinLength(clcnIGLFeeRateArray, clcnBaseTargetPaymentArray, clcnPrimaryBenefitTargetPaymentArray, clcnSecondaryBenefitTargetPaymentArray, clcnTermTargetPaymentArray));
                for (int j = 0; j < clcnFeeTargetPaymentArray.Count; j++)
                {
                    clcnFeeTargetPaymentArray[j] = AsHelper.Round((double)clcnIGLFeeRateArray[j] * (((double)clcnBaseTargetPaymentArray[j] + (double)clcnPrimaryBenefitTargetPaymentArray[j] + (double)clcnSecondaryBenefitTargetPaymentArray[j] + (double)clcnTermTargetPaymentArray[j]) / 100), 2);
                }
                // The benefit target joins both benefit targets with the fee. The total target
                // then adds base, term and benefit; it is the divisor used in the pro-rata
                // commission formulas below.
                AsHelper.Resize(ref clcnBenefitTargetPaymentArray, AsHelper.GetMinLength(clcnPrimaryBenefitTargetPaymentArray, clcnSecondaryBenefitTargetPaymentArray, clcnFeeTargetPaymentArray));
                for (int j = 0; j < clcnBenefitTargetPaymentArray.Count; j++)
                {
                    clcnBenefitTargetPaymentArray[j] = (double)clcnPrimaryBenefitTargetPaymentArray[j] + (double)clcnSecondaryBenefitTargetPaymentArray[j] + (double)clcnFeeTargetPaymentArray[j];
                }
                AsHelper.Resize(ref clcnTotalTargetPaymentArray, AsHelper.GetMinLength(clcnBaseTargetPaymentArray, clcnTermTargetPaymentArray, clcnBenefitTargetPaymentArray));
                for (int j = 0; j < clcnTotalTargetPaymentArray.Count; j++)
                {
                    clcnTotalTargetPaymentArray[j] = (double)clcnBaseTargetPaymentArray[j] + (double)clcnTermTargetPaymentArray[j] + (double)clcnBenefitTargetPaymentArray[j];
                }
                // All premiums per year are the fund value deposits plus the suck-in amounts, both
                // read from the output collection. Their length sets how many years the commission
                // loop runs.
                List<double?> clcnTempArray = new List<double?>(AsHelper.ToInt(0));
                clcnTempArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(0)));
                clcnTempArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueDepositsArrayKey");
                List<double?> clcnYearlyFundValueArray = new List<double?>(AsHelper.ToInt(0));
                clcnYearlyFundValueArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(0)));
                clcnYearlyFundValueArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
                List<double?> clcnYearlySuckInArray = new List<double?>(AsHelper.ToInt(0));
                clcnYearlySuckInArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(0)));
                clcnYearlySuckInArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlySuckInArrayKey");
                List<double?> clcnYearlyAllPremiumsArray = new List<double?>(AsHelper.ToInt(0));
                clcnYearlyAllPremiumsArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(0)));
                AsHelper.Resize(ref clcnYearlyAllPremiumsArray, AsHelper.GetMinLength(clcnTempArray, clcnYearlySuckInArray));
                for (int j = 0; j < clcnYearlyAllPremiumsArray.Count; j++)
                {
                    clcnYearlyAllPremiumsArray[j] = (double)clcnTempArray[j] + (double)clcnYearlySuckInArray[j];
                }
                // The commission rate lists start as 100 zeros. When no segment supplies a given
                // rate, its commission part is 0 for every year.
                int segmentArraysLength = AsHelper.ToInt(100);
                List<double?> clcnPrimaryBaseCommissionRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                clcnPrimaryBaseCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> clcnSecondaryBaseCommissionRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                clcnSecondaryBaseCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> clcnPrimaryTermCommissionRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                clcnPrimaryTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> clcnPrimaryAdditionalTermCommissionRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                clcnPrimaryAdditionalTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> clcnSecondaryTermCommissionRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                clcnSecondaryTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> clcnSecondaryAdditionalTermCommissionRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                clcnSecondaryAdditionalTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> clcnRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                clcnRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> assetCommissionRateArray = new List<double?>(AsHelper.ToInt(segmentArraysLength));
                assetCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(segmentArraysLength)));
                List<double?> auxiliaryCommissionArray = new List<double?>();
                List<double?> rateArrayA = new List<double?>();
                string segmentRateCriteriaValue1 = string.Empty;
                int clcnSegmentOwnerIndex = 0;

                // Second walk. It chooses the rules map the same way as the first walk, then
                // fetches commission rate arrays: base, asset and excess-payment rates for
                // clcnMethodIV segments, and term rates for the flat-extra and SUL90 codes.
                foreach (SegmentDcl segmentObj in illusCtx.Policy.Segments)
                {
                    segmentLevelSegmentGuid = Convert.ToString(AsHelper.GetProperty(segmentObj, "ProductCode"));
                    segmentLevelPolicyGuid = Convert.ToString(AsHelper.GetProperty(segmentObj, "PolicyGUID"));
                    clcnSegmentGUIDValue = Convert.ToString(AsHelper.GetProperty(segmentObj, "SegmentGUID"));
                    clcnSegmentULSegmentCalculationRulesMapKey = "ULSegmentCalculationRulesMap_" + clcnSegmentGUIDValue;
                    clcnSegmentCOITypeSwitchKey = "COITypeSwitch_" + clcnSegmentGUIDValue;
                    clcnSegmentSELICTypeSwitchValue = Convert.ToString(AsHelper.ItemAtIndex(clcnInputArraysCollection, clcnSegmentCOITypeSwitchKey));
                    if (clcnSegmentSELICTypeSwitchValue != clcnNANACode)
                    {
                        clcnSegmentULSegmentCalculationRulesMapKey = "OriginalULSegmentCalculationRulesMap_" + clcnSegmentGUIDValue;
                    }
                    clcnULSegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnSegmentULSegmentCalculationRulesMapKey);
                    clcnULSegmentCOIStructureCriteriaValue = Convert.ToString(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "COIStructureFromMap"));
                    clcnULSegmentRateDescriptionPrefixCriteriaValue = Convert.ToString(AsHelper.ItemAtIndex(clcnULSegmentCalculationRulesMap, "RateDescriptionPrefixFromMap"));
                    // The commission tables are looked up with YRT100 treated as YRT85, so both
                    // structures get the same base and term commission rates.
                    if (clcnULSegmentCOIStructureCriteriaValue == "YRT100")
                    {
                        clcnULSegmentCOIStructureCriteriaValue = Convert.ToString("YRT85");
                    }
                    // For clcnMethodIV segments, base commission rates come from one of two tables
                    // chosen by prefix. Each uses the COI structure as its "CommissionCriteria".
                    if (segmentLevelSegmentGuid == clcnMethodIV)
                    {
                        if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_YRT" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_LVL")
                        {
                            segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SULP_COMM");
                            ratesArrayLength = AsHelper.ToInt(100);
                            rateArrayA = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                            rateArrayA.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                            using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                            {
                                clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", clcnULSegmentCOIStructureCriteriaValue);
                                rateArrayA = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                            }
                            // Here the owner position is this segment's index in the base-segment
                            // GUID array, not an owner lookup in the customers array. Index 0
                            // fills the primary base rates and index 1 the secondary ones.
                            clcnSegmentOwnerIndex = AsHelper.ToInt(AsHelper.IndexOf(policyLevelSegmentGuidArray, clcnSegmentGUIDValue));
                            if (clcnSegmentOwnerIndex == 0)
                            {
                                AsHelper.Resize(ref clcnPrimaryBaseCommissionRateArray, AsHelper.GetMinLength(rateArrayA));
                                for (int j = 0; j < clcnPrimaryBaseCommissionRateArray.Count; j++)
                                {
                                    clcnPrimaryBaseCommissionRateArray[j] = (double)rateArrayA[j];
                                }
                            }
                            if (clcnSegmentOwnerIndex == 1)
                            {
                                AsHelper.Resize(ref clcnSecondaryBaseCommissionRateArray, AsHelper.GetMinLength(rateArrayA));
                                for (int j = 0; j < clcnSecondaryBaseCommissionRateArray.Count; j++)
                                {
                                    clcnSecondaryBaseCommissionRateArray[j] = (double)rateArrayA[j];
                                }
                            }
                        }
                        // Without a base prefix the other commission table is used; the primary
                        // and secondary assignment by index works the same way.
                        if (clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_YRT" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_LVL")
                        {
                            segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_COMM");
                            ratesArrayLength = AsHelper.ToInt(100);
                            rateArrayA = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                            rateArrayA.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                            using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                            {
                                clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", clcnULSegmentCOIStructureCriteriaValue);
                                rateArrayA = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                            }
                            clcnSegmentOwnerIndex = AsHelper.ToInt(AsHelper.IndexOf(policyLevelSegmentGuidArray, clcnSegmentGUIDValue));
                            if (clcnSegmentOwnerIndex == 0)
                            {
                                AsHelper.Resize(ref clcnPrimaryBaseCommissionRateArray, AsHelper.GetMinLength(rateArrayA));
                                for (int j = 0; j < clcnPrimaryBaseCommissionRateArray.Count; j++)
                                {
                                    clcnPrimaryBaseCommissionRateArray[j] = (double)rateArrayA[j];
                                }
                            }
                            if (clcnSegmentOwnerIndex == 1)
                            {
                                AsHelper.Resize(ref clcnSecondaryBaseCommissionRateArray, AsHelper.GetMinLength(rateArrayA));
                                for (int j = 0; j < clcnSecondaryBaseCommissionRateArray.Count; j++)
                                {
                                    clcnSecondaryBaseCommissionRateArray[j] = (double)rateArrayA[j];
                                }
                            }
                        }
                        // Asset commission rates are fetched only for the base prefixes. For other
                        // segments they stay at 0, so asset commission is 0.
                        if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_YRT" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_LVL")
                        {
                            segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SULP_COMM");
                            segmentRateCriteriaValue1 = Convert.ToString("Asset");
                            ratesArrayLength = AsHelper.ToInt(100);
                            assetCommissionRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                            assetCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                            using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                            {
                                clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", segmentRateCriteriaValue1);
                                assetCommissionRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                            }
                        }
                        // Excess-payment rates come from the table matching the prefix, under the
                        // "Excess_Payments" criterion. They pay on premium above target and also
                        // reduce the base commission for withdrawals and dump-outs.
                        if (clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_YRT" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE" || clcnULSegmentRateDescriptionPrefixCriteriaValue == "SELDEVEX_SULP_BASE_LVL")
                        {
                            segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SULP_COMM");
                            segmentRateCriteriaValue1 = Convert.ToString("Excess_Payments");
                            ratesArrayLength = AsHelper.ToInt(100);
                            auxiliaryCommissionArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                            auxiliaryCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                            using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                            {
                                clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", segmentRateCriteriaValue1);
                                auxiliaryCommissionArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                            }
                        }
                        if (clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_YRT" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE" && clcnULSegmentRateDescriptionPrefixCriteriaValue != "SELDEVEX_SULP_BASE_LVL")
                        {
                            segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_COMM");
                            segmentRateCriteriaValue1 = Convert.ToString("Excess_Payments");
                            ratesArrayLength = AsHelper.ToInt(100);
                            auxiliaryCommissionArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                            auxiliaryCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                            using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                            {
                                clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", segmentRateCriteriaValue1);
                                auxiliaryCommissionArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                            }
                        }
                    }
                    // Term commission rates follow the same owner lookup as the first walk: first
                    // owner GUID, then its position in the customers array, where 0 means primary
                    // and 1 means secondary.
                    if (segmentLevelSegmentGuid == clcnACCELFLATEXTRACOIProductCode || segmentLevelSegmentGuid == clcnSUL90SegmentSubType)
                    {
                        clcnOwnersGUIDArrayKey = "SegmentOwnersGUIDArray_" + clcnSegmentGUIDValue;
                        clcnOwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
                        clcnOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                        clcnOwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, clcnOwnersGUIDArrayKey);
                        clcnOwnerGUIDValue = Convert.ToString(AsHelper.ItemAtIndex(clcnOwnersGUIDArray, clcnZeroIntegerValue));
                        clcnIndexOfInsuredValue = AsHelper.ToInt(AsHelper.IndexOf(clcnCustomersGUIDArray, clcnOwnerGUIDValue));
                        if (clcnIndexOfInsuredValue == 0)
                        {
                            if (segmentLevelSegmentGuid == clcnACCELFLATEXTRACOIProductCode)
                            {
                                segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_COMM");
                                ratesArrayLength = AsHelper.ToInt(100);
                                clcnPrimaryTermCommissionRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                                clcnPrimaryTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                                using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", clcnULSegmentCOIStructureCriteriaValue);
                                    clcnPrimaryTermCommissionRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                                }
                            }
                            if (segmentLevelSegmentGuid == clcnSUL90SegmentSubType)
                            {
                                segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_COMM");
                                ratesArrayLength = AsHelper.ToInt(100);
                                clcnPrimaryAdditionalTermCommissionRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                                clcnPrimaryAdditionalTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                                using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", clcnULSegmentCOIStructureCriteriaValue);
                                    clcnPrimaryAdditionalTermCommissionRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                                }
                            }
                        }
                        if (clcnIndexOfInsuredValue == 1)
                        {
                            if (segmentLevelSegmentGuid == clcnACCELFLATEXTRACOIProductCode)
                            {
                                segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_COMM");
                                ratesArrayLength = AsHelper.ToInt(100);
                                clcnSecondaryTermCommissionRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                                clcnSecondaryTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                                using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", clcnULSegmentCOIStructureCriteriaValue);
                                    clcnSecondaryTermCommissionRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                                }
                            }
                            if (segmentLevelSegmentGuid == clcnSUL90SegmentSubType)
                            {
                                segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_COMM");
                                ratesArrayLength = AsHelper.ToInt(100);
                                clcnSecondaryAdditionalTermCommissionRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                                clcnSecondaryAdditionalTermCommissionRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                                using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                                {
                                    clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", clcnULSegmentCOIStructureCriteriaValue);
                                    clcnSecondaryAdditionalTermCommissionRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                                }
                            }
                        }
                    }
                }
                // Benefit commission rates are fetched once for the policy, and only when the
                // coverage-options GUID array is not empty. With no coverage options, benefit
                // commission is 0 for every year.
                List<string> clcnCovOptionsSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
                clcnCovOptionsSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                clcnCovOptionsSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(clcnSegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");
                int clcnCovOptionsSegmentsGUIDArrayLength = clcnCovOptionsSegmentsGUIDArray.Count;
                if (clcnCovOptionsSegmentsGUIDArrayLength > clcnZeroIntegerValue)
                {
                    clcnULSegmentCOIStructureCriteriaValue = Convert.ToString("Benefits");
                    segmentRateTableProductCodeValue = Convert.ToString("SELDEVEX_SUL_COMM");
                    ratesArrayLength = AsHelper.ToInt(100);
                    clcnRateArray = new List<double?>(AsHelper.ToInt(ratesArrayLength));
                    clcnRateArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(ratesArrayLength)));
                    using (RateRequest clcnSegmentIndividualQXRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(segmentRateTableProductCodeValue, clcnIllustratedDate.Value, clcnIllustratedDate.Value))
                    {
                        clcnSegmentIndividualQXRateRequest.RateCriteria.SetCriteriaFromMapping("CommissionCriteria", clcnULSegmentCOIStructureCriteriaValue);
                        clcnRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(clcnSegmentIndividualQXRateRequest, clcnMortalityRateTableID, ratesArrayLength);
                    }
                }

                // The loop length is the all-premiums list length. The other per-year inputs are
                // read at the same index through ItemAtIndex, even though some of them were
                // resized to other lengths.
                int clcnYearlyTargetPaymentsLength = clcnYearlyAllPremiumsArray.Count;
                List<double?> clcnBaseCommissionArray = new List<double?>(AsHelper.ToInt(clcnYearlyTargetPaymentsLength));
                clcnBaseCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnYearlyTargetPaymentsLength)));
                List<double?> clcnBenefitCommissionArray = new List<double?>(AsHelper.ToInt(clcnYearlyTargetPaymentsLength));
                clcnBenefitCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnYearlyTargetPaymentsLength)));
                List<double?> clcnTermCommissionArray = new List<double?>(AsHelper.ToInt(clcnYearlyTargetPaymentsLength));
                clcnTermCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnYearlyTargetPaymentsLength)));
                List<double?> clcnAssetCommissionArray = new List<double?>(AsHelper.ToInt(clcnYearlyTargetPaymentsLength));
                clcnAssetCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnYearlyTargetPaymentsLength)));
                List<double?> clcnTotalCommissionArray = new List<double?>(AsHelper.ToInt(clcnYearlyTargetPaymentsLength));
                clcnTotalCommissionArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnYearlyTargetPaymentsLength)));
                List<double?> clcnTotalPolicyCompensationArray = new List<double?>(AsHelper.ToInt(clcnYearlyTargetPaymentsLength));
                clcnTotalPolicyCompensationArray.AddRange(Enumerable.Repeat<double?>(new double?(clcnZeroDoubleValue), AsHelper.ToInt(clcnYearlyTargetPaymentsLength)));

                // The four commission amounts are declared outside the loop. A year in which no
                // branch below assigns one keeps the value left from the previous year.
                double baseCommissionAmount = clcnZeroDoubleValue;
                double benefitCommissionAmount = clcnZeroDoubleValue;
                double termCommissionAmount = clcnZeroDoubleValue;
                double assetCommissionAmount = clcnZeroDoubleValue;
                double allPremiumsAmount;
                double targetPremiumAmount;
                double primaryBaseTargetAmount;
                double secondaryBaseTargetAmount;
                double primaryBaseCommissionRate;
                double secondaryBaseCommissionRate;
                double benefitCommissionRate;
                double benefitTargetAmount;
                double assetCommissionRate;
                double yearlyFundValueData;
                double primaryTermTargetAmount;
                double primaryAdditionalTermTargetAmount;
                double secondaryTermTargetAmount;
                double secondaryAdditionalTermTargetAmount;
                double primaryTermCommissionRate;
                double primaryAdditionalTermCommissionRate;
                double secondaryTermCommissionRate;
                double secondaryAdditionalTermCommissionRate;
                double excessPaymentsCommissionRate;
                double primaryBaseCommission;
                double secondaryBaseCommission;
                double primaryTermCommission;
                double primaryAdditionalTermCommission;
                double secondaryTermCommission;
                double secondaryAdditionalTermCommission;
                double withdrawalImpactAmount;
                double preTestDumpOutAmount;
                double previousYearNonExemptAmount;
                double previousYearFundValue;
                double clcnTruncatedValue;
                for (clcnCounter = 0; clcnCounter < clcnYearlyTargetPaymentsLength; clcnCounter++)
                {
                    clcnCounter0 = clcnCounter;
                    allPremiumsAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnYearlyAllPremiumsArray, clcnCounter0));
                    targetPremiumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnTotalTargetPaymentArray, clcnCounter0));
                    primaryBaseTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnPrimaryTermCommissionLevelCostRate, clcnCounter0));
                    secondaryBaseTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSecondaryTermCommissionLevelCostRate, clcnCounter0));
                    primaryBaseCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnPrimaryBaseCommissionRateArray, clcnCounter0));
                    secondaryBaseCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSecondaryBaseCommissionRateArray, clcnCounter0));
                    benefitCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnRateArray, clcnCounter0));
                    benefitTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnBenefitTargetPaymentArray, clcnCounter0));
                    assetCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(assetCommissionRateArray, clcnCounter0));
                    yearlyFundValueData = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnYearlyFundValueArray, clcnCounter0));
                    primaryTermTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentTotalPrimaryTermCOIArray, clcnCounter0));
                    primaryAdditionalTermTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentTotalPrimaryAdditionalTermCOIArray, clcnCounter0));
                    secondaryTermTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentTotalSecondaryTermCOIArray, clcnCounter0));
                    secondaryAdditionalTermTargetAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentTotalSecondaryAdditionalTermCOIArray, clcnCounter0));
                    primaryTermCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnPrimaryTermCommissionRateArray, clcnCounter0));
                    primaryAdditionalTermCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnPrimaryAdditionalTermCommissionRateArray, clcnCounter0));
                    secondaryTermCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSecondaryTermCommissionRateArray, clcnCounter0));
                    secondaryAdditionalTermCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnSecondaryAdditionalTermCommissionRateArray, clcnCounter0));
                    excessPaymentsCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(auxiliaryCommissionArray, clcnCounter0));
                    // With a zero target, base, benefit and term commissions start at 0. If
                    // premiums are positive, the excess branch below still runs, because any
                    // positive premium exceeds a zero target, and all of that premium is paid at
                    // the excess rate.
                    if (targetPremiumAmount == clcnZeroDoubleValue)
                    {
                        baseCommissionAmount = clcnZeroDoubleValue;
                        benefitCommissionAmount = clcnZeroDoubleValue;
                        termCommissionAmount = clcnZeroDoubleValue;
                    }
                    // When premiums are at most the target, each part earns its share of what was
                    // paid: part target / total target × premiums × rate / 100. For example, 800 /
                    // 1000 × 500 × 50 / 100 = 200.
                    if (allPremiumsAmount <= targetPremiumAmount && targetPremiumAmount > clcnZeroDoubleValue)
                    {
                        primaryBaseCommission = primaryBaseTargetAmount / targetPremiumAmount * allPremiumsAmount * primaryBaseCommissionRate / 100;
                        secondaryBaseCommission = secondaryBaseTargetAmount / targetPremiumAmount * allPremiumsAmount * secondaryBaseCommissionRate / 100;
                        baseCommissionAmount = primaryBaseCommission + secondaryBaseCommission;
                        benefitCommissionAmount = benefitTargetAmount / targetPremiumAmount * allPremiumsAmount * benefitCommissionRate / 100;
                        primaryTermCommission = primaryTermTargetAmount / targetPremiumAmount * allPremiumsAmount * primaryTermCommissionRate / 100;
                        primaryAdditionalTermCommission = primaryAdditionalTermTargetAmount / targetPremiumAmount * allPremiumsAmount * primaryAdditionalTermCommissionRate / 100;
                        secondaryTermCommission = secondaryTermTargetAmount / targetPremiumAmount * allPremiumsAmount * secondaryTermCommissionRate / 100;
                        secondaryAdditionalTermCommission = secondaryAdditionalTermTargetAmount / targetPremiumAmount * allPremiumsAmount * secondaryAdditionalTermCommissionRate / 100;
                        termCommissionAmount = primaryTermCommission + primaryAdditionalTermCommission + secondaryTermCommission + secondaryAdditionalTermCommission;
                    }
                    // When premiums exceed the target, each part earns its full target × rate /
                    // 100. The amount above target then adds to base commission at the
                    // excess-payment rate.
                    if (allPremiumsAmount > targetPremiumAmount)
                    {
                        primaryBaseCommission = primaryBaseTargetAmount * primaryBaseCommissionRate / 100;
                        secondaryBaseCommission = secondaryBaseTargetAmount * secondaryBaseCommissionRate / 100;
                        baseCommissionAmount = primaryBaseCommission + secondaryBaseCommission;
                        benefitCommissionAmount = benefitTargetAmount * benefitCommissionRate / 100;
                        primaryTermCommission = primaryTermTargetAmount * primaryTermCommissionRate / 100;
                        primaryAdditionalTermCommission = primaryAdditionalTermTargetAmount * primaryAdditionalTermCommissionRate / 100;
                        secondaryTermCommission = secondaryTermTargetAmount * secondaryTermCommissionRate / 100;
                        secondaryAdditionalTermCommission = secondaryAdditionalTermTargetAmount * secondaryAdditionalTermCommissionRate / 100;
                        termCommissionAmount = primaryTermCommission + primaryAdditionalTermCommission + secondaryTermCommission + secondaryAdditionalTermCommission;
                        // For example, a base part of 800 at rate 50 gives 400. Premiums 1500
                        // against target 1000 add 500 × 2 / 100 = 10, so base commission is 410.
                        baseCommissionAmount = baseCommissionAmount + (allPremiumsAmount - targetPremiumAmount) * excessPaymentsCommissionRate / 100;
                    }
                    // Withdrawal impact, pre-test dump-out (held in _preTestDumpIn) and last
                    // year's non-exempt amount are charged back against base commission at the
                    // excess-payment rate.
                    withdrawalImpactAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(_withdrawalImpactFacepmount, clcnCounter0));
                    preTestDumpOutAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(_preTestDumpIn, clcnCounter0));
                    previousYearNonExemptAmount = clcnZeroDoubleValue;
                    // Year 0 has no previous year, so its non-exempt charge-back is 0.
                    if (clcnCounter0 > clcnZeroIntegerValue)
                    {
                        previousYearNonExemptAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(_nonExemptAmount, clcnCounter0 - 1));
                    }
                    // For example, withdrawal impact 200, no dump-out and a prior non-exempt
                    // amount of 300 at rate 2 take 10 off the base commission. The result can fall
                    // below 0.
                    baseCommissionAmount = baseCommissionAmount - (withdrawalImpactAmount + preTestDumpOutAmount + previousYearNonExemptAmount) * excessPaymentsCommissionRate / 100;
                    // In year 0 the asset commission uses half the year's fund value, floored at
                    // 0. For example, 10000 at rate 0.25 gives 10000 / 2 × 0.25 / 100 = 12.5.
                    if (clcnCounter0 == clcnZeroIntegerValue)
                    {
                        assetCommissionAmount = AsHelper.MaxOf(clcnZeroDoubleValue, yearlyFundValueData / 2 * assetCommissionRate / 100);
                    }
                    // Later years average this year's and last year's fund values, each floored at
                    // 0 first. For example, 10000 and 8000 at rate 0.25 give 9000 × 0.0025 = 22.5.
                    if (clcnCounter0 > clcnZeroIntegerValue)
                    {
                        previousYearFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnYearlyFundValueArray, clcnCounter0 - 1));
                        assetCommissionAmount = AsHelper.MaxOf(clcnZeroDoubleValue, yearlyFundValueData) + AsHelper.MaxOf(clcnZeroDoubleValue, previousYearFundValue);
                        assetCommissionAmount = assetCommissionAmount / 2 * assetCommissionRate / 100;
                    }
                    // Each amount is rounded down to a whole number. Truncation handles positive
                    // values; a negative non-whole value is truncated after subtracting 1. For
                    // example, -12.3 gives -13, -5 stays -5 and 22.5 gives 22.
                    clcnTruncatedValue = AsHelper.TruncateNumber(baseCommissionAmount, 0);
                    if (baseCommissionAmount < clcnZeroDoubleValue && clcnTruncatedValue != baseCommissionAmount)
                    {
                        clcnTruncatedValue = AsHelper.TruncateNumber(baseCommissionAmount - clcnRateAdjustmentFactor, 0);
                    }
                    baseCommissionAmount = clcnTruncatedValue;
                    clcnTruncatedValue = AsHelper.TruncateNumber(benefitCommissionAmount, 0);
                    if (benefitCommissionAmount < clcnZeroDoubleValue && clcnTruncatedValue != benefitCommissionAmount)
                    {
                        clcnTruncatedValue = AsHelper.TruncateNumber(benefitCommissionAmount - clcnRateAdjustmentFactor, 0);
                    }
                    benefitCommissionAmount = clcnTruncatedValue;
                    clcnTruncatedValue = AsHelper.TruncateNumber(termCommissionAmount, 0);
                    if (termCommissionAmount < clcnZeroDoubleValue && clcnTruncatedValue != termCommissionAmount)
                    {
                        clcnTruncatedValue = AsHelper.TruncateNumber(termCommissionAmount - clcnRateAdjustmentFactor, 0);
                    }
                    termCommissionAmount = clcnTruncatedValue;
                    clcnTruncatedValue = AsHelper.TruncateNumber(assetCommissionAmount, 0);
                    if (assetCommissionAmount < clcnZeroDoubleValue && clcnTruncatedValue != assetCommissionAmount)
                    {
                        clcnTruncatedValue = AsHelper.TruncateNumber(assetCommissionAmount - clcnRateAdjustmentFactor, 0);
                    }
                    assetCommissionAmount = clcnTruncatedValue;
                    // The rounded amounts are stored at this year's index. The lists were created
                    // with one zero per year, so every index in the loop exists.
                    clcnBaseCommissionArray[clcnCounter0] = new double?(baseCommissionAmount);
                    clcnBenefitCommissionArray[clcnCounter0] = new double?(benefitCommissionAmount);
                    clcnTermCommissionArray[clcnCounter0] = new double?(termCommissionAmount);
                    clcnAssetCommissionArray[clcnCounter0] = new double?(assetCommissionAmount);
                }
                // The total commission per year adds the base, benefit, term and asset amounts.
                // Because all four lists have the loop length, no year is lost in the resize.
                AsHelper.Resize(ref clcnTotalCommissionArray, AsHelper.GetMinLength(clcnBaseCommissionArray, clcnBenefitCommissionArray, clcnTermCommissionArray, clcnAssetCommissionArray));
                for (int j = 0; j < clcnTotalCommissionArray.Count; j++)
                {
                    clcnTotalCommissionArray[j] = (double)clcnBaseCommissionArray[j] + (double)clcnBenefitCommissionArray[j] + (double)clcnTermCommissionArray[j] + (double)clcnAssetCommissionArray[j];
                }
                // Policy compensation starts as a copy of the total commission. Only its first
                // year is then changed by the override; every later year matches the total
                // commission.
                clcnTotalPolicyCompensationArray = AsHelper.DeepClone(clcnTotalCommissionArray);
                // The override rate comes from the input arrays collection and is also written to
                // the output. This lets later steps read the same value that was applied here.
                clcnCommissionOverrideRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnInputArraysCollection, "CommissionOverrideRateKey"));
                int clcnTotalPolicyCompensationArrayLength = clcnTotalCommissionArray.Count;
                double totalCommissionAmount = clcnZeroDoubleValue;
                if (clcnTotalPolicyCompensationArrayLength > clcnZeroIntegerValue)
                {
                    totalCommissionAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(clcnTotalCommissionArray, clcnZeroIntegerValue));
                }
                // The first year's total is raised by the override and truncated. For example,
                // 1234 with override 0.05 gives 1295.7 and then 1295. This uses plain truncation,
                // without the step for negative values applied above.
                totalCommissionAmount = totalCommissionAmount * (1 + clcnCommissionOverrideRate);
                totalCommissionAmount = AsHelper.TruncateNumber(totalCommissionAmount, 0);
                // An empty total list, for example when no premium years exist, leaves the
                // compensation list empty and skips the write.
                if (clcnTotalPolicyCompensationArrayLength > clcnZeroIntegerValue)
                {
                    clcnTotalPolicyCompensationArray[clcnZeroIntegerValue] = new double?(totalCommissionAmount);
                }
                // The same eight keys as in the zero-fill branch are written. Any earlier values
                // under these keys in the output collection are replaced.
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalTargetPaymentArrayKey", clcnTotalTargetPaymentArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BaseCommissionArrayKey", clcnBaseCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "BenefitCommissionArrayKey", clcnBenefitCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TermCommissionArrayKey", clcnTermCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "AssetCommissionArrayKey", clcnAssetCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalCommissionArrayKey", clcnTotalCommissionArray);
                AsHelper.CollectionSetValue(OutputArraysCollection, "CommissionOverrideRateKey", clcnCommissionOverrideRate);
                AsHelper.CollectionSetValue(OutputArraysCollection, "TotalPolicyCompensationArrayKey", clcnTotalPolicyCompensationArray);
            }
    
            // The dictionary that came in is returned, now holding any writes made above. Callers
            // that keep the original reference see the same changes.
            return OutputArraysCollection;
        }
    }
}
