/*
 * Works out the yearly and monthly ROPD premiums for an illustration and stores them in
 * PremiumsDataCollection, together with the COI rate array they came from. Execute first reads the
 * year count, the base COI trigger array and the base amount from the input collections.
 * ExecutingTrialSolveKey then decides where the rate array comes from: when it is 0 the array is
 * computed by Function_CIIIllustrationCalcROPDCOIRateArray, and when it is 1 the array already in
 * PremiumsDataCollection is reused. Each year's premium is the rate per thousand of BaseAmount,
 * scaled by that year's trigger and rounded to cents, and each monthly figure is that premium
 * times AARateValue, rounded again. The three arrays are written back under their keys, and the
 * same dictionary the caller passed in is returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>To calculate ROPD premium for Riders</summary>
    public static class Function_CIIIllustrationCalcROPDPremium
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and used for every
        /// conversion, lookup, resize and rounding below, so the kernel must have an IAsHelper
        /// binding before Execute first runs.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper
            = Ninject
                .ResolutionExtensions
                .Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>(FendeVan
                                                                                       .Engine
                                                                                       .Library
                                                                                       .Infrastructure
                                                                                       .Ninject
                                                                                       .NinjectKernelHelper
                                                                                       .GetKernel
                                                                                       ());

        /// <param name="illusCtx">IllustrationContext provides easy access to the various information that may be needed during calculation.</param>
        /// <param name="IllustrationInputDataCollection"><para>- Key: IllustrationStateKey | Value: Provides input to be illustrated</para><para>- Key: IllustrationEffectiveDateKey | Value: Provides the effective date of the illustration</para><para>- Key: ProductStructureTemplateKey | Value: Provides product structure to be illustrated</para><para>- Key: BenefitDesignationKey | Value: Currency of benefit</para><para>- Key: IllustrationBasisKey | Value: Illustration basis</para><para>- Key: YearsToIllustrateKey | Value: Provides count of number of years to illustrate</para><para>- Key: MonthsToIllustrateKey | Value: Provides count of number of months to illustrate</para></param>
        /// <param name="SegmentsDataCollection"><para>- Key: BaseCOITriggerArrayKey | Value: CDB COI trigger</para><para>- Key: BaseAmountKey | Value: CDB amount</para></param>
        /// <param name="RolesDataCollection"><para>- Key: BaseIssueStateArrayKey | Value: Issue state</para></param>
        /// <param name="PremiumsDataCollection"><para>- Key: ExecutingTrialSolveKey | Value: Provides whether the premium needs to be calculated</para><para>- Key: ROPDCOIRateArrayKey | Value: Provides the COI charge to be used to calculate premiums</para></param>
        /// <returns>PremiumsDataCollection</returns>
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection, System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection, System.Collections.Generic.Dictionary<string, object> RolesDataCollection, System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection)
        {
            // Constants
            var LargeNumber = AsHelper.ToDouble(999999999999);
            var One = AsHelper.ToInt(1);
            var OneReal = AsHelper.ToDouble(1.0);
            // Zero is the fill value for the rate and premium arrays, so any year whose rate is
            // never overwritten stays at 0.0.
            var Zero = AsHelper.ToDouble(0.0);
            // ZeroInteger is the trial-solve flag value that makes Execute compute the rate array
            // itself.
            var ZeroInteger = AsHelper.ToInt(0);
            var NegativeOneInteger = AsHelper.ToInt(-1);
            var PI = AsHelper.ToDouble(3.141592);
            var ActuarialPresentValue = AsHelper.ToInt(2);
            var NA = System.Convert.ToString("NA");
            var NegativeOne = AsHelper.ToDouble(-1.0);
            var Checked = System.Convert.ToString("CHECKED");
            var Unchecked = System.Convert.ToString("UNCHECKED");
            var True = AsHelper.ToBool(true);
            var False = AsHelper.ToBool(false);
            var Illustrate = System.Convert.ToString("01");
            var DontIllustrate = System.Convert.ToString("00");
            // OneInt is the trial-solve flag value that makes Execute reuse the rate array stored
            // in PremiumsDataCollection; with any other flag value than 0 or 1 neither branch
            // runs, the rate array stays all zeros and every premium comes out as 0.00.
            var OneInt = AsHelper.ToInt(1);
            // ZeroInt gives the monthly array an empty starting size; its real length comes only
            // from the resize that follows it.
            var ZeroInt = AsHelper.ToInt(0);
            var Age100 = AsHelper.ToInt(100);
            var Age65 = AsHelper.ToInt(65);
            var Age60 = AsHelper.ToInt(60);
            var RiderEndMonth = AsHelper.ToInt(60);
            var RiderEndAge70 = AsHelper.ToInt(70);
            var Age70 = AsHelper.ToInt(70);
            var Age25 = AsHelper.ToInt(25);
            var IssueAge17 = AsHelper.ToInt(17);
            var IssueAge18 = AsHelper.ToInt(18);
            var Age16 = AsHelper.ToInt(16);
            // AARateValue is the factor that turns each annual ROPD premium into the monthly
            // figure, for example 150.00 × 0.09 = 13.50.
            var AARateValue = AsHelper.ToDouble(0.09);
            var MonthsInAYear = AsHelper.ToDouble(12.0);
            var SegmentCode37 = System.Convert.ToString("37");
            var SegmentCode01 = System.Convert.ToString("01");
            var SegmentCode35 = System.Convert.ToString("35");
            var SegmentCode20 = System.Convert.ToString("20");
            var SegmentCode07 = System.Convert.ToString("07");
            var SegmentCode00 = System.Convert.ToString("00");
            var Male = System.Convert.ToString("01");
            var Female = System.Convert.ToString("02");
            var Smoker0 = System.Convert.ToString("00");
            var Smoker1 = System.Convert.ToString("01");
            var Smoker2 = System.Convert.ToString("02");
            var ChildRateUP = System.Convert.ToString("01");
            var FlexibleCIIRateUP = System.Convert.ToString("02");
            var FlexibleCIIRateAddback = System.Convert.ToString("03");
            var FlexibleCIIRateEOP = System.Convert.ToString("04");
            var AARate = System.Convert.ToString("04");
            var BaseTypeCode76 = System.Convert.ToString("76");
            var BaseTypeCode77 = System.Convert.ToString("77");
            var BaseTypeCode71 = System.Convert.ToString("71");
            var BaseTypeCode69 = System.Convert.ToString("69");
            var BaseTypeCode72 = System.Convert.ToString("72");
            var Rider = System.Convert.ToString("01");
            var Base = System.Convert.ToString("02");
            var Charges = System.Convert.ToString("03");
            var COITypeBase = System.Convert.ToString("01");
            var COITypeAdditionalRider = System.Convert.ToString("02");
            var MaxFaceAmountUP65 = AsHelper.ToDouble(50000.0);
            var MaxFaceAmountUP60 = AsHelper.ToDouble(50000.0);
            var MaxFaceAmountUPMinus = AsHelper.ToDouble(50000.0);
            var MaxFaceAmountUP70Standard = AsHelper.ToDouble(100000.0);
            var MaxFaceAmountUP70Select = AsHelper.ToDouble(250000.0);
            var MaxFaceAmountUP70Preferred = AsHelper.ToDouble(500000.0);
            var MaxFaceAmountCombination65 = AsHelper.ToDouble(50000.0);
            var MaxFaceAmountCombination60 = AsHelper.ToDouble(100000.0);
            var RiderEndDurationAfterRider0L10 = AsHelper.ToInt(6);
            var RiderDurationAfterRider0L32 = AsHelper.ToInt(4);
            var SegmentCodeSELDEVEX_CII_T10_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
            var SegmentCodeSELDEVEX_CII_T75_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
            var SegmentCodeSELDEVEX_CII_T100_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
            var SegmentCodeSELDEVEX_CII_T75_LIMPAY15 = System.Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
            var SegmentCodeSELDEVEX_CII_T100_LIMPAY10 = System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
            var SegmentCodeSELDEVEX_CII_T100_LIMPAY15 = System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
            var MinusThree = AsHelper.ToDouble(-3);
            var MinusTwo = AsHelper.ToDouble(-2);
            var ValuationDateTable01 = System.Convert.ToString("01");
            var ValuationDateTable02 = System.Convert.ToString("02");
            var ValuationDateTable03 = System.Convert.ToString("03");
            var ValuationDateTable04 = System.Convert.ToString("04");
            var ValuationDateTable05 = System.Convert.ToString("05");
            // Constants

            // Local Variables
            var BasePolicyYear = AsHelper.ToInt(0);
            var BaseTargetPremiumPeriods = AsHelper.ToInt(11);
            // The year count sets the starting length and capacity of the trigger, rate and
            // premium arrays built below.
            var TOTALYEARS_TO_ILLUS = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearsToIllustrateKey"));
            var BaseCOITriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(TOTALYEARS_TO_ILLUS));
            BaseCOITriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0),AsHelper.ToInt(TOTALYEARS_TO_ILLUS)));
            // The zero-filled list built just above is replaced by the list stored under
            // BaseCOITriggerArrayKey, so the trigger array's length is whatever the segments
            // collection holds, not the year count; the cast throws InvalidCastException if the
            // stored value is of another type.
            BaseCOITriggerArray = (System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseCOITriggerArrayKey");
            var IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationEffectiveDateKey"));
            // BaseAmount is what the rate applies to per thousand, through the 0.001 factor in the
            // premium loop.
            var BaseAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseAmountKey"));
            var ROPDCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(TOTALYEARS_TO_ILLUS));
            // Default rate array, one 0.0 per illustrated year; it only receives real rates if one
            // of the two flag branches below runs.
            ROPDCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(Zero),AsHelper.ToInt(TOTALYEARS_TO_ILLUS)));
            // ExecutingTrialSolveKey chooses the source of the rate array: 0 computes it, 1 reads
            // the stored one.
            var ExecutingTrialSolve = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection,"ExecutingTrialSolveKey"));
            // Local Variables

            // Generated function call
            if (ExecutingTrialSolve == ZeroInteger)
            {
                // The rate function fills ROPDCOIRateArray through its ref parameter; that array,
                // not the value returned here, feeds the premium loop and is written back to
                // PremiumsDataCollection.
                var 
                  COIRateArrayROPD = 
                  Function_CIIIllustrationCalcROPDCOIRateArray
                    .Execute(illusCtx,
                      IllustrationInputDataCollection,SegmentsDataCollection,RolesDataCollection,
                      PremiumsDataCollection,
                      ref ROPDCOIRateArray); 
            }
            // Generated function call

            // Generated Input : PremiumsDataCollection.ROPDCOIRateArray
            if (ExecutingTrialSolve == OneInt)
            {
                // In trial-solve mode the rates already held under ROPDCOIRateArrayKey are read
                // back instead of recalculated; the cast throws InvalidCastException if the stored
                // value is not a List<double?>.
                ROPDCOIRateArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection,"ROPDCOIRateArrayKey");
            }
            // Generated Input : PremiumsDataCollection.ROPDCOIRateArray
            var 
              ROPDPremiumArray = 
              new System.Collections.Generic.List<double?>(AsHelper.ToInt(TOTALYEARS_TO_ILLUS));
            ROPDPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(Zero),
            AsHelper.ToInt(TOTALYEARS_TO_ILLUS))); 
            // The premium array is sized to the length AsHelper.GetMinLength reports for the rate
            // and trigger arrays, which keeps the loop's index inside both; with 10 rates and 8
            // triggers, eight premiums are produced.
            AsHelper.Resize(ref ROPDPremiumArray,
                            AsHelper.GetMinLength(ROPDCOIRateArray,BaseCOITriggerArray));
            for (int cnt = 0; cnt < ROPDPremiumArray.Count; cnt++)
            {
                // Premium per year is rate × BaseAmount × 0.001 × trigger, rounded to 2 places: a
                // rate of 1.5 on a BaseAmount of 100000 with trigger 1 gives 150.00, and a trigger
                // of 0 gives 0.00 for that year. A null entry in either array makes .Value throw
                // InvalidOperationException.
                ROPDPremiumArray[cnt] = AsHelper.Round(ROPDCOIRateArray[cnt].Value*BaseAmount*
                                               0.001*BaseCOITriggerArray[cnt].Value, 2);
            }
            // The monthly array starts empty and gets its length only from the resize to the
            // premium array's length, so it holds one entry per annual premium.
            var 
              MonthlyROPDPremiumArray = 
              new System.Collections.Generic.List<double?>(AsHelper.ToInt(ZeroInt));
            MonthlyROPDPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(Zero),
            AsHelper.ToInt(ZeroInt))); 
            AsHelper.Resize(ref MonthlyROPDPremiumArray,
                            AsHelper.GetMinLength(ROPDPremiumArray));
            for (int cnt = 0; cnt < MonthlyROPDPremiumArray.Count; cnt++)
            {
                // Each monthly figure is rounded from the already rounded annual premium, so
                // 150.00 gives 13.50 and 123.45 × 0.09 = 11.1105 gives 11.11.
                MonthlyROPDPremiumArray[cnt] = AsHelper.Round(ROPDPremiumArray[cnt].Value*AARateValue, 2);
            }
            // -----------------------------------------------------------------------------------------
            // Generated Output Mapping
            // PremiumsDataCollection.ROPDCOIRateArray
            AsHelper.CollectionSetValue(PremiumsDataCollection,"ROPDCOIRateArrayKey",ROPDCOIRateArray);
            // PremiumsDataCollection.ROPDPremiumArray
            AsHelper.CollectionSetValue(PremiumsDataCollection,"ROPDPremiumArrayKey",ROPDPremiumArray);
            // PremiumsDataCollection.MonthlyROPDPremiumArray
            AsHelper.CollectionSetValue(PremiumsDataCollection,"MonthlyROPDPremiumArrayKey",MonthlyROPDPremiumArray);

            // Generated Output Mapping

            return PremiumsDataCollection;
        }
    }
}
