/*
 * Builds the TDB COI charge array for an illustration and hands it back through the ref parameter
 * TDBCOIRateArray, while the method itself returns only the string "NA". Execute multiplies the
 * TDB and base COI trigger arrays year by year into a net amount at risk array. It then looks up a
 * single TDB rate from the rate cache, using the segment's gender, tobacco basis and issue age,
 * plus the rule set that Function_CIIIllustrationGetSegmentsRules returns for the segment short
 * name. Each year's charge is that one rate times the year's net amount at risk, rounded to 2
 * places. Whatever list the caller passed in is replaced by a new one, so the result must be read
 * from the caller's variable after the call.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    using System;

    /// <summary>
    /// To calculate TDB COI Rate Array
    /// </summary>
    public static class Function_CIIIllustrationCalcTDBCOIRateArray
    {
        /// <summary>
        /// Resolved once per class from the Ninject kernel; all conversions, lookups, array sizing
        /// and rounding below go through it.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper
            = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());

        /// <summary>
        /// To calculate TDB COI Rate Array
        /// </summary>
        /// <param name="illusCtx">IllustrationContext provides easy access to the various information that may be needed during calculation.</param>
        /// <param name="IllustrationInputDataCollection">
        /// <para>- Key: IllustrationStateKey | Value: Provides input to be illustrated</para>
        /// <para>- Key: IllustrationEffectiveDateKey | Value: Provides the effective date of the illustration</para>
        /// <para>- Key: ProductStructureTemplateKey | Value: Provides product structure to be illustrated</para>
        /// <para>- Key: BenefitDesignationKey | Value: Currency of benefit</para>
        /// <para>- Key: IllustrationBasisKey | Value: Illustration basis</para>
        /// <para>- Key: YearsToIllustrateKey | Value: Provides count of number of years to illustrate</para>
        /// <para>- Key: MonthsToIllustrateKey | Value: Provides count of number of months to illustrate</para>
        /// </param>
        /// <param name="SegmentsDataCollection">
        /// <para>- Key: BaseCOITriggerArrayKey | Value: CDB COI trigger</para>
        /// <para>- Key: TDBCOITriggerArrayKey | Value: TDB COI trigger</para>
        /// <para>- Key: TDBRateDescriptionKey | Value: TDB rate description</para>
        /// </param>
        /// <param name="RolesDataCollection">
        /// <para>- Key: BaseIssueStateArrayKey | Value: Issue state</para>
        /// </param>
        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection, System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection, System.Collections.Generic.Dictionary<string, object> RolesDataCollection, System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection, ref System.Collections.Generic.List<double?> TDBCOIRateArray)
        {
            // #Constants
            var LargeNumber = AsHelper.ToDouble(999999999999);
            var One         = AsHelper.ToInt(1);
            var OneReal     = AsHelper.ToDouble(1.0);
            // Zero fills the new charge array and seeds the rate value before the lookup assigns
            // it.
            var Zero        = AsHelper.ToDouble(0.0);
            var ZeroInteger = AsHelper.ToInt(0);
            var NegativeOneInteger = AsHelper.ToInt(-1);
            var PI = AsHelper.ToDouble(3.141592);
            var ActuarialPresentValue = AsHelper.ToInt(2);
            // NA is the method's only return value; the real output is the ref array.
            var NA = Convert.ToString("NA");
            var NegativeOne = AsHelper.ToDouble(-1.0);
            var Checked = System.Convert.ToString("CHECKED");
            var Unchecked = Convert.ToString("UNCHECKED");
            var True = AsHelper.ToBool(true);
            var False = AsHelper.ToBool(false);
            
            var Illustrate = Convert.ToString("01");
            var DontIllustrate = Convert.ToString("00");
            var OneInt = AsHelper.ToInt(1);
            var ZeroInt = AsHelper.ToInt(0);
            var Age100 = AsHelper.ToInt(100);
            var Age65 = AsHelper.ToInt(65);
            var Age60 = AsHelper.ToInt(60);
            var RiderEndMonth = AsHelper.ToInt(60);
            var RiderEndAge70 = AsHelper.ToInt(70);
            var Age70 = AsHelper.ToInt(70);
            var Age25 = AsHelper.ToInt(25);
            var IssueAge17 = AsHelper.ToInt(17);
            // IssueAge18 is the lower bound applied to the issue age before the rate lookup.
            var IssueAge18 = AsHelper.ToInt(18);
            var Age16 = AsHelper.ToInt(16);
            var AARateValue = AsHelper.ToDouble(0.09);
            var MonthsInAYear = AsHelper.ToDouble(12.0);
            var SegmentCode37 = Convert.ToString("37");
            var SegmentCode01 = Convert.ToString("01");
            var SegmentCode35 = Convert.ToString("35");
            var SegmentCode20 = Convert.ToString("20");
            var SegmentCode07 = Convert.ToString("07");
            var SegmentCode00 = Convert.ToString("00");
            var Male = Convert.ToString("01");
            var Female = Convert.ToString("02");
            var Smoker0 = Convert.ToString("00");
            var Smoker1 = Convert.ToString("01");
            var Smoker2 = Convert.ToString("02");
            var ChildRateUP = Convert.ToString("01");
            var FlexibleCIIRateUP = Convert.ToString("02");
            var FlexibleCIIRateAddback = Convert.ToString("03");
            var FlexibleCIIRateEOP = Convert.ToString("04");
            var AARate = Convert.ToString("04");
            var BaseTypeCode76 = Convert.ToString("76");
            var BaseTypeCode77 = Convert.ToString("77");
            var BaseTypeCode71 = Convert.ToString("71");
            var BaseTypeCode69 = Convert.ToString("69");
            var BaseTypeCode72 = Convert.ToString("72");
            var Rider = Convert.ToString("01");
            var Base = Convert.ToString("02");
            var Charges = Convert.ToString("03");
            var COITypeBase = Convert.ToString("01");
            var COITypeAdditionalRider = Convert.ToString("02");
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
            var SegmentCodeSELDEVEX_CII_T10_LIFEPAY = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
            var SegmentCodeSELDEVEX_CII_T75_LIFEPAY = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
            var SegmentCodeSELDEVEX_CII_T100_LIFEPAY = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
            var SegmentCodeSELDEVEX_CII_T75_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
            var SegmentCodeSELDEVEX_CII_T100_LIMPAY10 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
            var SegmentCodeSELDEVEX_CII_T100_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
            var MinusThree = AsHelper.ToDouble(-3);
            var MinusTwo = AsHelper.ToDouble(-2);
            // #Constants

            // #Local variables
            var TOTALYEARS_TO_ILLUS = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearsToIllustrateKey"));
            // The effective date is read through .Value when the rate request is created, so a
            // date that converts to no value makes that call throw.
            var IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationEffectiveDateKey"));
            var BaseCOITriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(TOTALYEARS_TO_ILLUS));
            BaseCOITriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0),
                                                                             AsHelper.ToInt(TOTALYEARS_TO_ILLUS)));
            // The zero-filled list is discarded; the base trigger array is the list
            // SegmentsDataCollection holds under BaseCOITriggerArrayKey, and the cast throws
            // InvalidCastException for any other stored type.
            BaseCOITriggerArray = (System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseCOITriggerArrayKey");
            var TDBCOITriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(TOTALYEARS_TO_ILLUS));
            TDBCOITriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0),
                                                                             AsHelper.ToInt(TOTALYEARS_TO_ILLUS)));
            // The TDB trigger array is replaced the same way, from TDBCOITriggerArrayKey.
            TDBCOITriggerArray = (System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection,"TDBCOITriggerArrayKey");
            var NetAmountAtRiskArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(TOTALYEARS_TO_ILLUS));
            NetAmountAtRiskArray.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0),
                                                                             AsHelper.ToInt(TOTALYEARS_TO_ILLUS)));
            // Net amount at risk is sized to the length AsHelper.GetMinLength reports for the two
            // trigger arrays, so a 10-entry TDB trigger array and an 8-entry base trigger array
            // give 8 entries.
            AsHelper.Resize(ref NetAmountAtRiskArray,
                            AsHelper.GetMinLength(TDBCOITriggerArray,BaseCOITriggerArray));
            for (int cnt = 0; cnt < NetAmountAtRiskArray.Count; cnt++)
            {
                // Integer product of the two triggers, so 1 × 1 = 1 and 1 × 0 = 0; a null entry
                // makes .Value throw InvalidOperationException.
                NetAmountAtRiskArray[cnt] = TDBCOITriggerArray[cnt].Value*BaseCOITriggerArray[cnt].Value;
            }
            // Assigning a new list to the ref parameter drops whatever the caller's variable held;
            // the caller's variable now refers to this zero-filled list.
            TDBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(TOTALYEARS_TO_ILLUS));
            TDBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(Zero),
                                                                             AsHelper.ToInt(TOTALYEARS_TO_ILLUS)));
            // The base segment's short name selects the rule set, and its values supply the
            // RateType, BaseType and COIType criteria for the lookup.
            var SelectRate = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentShortNameKey"));
            var RuleSet = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx,SelectRate);
            var RateSelectionCriterion = System.Convert.ToString(AsHelper.ItemAtIndex(RuleSet,"SelectRateFromMap"));
            var BaseType = System.Convert.ToString(AsHelper.ItemAtIndex(RuleSet,"BaseTypeFromMap"));
            var COIType = System.Convert.ToString(AsHelper.ItemAtIndex(RuleSet,"COITypeFromMap"));
            var Gender = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentEffGenderKey"));
            var Tobacco = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentEffTobaccoPremiumBasisKey"));
            var IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentEffIssueAgeKey"));
            // The issue age is combined with IssueAge18 through AsHelper.MaxOf and cast back to
            // int before it becomes the IssueAge criterion, so an issue age of 16 is looked up as
            // 18.
            IssueAge = (int) AsHelper.MaxOf(IssueAge,IssueAge18);
            // RateDescription is passed to CreateRequest together with the effective date.
            var RateDescription = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,"TDBRateDescriptionKey"));

            // The rate cache is resolved from the same Ninject kernel as AsHelper.
            var RateRequest         = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());
            var TDBFlexibleCIIRateValue = Zero;
            // The request is disposed when the using block ends, so every criterion must be set
            // and the rate fetched inside it; the effective date is passed as both date arguments.
            using (var TDBRateRequest = RateRequest.CreateRequest(RateDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // Six criteria are set by name before the lookup: gender, tobacco basis, base
                // type, COI type, rate type and issue age.
                TDBRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
                TDBRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", Tobacco);
                TDBRateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", BaseType);
                TDBRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                TDBRateRequest.RateCriteria.SetCriteriaFromMapping("RateType", RateSelectionCriterion);
                TDBRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);

                // GetRate returns one scalar rate for the whole illustration, not one per year, so
                // any year-to-year change in the result comes only from the net amount at risk
                // array.
                TDBFlexibleCIIRateValue = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).GetRate(TDBRateRequest);
            }

            // The charge array is sized to the net amount at risk length reported by
            // AsHelper.GetMinLength, which replaces the year-count length it was created with.
            AsHelper.Resize(ref TDBCOIRateArray, AsHelper.GetMinLength(NetAmountAtRiskArray));

            for (int cnt = 0; cnt < TDBCOIRateArray.Count; cnt++)
            {
                // Each year's charge is the single rate times that year's net amount at risk,
                // rounded to 2 places: a rate of 0.85 gives 0.85 where the trigger product is 1
                // and 0.00 where it is 0.
                TDBCOIRateArray[cnt] = AsHelper.Round(TDBFlexibleCIIRateValue * NetAmountAtRiskArray[cnt].Value, 2);
            }
            // #Local variables

            return (string) NA;
        }
    }
}
