/*
 * Seeds the premiums dictionary for a whole-life illustration and returns the same dictionary
 * object the caller passed in. The stop option and segment issue age are read from the input
 * dictionary and copied across for every call. Only when the stop option equals the code "03" does
 * it build dozens of per-year lists sized by YearsToIllustrateKey, mostly zero-filled, along with
 * scalar defaults, flags and empty collections. Partway through, it swaps the input dictionary for
 * the result of Function_WLIllustrationGetIllusTxnData.Execute and takes premium, plus-payment,
 * trigger and tax-rate data from that result. The policy's product short name sets how many
 * quick-compare slots are created.
 */
using FendeVan.Engine.Library;
using System;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using System.Linq;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated
{
  namespace Function.Illustration_ACME_SSPPL
  {
    /// <summary>
    /// Its only static member is AsHelper. Everything else Execute builds lives either in its
    /// locals or in the dictionaries passed to it, so no result of one call is kept on the class
    /// for the next.
    /// </summary>
    public static class Function_WLIllustrationGetPremiumsDataCollection
    {
      /// <summary>
      /// Resolved once from the Ninject kernel when the class is first touched, then shared by
      /// every call. If the kernel cannot supply an IAsHelper, the exception is wrapped in a
      /// TypeInitializationException on first access, and every later use of the class throws the
      /// same way for the rest of the process.
      /// </summary>
      static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

      //===========local variables==========
      public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> IllustrationInputDataCollection, Dictionary<string,object> PremiumsDataCollection)
      {
        //Local Variable Declaration 
        string StopAtPremiumsPaidKey = String.Empty;
        string StopAt10YearKey = String.Empty;
        string PowerOf10YTTotalAddInputKey = String.Empty;
        string StopAtAgeKey = String.Empty;
        string StopAtLegalMaturityDateKey = String.Empty;
        string StopAtBirthdayAfterOutYearKey = String.Empty;
        string StopAtBirthdayAfterOutYearLegalAgeRange1_17Key = String.Empty;
        string PremiumTypeKey = String.Empty;
        string BaseStandardRatedSSPPLKey = String.Empty;
        string BaseStandardRatedSSPPLAlt1Key = String.Empty;
        string BaseOptimumRatedSSPPLKey = String.Empty;
        string BaseOptimumRatedSSPPLAlt1Key = String.Empty;
        string OutputBalanceJson = String.Empty;
        string OutputPartial = String.Empty;
        string OutputFull = String.Empty;
        string BaseCOILiveTypeKey = String.Empty;
        string OutputCashValueCSV = String.Empty;
        string IllustrationStopOptionKey = String.Empty;
        string IllustrationStopOptionDefaultKey = String.Empty;
        string NotStopAtBirthdayAfterOutYearLegalAgeRange18Key = String.Empty;
        string NotStopAtAgeKey = String.Empty;
        string NotStopAtLegalMaturityDateKey = String.Empty;
        string NA10PayKey = String.Empty;
        string NA15PayKey = String.Empty;
        string NA20PayKey = String.Empty;
        string NA30PayKey = String.Empty;
        string NonLegalAgeTypeKey = String.Empty;
        string StopAtEndDateKey = String.Empty;
        string StopAtEndDate103Key = String.Empty;
        string StopAt15thBirthdayKey = String.Empty;
        string StopAt16thBirthdayKey = String.Empty;
        string StopAt18thBirthdayKey = String.Empty;
        string StopAt10PaidKey = String.Empty;
        string StopAt20PaidKey = String.Empty;
        string StopAt30PaidKey = String.Empty;
        string StopAtAgeOutputReference135Key = String.Empty;
        int MaxRiskRatingSingleKavg = 0;
        int MaxRiskRatingSingleKaae = 0;
        int MaxRiskRatingSingleKbbb = 0;
        int MaxRiskRatingSingleKp = 0;
        int MaxRiskRatingSingleKe = 0;
        int MaxRiskRatingSingleKm = 0;
        int MaxRiskRatingSingleKhphhl = 0;
        int MaxRiskRatingJointKavg = 0;
        int MaxRiskRatingJointKaae = 0;
        int MaxRiskRatingJointKbbb = 0;
        int MaxRiskRatingJointKp = 0;
        int MaxRiskRatingJointKe = 0;
        int MaxRiskRatingJointKm = 0;
        int MaxRiskRatingJointKhphhl = 0;
        double Life1_JointRatingPercentAbsRestriction = 0;
        int MaxBaseAgeNAR = 0;
        int NumberOfComparisonKey = 0;
        int PWtoRPUSwitchAge = 0;
        double BaseMFADefaultToTargetRate = 0;
        int CBFRateBasedOnAgeNAR = 0;
        double MonthlyPolicyFeeFactor = 0;
        double AnnualTargetDefaultRate = 0;
        string ADBCoverageOptionKey = String.Empty;
        string GIBCoverageOptionKey = String.Empty;
        string YearlyEnhancementOptionKey = String.Empty;
        string GI35CoverageOptionKey = String.Empty;
        string GI10CoverageOptionKey = String.Empty;
        string validationMessageIDShortNameKey = String.Empty;
        string RPUApplication_stop_10th_year_value_key = String.Empty;
        string RPUApplication_stop_legal_age_or_maxage_value_key = String.Empty;
        string BaseCVGenericKey = String.Empty;
        string BaseMortGenericKey = String.Empty;
        string BaseProductKey = String.Empty;
        string BaseNCPIGenericKey = String.Empty;
        string BaseNCPIBlendedKey = String.Empty;
        string BaseNPRGenericKey = String.Empty;
        string JointRatingGenericKey = String.Empty;
        string SingleRatingGenericKey = String.Empty;
        string RPUGenericKey = String.Empty;
        // The fixed codes below are assigned on every call, before any input is read.
        // Convert.ToString on a string literal returns the same text, so each value is exactly the
        // quoted code with its leading zeros kept. This matters because later checks use ordinal
        // string equality: "03" and "3" are different codes.
        StopAtPremiumsPaidKey = Convert.ToString("01");
        StopAt10YearKey = Convert.ToString("02");
        PowerOf10YTTotalAddInputKey = Convert.ToString("01");
        // StopAtAgeKey is the code the per-year block is gated on further down. If the input stop
        // option is anything else, none of the arrays, fees or flags are written. Changing this
        // literal changes which illustrations get the full setup.
        StopAtAgeKey = Convert.ToString("03");
        StopAtLegalMaturityDateKey = Convert.ToString("01");
        StopAtBirthdayAfterOutYearKey = Convert.ToString("12");
        // This "99" code is the one later written under BaseCOITypeKey in the premiums dictionary.
        // The local's name is used as it stands; only the value travels.
        StopAtBirthdayAfterOutYearLegalAgeRange1_17Key = Convert.ToString("99");
        PremiumTypeKey = Convert.ToString("T10");
        BaseStandardRatedSSPPLKey = Convert.ToString("T10RPB");
        BaseStandardRatedSSPPLAlt1Key = Convert.ToString("T15");
        BaseOptimumRatedSSPPLKey = Convert.ToString("T20");
        BaseOptimumRatedSSPPLAlt1Key = Convert.ToString("T30");
        OutputBalanceJson = Convert.ToString("01");
        OutputPartial = Convert.ToString("02");
        OutputFull = Convert.ToString("03");
        // The "01" held here becomes the BaseLivesTypeKey default in the per-year block.
        BaseCOILiveTypeKey = Convert.ToString("01");
        OutputCashValueCSV = Convert.ToString("03");
        RPUApplication_stop_10th_year_value_key = Convert.ToString("02");
        RPUApplication_stop_legal_age_or_maxage_value_key = Convert.ToString("04");
        IllustrationStopOptionDefaultKey = Convert.ToString("00");
        MaxRiskRatingSingleKavg = AsHelper.ToInt(100);
        MaxRiskRatingSingleKaae = AsHelper.ToInt(85);
        MaxRiskRatingSingleKbbb = AsHelper.ToInt(70);
        MaxRiskRatingSingleKp = AsHelper.ToInt(70);
        MaxRiskRatingSingleKe = AsHelper.ToInt(20);
        MaxRiskRatingSingleKm = AsHelper.ToInt(55);
        MaxRiskRatingSingleKhphhl = AsHelper.ToInt(10);
        MaxRiskRatingJointKavg = AsHelper.ToInt(60);
        MaxRiskRatingJointKaae = AsHelper.ToInt(60);
        MaxRiskRatingJointKbbb = AsHelper.ToInt(70);
        MaxRiskRatingJointKp = AsHelper.ToInt(70);
        MaxRiskRatingJointKe = AsHelper.ToInt(25);
        MaxRiskRatingJointKm = AsHelper.ToInt(17);
        MaxRiskRatingJointKhphhl = AsHelper.ToInt(18);
        MaxBaseAgeNAR = AsHelper.ToInt(16);
        PWtoRPUSwitchAge = AsHelper.ToInt(9);
        BaseMFADefaultToTargetRate = AsHelper.ToDouble((1.035));
        CBFRateBasedOnAgeNAR = AsHelper.ToInt(8);
        // Multiplier for the monthly policy fee. The monthly fee is PolicyFee times this factor,
        // rounded to two places. For a PolicyFee of 60, that is 60 × 0.09 = 5.40.
        MonthlyPolicyFeeFactor = AsHelper.ToDouble((0.09));
        ADBCoverageOptionKey = Convert.ToString("37");
        GIBCoverageOptionKey = Convert.ToString("01");
        YearlyEnhancementOptionKey = Convert.ToString("35");
        GI35CoverageOptionKey = Convert.ToString("20");
        GI10CoverageOptionKey = Convert.ToString("07");
        validationMessageIDShortNameKey = Convert.ToString("00");
        // BaseCOIGenderKey ("01") is the gender code stored under BaseGenderKey. The female and
        // not-applicable codes next to it are only declared here.
        var BaseCOIGenderKey = Convert.ToString("01");
        var BaseCOIGenderFemaleKey = Convert.ToString("02");
        var BaseCOIGenderNAKey = Convert.ToString("00");
        var BaseCOINonTobaccoKey = Convert.ToString("01");
        // BaseCOITobaccoKey ("02") is the tobacco code stored under BaseTobaccoKey, rather than
        // the non-tobacco or not-applicable codes beside it.
        var BaseCOITobaccoKey = Convert.ToString("02");
        var BaseCOITobaccoNAKey = Convert.ToString("00");
        NotStopAtBirthdayAfterOutYearLegalAgeRange18Key = Convert.ToString("04");
        NotStopAtAgeKey = Convert.ToString("71");
        NotStopAtLegalMaturityDateKey = Convert.ToString("34");
        NA10PayKey = Convert.ToString("01");
        NA15PayKey = Convert.ToString("02");
        NA20PayKey = Convert.ToString("03");
        NA30PayKey = Convert.ToString("04");
        NonLegalAgeTypeKey = Convert.ToString("04");
        StopAtEndDateKey = Convert.ToString("22");
        StopAtEndDate103Key = Convert.ToString("34");
        StopAt15thBirthdayKey = Convert.ToString("75");
        StopAt16thBirthdayKey = Convert.ToString("76");
        StopAt18thBirthdayKey = Convert.ToString("77");
        StopAt10PaidKey = Convert.ToString("78");
        StopAt30PaidKey = Convert.ToString("08");
        StopAt20PaidKey = Convert.ToString("80");
        StopAtAgeOutputReference135Key = Convert.ToString("71");
        AnnualTargetDefaultRate = AsHelper.ToDouble(100.00);
        var BaseLimitedPay10GenericKey = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
        var BaseLimitedPay15GenericKey = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
        var BaseLimitedPay20GenericKey = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
        var BaseYRT100GenericKey = Convert.ToString("SLF_SSPPL_BASE_YRT100");
        var AnchorKey = Convert.ToString("ANCHOR");
        AnnualTargetDefaultRate = AsHelper.ToDouble(100.00);
        var Band1Key = Convert.ToString("01");
        var Band2Key = Convert.ToString("02");
        var Band3Key = Convert.ToString("03");
        var JointBandKey = Convert.ToString("01");
        var AAEJointBandKey = Convert.ToString("02");
        var ProductCodeKey = Convert.ToString("1618");
        // The literal 999999999999 is below 2^53, so the conversion to double holds it exactly
        // with no rounding.
        double MaxAmountKey = AsHelper.ToDouble((999999999999L));
        int one = AsHelper.ToInt((1));
        double OneKey = AsHelper.ToDouble((1));
        // zero is a double and ZeroValueKey is an int, so the defaults they feed are boxed as
        // different types in the object-valued dictionary. A reader that unboxes a stored value
        // with a direct cast must use the matching type. For example, casting a boxed int straight
        // to double throws InvalidCastException.
        double zero = AsHelper.ToDouble((0));
        int ZeroValueKey = AsHelper.ToInt((0));
        int PositiveOneValueKey = AsHelper.ToInt((-1));
        double NegativeOneValueKey = AsHelper.ToDouble((-1));
        string PremiumResultKey = Convert.ToString("CHECKED");
        string PremiumNoResultKey = Convert.ToString("UNCHECKED");
        // CheckedKey and UncheckedKey are bools from AsHelper.ToBool. UncheckedKey is the value
        // written for the segment-adjusted, N136/N137 and WD/loan flags below.
        bool CheckedKey = AsHelper.ToBool((true));
        bool UncheckedKey = AsHelper.ToBool((false));
        var BaseRPUGenderKey = Convert.ToString("01");
        var BaseRPUTobaccoKey = Convert.ToString("00");
        int OneYearKey = AsHelper.ToInt(1);
        int ZeroYearKey = AsHelper.ToInt(0);
        string NA_ValueKey = Convert.ToString("NA");
        double BaseCOI_SmokerRateMinimum = AsHelper.ToDouble((3.141592));
        int TotalModalFactorDecimalPoint = AsHelper.ToInt((2));
        // The short name comes from the policy through an IPolicyTool resolved from the kernel on
        // this call. Both product checks below use C# string ==, which is ordinal and
        // case-sensitive. So "slf_ssppl" or a value with trailing spaces matches neither branch.
        string ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
        // For SLF_SSPPL this branch sets the table keys and rating restriction, and sets
        // NumberOfComparisonKey to 4. Later, QuickCompareShortNameArrayKey is built with that many
        // null entries.
        if (ProductShortName == Convert.ToString("SLF_SSPPL"))
        {
          BaseCVGenericKey = Convert.ToString("SLF_SSPPL_CV");
          BaseMortGenericKey = Convert.ToString("SLF_SSPPL_MORT_RATE");
          BaseProductKey = Convert.ToString("SSPPL");
          BaseNCPIGenericKey = Convert.ToString("SLF_SSPPL_NCPI_RATE");
          BaseNCPIBlendedKey = Convert.ToString("SLF_WL_NCPI_BLENDED");
          BaseNPRGenericKey = Convert.ToString("SLF_SSPPL_NPR_RATE");
          JointRatingGenericKey = Convert.ToString("SLF_SSPPL_JOINT_RATING");
          SingleRatingGenericKey = Convert.ToString("SLF_SSPPL_SINGLE_RATING");
          RPUGenericKey = Convert.ToString("SLF_SSPPL_RPU");
          Life1_JointRatingPercentAbsRestriction = AsHelper.ToDouble((0.065));
          // With 4 here, the quick-compare name list created further down holds four null slots
          // for an SLF_SSPPL policy.
          NumberOfComparisonKey = AsHelper.ToInt(4);
        }

        // This is a separate if, not an else-if. Because the two names differ, at most one branch
        // runs. A policy with any other short name skips both, and its table keys and
        // NumberOfComparisonKey keep their declared defaults, which gives zero quick-compare
        // slots.
        if (ProductShortName == Convert.ToString("SLF_PAR"))
        {
          //--Base CV
          BaseCVGenericKey = Convert.ToString("SLF_PAR_GCSV");
          //Base MortRate
          BaseMortGenericKey = Convert.ToString("SLF_PAR_MORT");
          //--Product Name
          BaseProductKey = Convert.ToString("SPAR");
          //--Base NCPI Generic
          BaseNCPIGenericKey = Convert.ToString("SLF_PAR_NCPI");
          //--joint table
          BaseNCPIBlendedKey = Convert.ToString("SLF_WL_NCPI_BLENDED");
          BaseNPRGenericKey = Convert.ToString("SLF_SSPPL_NPR_RATE");
          JointRatingGenericKey = Convert.ToString("SLF_PAR_JOINT_RATING");
          SingleRatingGenericKey = Convert.ToString("SLF_PAR_SINGLE_RATING");
          var RPUNSPGenericKey = Convert.ToString("SLF_PAR_RPU_NSP");
          //additional set of table added for certain policies
          var RPUGenericKey2 = Convert.ToString("SLF_PAR_RPU_RF");
          double EASSU1 = AsHelper.ToDouble((0.035));
          double EASSU2 = AsHelper.ToDouble((0.0225));
          Life1_JointRatingPercentAbsRestriction = AsHelper.ToDouble((0.025));
          double EASN1 = AsHelper.ToDouble((250));
          double EASN2 = AsHelper.ToDouble((250));
          double EASU1 = AsHelper.ToDouble((1000));
          double EASU2 = AsHelper.ToDouble((1000));
          // Setting NumberOfComparisonKey to 0 for SLF_PAR makes QuickCompareShortNameArrayKey an
          // empty list. The QC1 to QC4 premium arrays later are still created whatever this count
          // is.
          NumberOfComparisonKey = AsHelper.ToInt((0));
          double BaseEPSUPercent = AsHelper.ToDouble((0.10));
        }
        // This value is read before the input dictionary is replaced by the transaction-data call,
        // so it comes from the caller's original collection. It is copied to the premiums
        // dictionary for every stop option. If ItemAtIndex hands back the integer 3,
        // Convert.ToString yields "3", which will not match "03" below.
        IllustrationStopOptionKey = Convert.ToString(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "IllustrationStopOptionKey"));
        AsHelper.CollectionSetValue((PremiumsDataCollection), "IllustrationStopOptionKey" , IllustrationStopOptionKey );
        //===============================
        // age arrays
        //===============================
        int SegmentAgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "SegmentEffIssueAgeKey"));
        // settig the joint age for the premium component to the segment age
        AsHelper.CollectionSetValue((PremiumsDataCollection), "JointAgeKey" , SegmentAgeKey );
        // JointAgeKey and BaseEffIssueAgeKey both receive the segment effective issue age, for
        // every stop option. The same SegmentAgeKey also seeds the ages in AgeNearestArrayKey
        // inside the block below.
        AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseEffIssueAgeKey" , SegmentAgeKey );
        // This gate decides the outcome. When the stop option equals "03", the block writes every
        // per-year array and default. For any other code, the method returns after writing only
        // IllustrationStopOptionKey, JointAgeKey and BaseEffIssueAgeKey.
        if (IllustrationStopOptionKey == StopAtAgeKey)
        {
          // YearsToIllustrateKey sets the length of nearly every list in this block. If it is
          // zero, the lists are empty and the age loop does nothing. If the count passed to the
          // List constructor is negative, the constructor throws ArgumentOutOfRangeException, and
          // so does Enumerable.Repeat.
          int YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "YearsToIllustrateKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "YearsToIllustrateKey" , YearsToIllustrateKey );
          // The empty list built on these two lines is replaced on the next line. What gets stored
          // is the list found in the input under BaseAgeArrayKey.
          List<Nullable<int>> BaseAgeArrayKey = new List<Nullable<int>>(AsHelper.ToInt((0)));
          BaseAgeArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(0)) );
          // This explicit cast requires the stored object to be a List<int?> or null. A List<int>
          // or an int[] under this key throws InvalidCastException. A null passes through as null
          // and is stored as such.
          BaseAgeArrayKey = (List<Nullable<int>>)(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "BaseAgeArrayKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseAgeArrayKey" , BaseAgeArrayKey );
          // The constructor argument only reserves capacity; Count stays 0. The AddRange of
          // YearsToIllustrateKey zeros is what makes indexes 0 to n-1 valid. Without it, the index
          // assignments in the loop would throw ArgumentOutOfRangeException. Every per-year list
          // below follows the same two-step pattern.
          List<Nullable<int>> PolicyAnniversaryArrayKey = new List<Nullable<int>>(AsHelper.ToInt(YearsToIllustrateKey));
          PolicyAnniversaryArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<int>> AgeNearestArrayKey = new List<Nullable<int>>(AsHelper.ToInt(YearsToIllustrateKey));
          AgeNearestArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(YearsToIllustrateKey)) );
          // PolArray starts at one but is recomputed at the top of each loop pass before it is
          // read. The first stored anniversary is therefore count + 1 = 1, not this initial value.
          int PolArray = one;
          // calac is the issue age plus one, so the first projected year's age is one above the
          // segment issue age.
          int calac = SegmentAgeKey + 1;
          // Each pass writes index count: the anniversary is count + 1, and the age is
          // SegmentAgeKey + 1 + count. With an issue age of 45 and 3 years, anniversaries become
          // [1, 2, 3] and ages [46, 47, 48]. count_minus is just a copy of count, so the two lists
          // line up index for index.
          for (int count=0; count <(YearsToIllustrateKey); count++) {
            int count_minus = count;
            PolArray = count_minus + 1;
            int calac_minus = calac + count_minus;
            PolicyAnniversaryArrayKey[count_minus] = new Nullable<int>(PolArray);
            AgeNearestArrayKey[count_minus] = new Nullable<int>(calac_minus);
          }

          // Both lists are stored only after the loop has filled them. Index i of
          // AgeNearestArrayKey is the age matching anniversary i + 1 in PolicyAnniversaryArrayKey.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PolicyAnniversaryArrayKey" , PolicyAnniversaryArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "AgeNearestArrayKey" , AgeNearestArrayKey );
          // The ROPD, TDB and OWB triggers start as the int 0 (ZeroValueKey), not the double zero.
          // Readers that unbox them must expect an int.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ROPDTriggerKey" , ZeroValueKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TDBTriggerKey" , ZeroValueKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "OWBTriggerKey" , ZeroValueKey );
          // The COI type, lives, tobacco and gender defaults are the literal codes chosen at the
          // top of the method: "99", "01", "02" and "01". None of them comes from the input
          // dictionary.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseCOITypeKey" , StopAtBirthdayAfterOutYearLegalAgeRange1_17Key );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseLivesTypeKey" , BaseCOILiveTypeKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseTobaccoKey" , BaseCOITobaccoKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseGenderKey" , BaseCOIGenderKey );
          // BaseAmountKey, JointRatingPercentKey and BaseEffPermFlatExtraAmtKey start as the
          // double 0.0, so they share a numeric type with the per-year double lists.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseAmountKey" , zero );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BandKey" , "" );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "JointRatingPercentKey" , zero );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseEffPermFlatExtraAmtKey" , zero );
          double PolicyFee = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyFee"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PolicyFeeKey" , PolicyFee );
          // PolicyFeeArrayKey is a separate per-year list of zeros. The scalar PolicyFee just read
          // is not spread into it here; it is stored only under PolicyFeeKey.
          List<Nullable<double>> PolicyFeeArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PolicyFeeArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PolicyFeeArrayKey" , PolicyFeeArrayKey );
          // The base premium lists (unrated, rated, permanent flat extra, permanent temporary
          // extra, total, and total with fee) each get their own list of YearsToIllustrateKey
          // zeros. Entries start at 0.00 rather than null, so reading .Value on a slot no later
          // step has filled returns zero instead of throwing InvalidOperationException.
          List<Nullable<double>> BaseUnratedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseUnratedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> BaseRatedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseRatedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> BasePermFlatExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BasePermFlatExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> BasePermTempExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BasePermTempExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalBasePremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalBasePremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalBasePremiumWithPolFeeArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalBasePremiumWithPolFeeArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          // Each key is stored with the freshly built list from the lines above. A new list is
          // made on every call rather than reusing one already in PremiumsDataCollection.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseUnratedPremiumArrayKey" , BaseUnratedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseRatedPremiumArrayKey" , BaseRatedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BasePermFlatExtraPremiumArrayKey" , BasePermFlatExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BasePermTempExtraPremiumArrayKey" , BasePermTempExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalBasePremiumArrayKey" , TotalBasePremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalBasePremiumWithPolFeeArrayKey" , TotalBasePremiumWithPolFeeArrayKey );
          // The primary term group is six double lists plus one int? trigger list, all
          // YearsToIllustrateKey long. Index i of each can be paired with
          // PolicyAnniversaryArrayKey[i] because they share that length.
          List<Nullable<double>> PrimaryTermCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTermUnratedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermUnratedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTermRatedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermRatedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTermPermFlatExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermPermFlatExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTermPermTempExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermPermTempExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          // Unlike its neighbours, the early-expiry trigger list is List<int?> seeded with 0. A
          // reader must cast it to exactly List<int?>, because casting to List<double?> throws
          // InvalidCastException.
          List<Nullable<int>> PrimaryTermEarlyExpiryCOITriggerArrayKey = new List<Nullable<int>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermEarlyExpiryCOITriggerArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(YearsToIllustrateKey)) );
          // Key strings match the local names exactly. Any reader of PremiumsDataCollection has to
          // use these same strings, since a different spelling would find nothing.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermCOIRateArrayKey" , PrimaryTermCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermUnratedPremiumArrayKey" , PrimaryTermUnratedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermRatedPremiumArrayKey" , PrimaryTermRatedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermPermFlatExtraPremiumArrayKey" , PrimaryTermPermFlatExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermPermTempExtraPremiumArrayKey" , PrimaryTermPermTempExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTotalTermPremiumArrayKey" , PrimaryTotalTermPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermEarlyExpiryCOITriggerArrayKey" , PrimaryTermEarlyExpiryCOITriggerArrayKey );
          // The primary additional-term group repeats the primary-term layout key for key, with
          // "Additional" inserted after "Primary": six double lists and one int? trigger list,
          // each YearsToIllustrateKey long and zero-filled.
          List<Nullable<double>> PrimaryAdditionalTermCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryAdditionalTermUnratedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermUnratedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryAdditionalTermRatedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermRatedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryAdditionalTermPermFlatExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermPermFlatExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryAdditionalTermPermTempExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermPermTempExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryAdditionalTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<int>> PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey = new List<Nullable<int>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermCOIRateArrayKey" , PrimaryAdditionalTermCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermUnratedPremiumArrayKey" , PrimaryAdditionalTermUnratedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermRatedPremiumArrayKey" , PrimaryAdditionalTermRatedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermPermFlatExtraPremiumArrayKey" , PrimaryAdditionalTermPermFlatExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermPermTempExtraPremiumArrayKey" , PrimaryAdditionalTermPermTempExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTotalTermPremiumArrayKey" , PrimaryAdditionalTotalTermPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey" , PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey );
          // The secondary-term group uses the same seven-list layout again, with "Secondary" in
          // place of "Primary". Its trigger list is again List<int?> rather than List<double?>.
          List<Nullable<double>> SecondaryTermCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTermUnratedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermUnratedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTermRatedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermRatedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTermPermFlatExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermPermFlatExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTermPermTempExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermPermTempExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<int>> SecondaryTermEarlyExpiryCOITriggerArrayKey = new List<Nullable<int>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermEarlyExpiryCOITriggerArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermCOIRateArrayKey" , SecondaryTermCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermUnratedPremiumArrayKey" , SecondaryTermUnratedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermRatedPremiumArrayKey" , SecondaryTermRatedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermPermFlatExtraPremiumArrayKey" , SecondaryTermPermFlatExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermPermTempExtraPremiumArrayKey" , SecondaryTermPermTempExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTotalTermPremiumArrayKey" , SecondaryTotalTermPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermEarlyExpiryCOITriggerArrayKey" , SecondaryTermEarlyExpiryCOITriggerArrayKey );
          // The secondary additional-term group completes the four term layouts: primary, primary
          // additional, secondary and secondary additional. Each has a COI rate, unrated, rated,
          // flat-extra, temporary-extra and total list, plus an int? early-expiry trigger.
          List<Nullable<double>> SecondaryAdditionalTermCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryAdditionalTermUnratedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermUnratedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryAdditionalTermRatedPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermRatedPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryAdditionalTermPermFlatExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermPermFlatExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryAdditionalTermPermTempExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermPermTempExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryAdditionalTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<int>> SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey = new List<Nullable<int>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermCOIRateArrayKey" , SecondaryAdditionalTermCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermUnratedPremiumArrayKey" , SecondaryAdditionalTermUnratedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermRatedPremiumArrayKey" , SecondaryAdditionalTermRatedPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermPermFlatExtraPremiumArrayKey" , SecondaryAdditionalTermPermFlatExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermPermTempExtraPremiumArrayKey" , SecondaryAdditionalTermPermTempExtraPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTotalTermPremiumArrayKey" , SecondaryAdditionalTotalTermPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey" , SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey );
          // ADB is split into primary and secondary pairs, each a COI-rate list and a
          // total-premium list, zero-filled for YearsToIllustrateKey years. The monthly
          // counterparts are created later under keys prefixed with "Monthly".
          List<Nullable<double>> PrimaryADBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryADBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTotalADBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTotalADBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryADBCOIRateArrayKey" , PrimaryADBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTotalADBPremiumArrayKey" , PrimaryTotalADBPremiumArrayKey );
          List<Nullable<double>> SecondaryADBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryADBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTotalADBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTotalADBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryADBCOIRateArrayKey" , SecondaryADBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTotalADBPremiumArrayKey" , SecondaryTotalADBPremiumArrayKey );
          // CTB follows the same primary and secondary split as ADB. GIB and BVPB, below, have one
          // COI-rate and one total list each, with no primary or secondary prefix.
          List<Nullable<double>> PrimaryCTBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryCTBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTotalCTBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTotalCTBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryCTBCOIRateArrayKey" , PrimaryCTBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTotalCTBPremiumArrayKey" , PrimaryTotalCTBPremiumArrayKey );
          List<Nullable<double>> SecondaryCTBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryCTBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTotalCTBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTotalCTBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryCTBCOIRateArrayKey" , SecondaryCTBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTotalCTBPremiumArrayKey" , SecondaryTotalCTBPremiumArrayKey );
          List<Nullable<double>> GIBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          GIBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalGIBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalGIBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "GIBCOIRateArrayKey" , GIBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalGIBPremiumArrayKey" , TotalGIBPremiumArrayKey );
          List<Nullable<double>> BVPBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BVPBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalBVPBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalBVPBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BVPBCOIRateArrayKey" , BVPBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalBVPBPremiumArrayKey" , TotalBVPBPremiumArrayKey );
          // TDB is split into primary and secondary pairs like ADB and CTB. OWB and ROPD, after
          // it, are single pairs, matching the single OWBTriggerKey and ROPDTriggerKey set
          // earlier.
          List<Nullable<double>> PrimaryTDBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTDBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PrimaryTotalTDBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTotalTDBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTDBCOIRateArrayKey" , PrimaryTDBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTotalTDBPremiumArrayKey" , PrimaryTotalTDBPremiumArrayKey );
          List<Nullable<double>> SecondaryTDBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTDBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> SecondaryTotalTDBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTotalTDBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTDBCOIRateArrayKey" , SecondaryTDBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTotalTDBPremiumArrayKey" , SecondaryTotalTDBPremiumArrayKey );
          List<Nullable<double>> OWBCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          OWBCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalOWBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalOWBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "OWBCOIRateArrayKey" , OWBCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalOWBPremiumArrayKey" , TotalOWBPremiumArrayKey );
          List<Nullable<double>> ROPDCOIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          ROPDCOIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalROPDPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalROPDPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ROPDCOIRateArrayKey" , ROPDCOIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalROPDPremiumArrayKey" , TotalROPDPremiumArrayKey );
          // The three overall total lists (benefit, all premium, and benefit without term) start
          // at zero and share the same length as every component list above.
          List<Nullable<double>> TotalBenefitPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalBenefitPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalBenefitWithoutTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalBenefitWithoutTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalBenefitPremiumArrayKey" , TotalBenefitPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalPremiumArrayKey" , TotalPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalBenefitWithoutTermPremiumArrayKey" , TotalBenefitWithoutTermPremiumArrayKey );
          // TA_COIRateArrayKey and EnhNPRRateArrayKey are two more zero-filled rate lists of the
          // same length, stored right after creation.
          List<Nullable<double>> TA_COIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TA_COIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> EnhNPRRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          EnhNPRRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TA_COIRateArrayKey" , TA_COIRateArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "EnhNPRRateArrayKey" , EnhNPRRateArrayKey );
          // policy fee
          double MonthlyPolicyFee = AsHelper.ToDouble(AsHelper.Round((PolicyFee * MonthlyPolicyFeeFactor),2));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyPolicyFeeKey" , MonthlyPolicyFee );
          // MonthlyPolicyFeeArrayKey starts as YearsToIllustrateKey zeros. The scalar
          // MonthlyPolicyFee is not copied into its slots here.
          List<Nullable<double>> MonthlyPolicyFeeArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyPolicyFeeArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyPolicyFeeArrayKey" , MonthlyPolicyFeeArrayKey );
          // The monthly base totals, with and without the policy fee, mirror
          // TotalBasePremiumArrayKey and TotalBasePremiumWithPolFeeArrayKey under a "Monthly"
          // prefix, with the same zero-filled length.
          List<Nullable<double>> MonthlyTotalBasePremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalBasePremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> MonthlyTotalBasePremiumWithPolFeeArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalBasePremiumWithPolFeeArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalBasePremiumArrayKey" , MonthlyTotalBasePremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalBasePremiumWithPolFeeArrayKey" , MonthlyTotalBasePremiumWithPolFeeArrayKey );
          // Each of the four term totals gets a monthly list: primary, primary additional,
          // secondary and secondary additional. These are monthly versions only of the total
          // lists, not of the rate, rated or extra lists.
          List<Nullable<double>> MonthlyPrimaryTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyPrimaryTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyPrimaryTotalTermPremiumArrayKey" , MonthlyPrimaryTotalTermPremiumArrayKey );
          List<Nullable<double>> MonthlyPrimaryAdditionalTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyPrimaryAdditionalTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey" , MonthlyPrimaryAdditionalTotalTermPremiumArrayKey );
          List<Nullable<double>> MonthlySecondaryTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlySecondaryTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlySecondaryTotalTermPremiumArrayKey" , MonthlySecondaryTotalTermPremiumArrayKey );
          List<Nullable<double>> MonthlySecondaryAdditionalTotalTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlySecondaryAdditionalTotalTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlySecondaryAdditionalTotalTermPremiumArrayKey" , MonthlySecondaryAdditionalTotalTermPremiumArrayKey );
          // The monthly ADB, CTB, GIB, BVPB, TDB, OWB and ROPD totals follow the same naming:
          // "Monthly" plus the annual total key. Each is its own zero-filled list of
          // YearsToIllustrateKey entries.
          List<Nullable<double>> MonthlyPrimaryTotalADBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyPrimaryTotalADBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> MonthlySecondaryTotalADBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlySecondaryTotalADBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyPrimaryTotalADBPremiumArrayKey" , MonthlyPrimaryTotalADBPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlySecondaryTotalADBPremiumArrayKey" , MonthlySecondaryTotalADBPremiumArrayKey );
          List<Nullable<double>> MonthlyPrimaryTotalCTBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyPrimaryTotalCTBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyPrimaryTotalCTBPremiumArrayKey" , MonthlyPrimaryTotalCTBPremiumArrayKey );
          List<Nullable<double>> MonthlySecondaryTotalCTBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlySecondaryTotalCTBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlySecondaryTotalCTBPremiumArrayKey" , MonthlySecondaryTotalCTBPremiumArrayKey );
          List<Nullable<double>> MonthlyTotalGIBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalGIBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalGIBPremiumArrayKey" , MonthlyTotalGIBPremiumArrayKey );
          List<Nullable<double>> MonthlyTotalBVPBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalBVPBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalBVPBPremiumArrayKey" , MonthlyTotalBVPBPremiumArrayKey );
          List<Nullable<double>> MonthlyPrimaryTotalTDBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyPrimaryTotalTDBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyPrimaryTotalTDBPremiumArrayKey" , MonthlyPrimaryTotalTDBPremiumArrayKey );
          List<Nullable<double>> MonthlySecondaryTotalTDBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlySecondaryTotalTDBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlySecondaryTotalTDBPremiumArrayKey" , MonthlySecondaryTotalTDBPremiumArrayKey );
          List<Nullable<double>> MonthlyTotalOWBPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalOWBPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalOWBPremiumArrayKey" , MonthlyTotalOWBPremiumArrayKey );
          List<Nullable<double>> MonthlyTotalROPDPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalROPDPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalROPDPremiumArrayKey" , MonthlyTotalROPDPremiumArrayKey );
          // The monthly overall totals mirror the three annual overall total lists created
          // earlier, completing the monthly set.
          List<Nullable<double>> MonthlyTotalBenefitPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalBenefitPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> MonthlyTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> MonthlyTotalBenefitWithoutTermPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          MonthlyTotalBenefitWithoutTermPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalBenefitPremiumArrayKey" , MonthlyTotalBenefitPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalPremiumArrayKey" , MonthlyTotalPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyTotalBenefitWithoutTermPremiumArrayKey" , MonthlyTotalBenefitWithoutTermPremiumArrayKey );
          // The death benefit lists cover ROPD, total, base, and each of the four term layouts.
          // The key strings for the secondary term lists are spelled as written here, and readers
          // must look them up with that exact text.
          List<Nullable<double>> ROPDDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          ROPDDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ROPDDeathBenefitArrayKey" , ROPDDeathBenefitArrayKey );
          List<Nullable<double>> TotalDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalDeathBenefitArrayKey" , TotalDeathBenefitArrayKey );
          List<Nullable<double>> BaseDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseDeathBenefitArrayKey" , BaseDeathBenefitArrayKey );
          List<Nullable<double>> PrimaryTermDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermDeathBenefitArrayKey" , PrimaryTermDeathBenefitArrayKey );
          List<Nullable<double>> SecondayTermDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondayTermDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondayTermDeathBenefitArrayKey" , SecondayTermDeathBenefitArrayKey );
          List<Nullable<double>> PrimaryAdditionalTermDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermDeathBenefitArrayKey" , PrimaryAdditionalTermDeathBenefitArrayKey );
          List<Nullable<double>> SecondayAdditionalTermDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondayAdditionalTermDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondayAdditionalTermDeathBenefitArrayKey" , SecondayAdditionalTermDeathBenefitArrayKey );
          // The NPR rate lists are base, the four term layouts, and a separate NSP rate list.
          // Their int? trigger list, NPRRateTriggerArrayKey, follows with the same int-typed
          // casting rule as the early-expiry triggers.
          List<Nullable<double>> BaseNPRRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseNPRRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseNPRRateArrayKey" , BaseNPRRateArrayKey );
          List<Nullable<double>> PrimaryTermNPRRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermNPRRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermNPRRateArrayKey" , PrimaryTermNPRRateArrayKey );
          List<Nullable<double>> PrimaryAdditionalTermNPRRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermNPRRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermNPRRateArrayKey" , PrimaryAdditionalTermNPRRateArrayKey );
          List<Nullable<double>> SecondaryTermNPRRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermNPRRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermNPRRateArrayKey" , SecondaryTermNPRRateArrayKey );
          List<Nullable<double>> SecondaryAdditionalTermNPRRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermNPRRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermNPRRateArrayKey" , SecondaryAdditionalTermNPRRateArrayKey );
          List<Nullable<double>> NSPRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          NSPRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "NSPRateArrayKey" , NSPRateArrayKey );
          // NPRRateTriggerArrayKey is List<int?> seeded with 0. It is one of five int-typed
          // trigger lists in this block; the others are the four early-expiry trigger lists.
          List<Nullable<int>> NPRRateTriggerArrayKey = new List<Nullable<int>>(AsHelper.ToInt(YearsToIllustrateKey));
          NPRRateTriggerArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "NPRRateTriggerArrayKey" , NPRRateTriggerArrayKey );
          // The NAAR lists cover base, the four term layouts and ROPD, the same set of components
          // as the NCPI rate and amount lists that follow.
          List<Nullable<double>> BaseNAARArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseNAARArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseNAARArrayKey" , BaseNAARArrayKey );
          List<Nullable<double>> PrimaryTermNAARArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermNAARArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermNAARArrayKey" , PrimaryTermNAARArrayKey );
          List<Nullable<double>> PrimaryAdditionalTermNAARArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermNAARArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermNAARArrayKey" , PrimaryAdditionalTermNAARArrayKey );
          List<Nullable<double>> SecondaryTermNAARArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermNAARArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermNAARArrayKey" , SecondaryTermNAARArrayKey );
          List<Nullable<double>> SecondaryAdditionalTermNAARArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermNAARArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermNAARArrayKey" , SecondaryAdditionalTermNAARArrayKey );
          List<Nullable<double>> ROPDNAARArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          ROPDNAARArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ROPDNAARArrayKey" , ROPDNAARArrayKey );
          // The NCPI rate lists pair with the NCPI amount lists built next: each rate key has an
          // amount key for the same component, all zero-filled for YearsToIllustrateKey years.
          List<Nullable<double>> BaseNCPIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseNCPIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseNCPIRateArrayKey" , BaseNCPIRateArrayKey );
          List<Nullable<double>> PrimaryTermNCPIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermNCPIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermNCPIRateArrayKey" , PrimaryTermNCPIRateArrayKey );
          List<Nullable<double>> PrimaryAdditionalTermNCPIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermNCPIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermNCPIRateArrayKey" , PrimaryAdditionalTermNCPIRateArrayKey );
          List<Nullable<double>> SecondaryTermNCPIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermNCPIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermNCPIRateArrayKey" , SecondaryTermNCPIRateArrayKey );
          List<Nullable<double>> SecondaryAdditionalTermNCPIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermNCPIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermNCPIRateArrayKey" , SecondaryAdditionalTermNCPIRateArrayKey );
          List<Nullable<double>> ROPDNCPIRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          ROPDNCPIRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ROPDNCPIRateArrayKey" , ROPDNCPIRateArrayKey );
          List<Nullable<double>> BaseNCPIAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseNCPIAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseNCPIAmountArrayKey" , BaseNCPIAmountArrayKey );
          List<Nullable<double>> PrimaryTermNCPIAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryTermNCPIAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryTermNCPIAmountArrayKey" , PrimaryTermNCPIAmountArrayKey );
          List<Nullable<double>> PrimaryAdditionalTermNCPIAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PrimaryAdditionalTermNCPIAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PrimaryAdditionalTermNCPIAmountArrayKey" , PrimaryAdditionalTermNCPIAmountArrayKey );
          List<Nullable<double>> SecondaryTermNCPIAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryTermNCPIAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryTermNCPIAmountArrayKey" , SecondaryTermNCPIAmountArrayKey );
          List<Nullable<double>> SecondaryAdditionalTermNCPIAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          SecondaryAdditionalTermNCPIAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SecondaryAdditionalTermNCPIAmountArrayKey" , SecondaryAdditionalTermNCPIAmountArrayKey );
          List<Nullable<double>> ROPDNCPIAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          ROPDNCPIAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ROPDNCPIAmountArrayKey" , ROPDNCPIAmountArrayKey );
          // Two NCPI totals are kept apart: TotalNCPIAmountBeforeROPDArrayKey and
          // TotalNCPIAmountArrayKey. ROPD has its own rate, amount and NAAR lists above.
          List<Nullable<double>> TotalNCPIAmountBeforeROPDArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalNCPIAmountBeforeROPDArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalNCPIAmountBeforeROPDArrayKey" , TotalNCPIAmountBeforeROPDArrayKey );
          List<Nullable<double>> TotalNCPIAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalNCPIAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalNCPIAmountArrayKey" , TotalNCPIAmountArrayKey );
          // ACB preliminary, ACB, CDA and full-year insurance cost are separate zero-filled lists.
          // Each is stored right after it is created, so the order of these writes has no effect
          // on their contents.
          List<Nullable<double>> ACBPreliminaryArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          ACBPreliminaryArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ACBPreliminaryArrayKey" , ACBPreliminaryArrayKey );
          List<Nullable<double>> ACBArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          ACBArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ACBArrayKey" , ACBArrayKey );
          List<Nullable<double>> CDAArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          CDAArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "CDAArrayKey" , CDAArrayKey );
          List<Nullable<double>> FullYearInsuranceCostArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          FullYearInsuranceCostArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "FullYearInsuranceCostArrayKey" , FullYearInsuranceCostArrayKey );
          // The cash-value lists are CSV rate, guaranteed CSV, CSV, taxable CSV, tax on CSV,
          // after-tax CSV and CSV increase. All start at 0.00 and match the illustration length.
          List<Nullable<double>> CSVRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          CSVRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "CSVRateArrayKey" , CSVRateArrayKey );
          List<Nullable<double>> GUARCSVArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          GUARCSVArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "GUARCSVArrayKey" , GUARCSVArrayKey );
          List<Nullable<double>> CSVArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          CSVArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "CSVArrayKey" , CSVArrayKey );
          List<Nullable<double>> TaxableCSVArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TaxableCSVArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TaxableCSVArrayKey" , TaxableCSVArrayKey );
          List<Nullable<double>> TaxOnCSVArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TaxOnCSVArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TaxOnCSVArrayKey" , TaxOnCSVArrayKey );
          List<Nullable<double>> AfterTaxCSVArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          AfterTaxCSVArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "AfterTaxCSVArrayKey" , AfterTaxCSVArrayKey );
          List<Nullable<double>> CSVIncreaseArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          CSVIncreaseArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "CSVIncreaseArrayKey" , CSVIncreaseArrayKey );
          // The RPU rate and amount lists, along with the IRR death benefit list after them, are
          // the last per-year lists sized by YearsToIllustrateKey before the scalar defaults.
          List<Nullable<double>> RPURateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          RPURateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "RPURateArrayKey" , RPURateArrayKey );
          List<Nullable<double>> RPUAmountArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          RPUAmountArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "RPUAmountArrayKey" , RPUAmountArrayKey );
          List<Nullable<double>> IRRDeathBenefitArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          IRRDeathBenefitArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "IRRDeathBenefitArrayKey" , IRRDeathBenefitArrayKey );
          // 2015-07-17: Initialize Solved and Max Plus Pmt. calculations arrays
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SolvedCoverageAmountKey" , zero );
          // The two segment-adjusted flags are stored as the bool false (UncheckedKey). They are
          // not the CHECKED/UNCHECKED strings declared at the top, so readers should expect a
          // boolean.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ADBSegmentAmountAdjustedKey" , UncheckedKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "GIBSegmentAmountAdjustedKey" , UncheckedKey );
          // ValidationMessageIDArrayKey is a List<string> with Count 0. Messages can only be
          // appended to it, since any indexed assignment would throw ArgumentOutOfRangeException.
          List<string> ValidationMessageIDArrayKey = new List<string>(AsHelper.ToInt((0)));
          ValidationMessageIDArrayKey.AddRange( Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "ValidationMessageIDArrayKey" , ValidationMessageIDArrayKey );
          // Three new, empty Dictionary<string,object> instances are created on each call for the
          // all-clients coverage, ADB and GIB tallies. Nothing from a previous call's dictionaries
          // carries into these new instances.
          Dictionary<string,object> AllClientsTotalCoverageByClientKey = new Dictionary<string,object>();
          Dictionary<string,object> AllClientsADBAmountByClientKey = new Dictionary<string,object>();
          Dictionary<string,object> AllClientsGIBAmountByClientKey = new Dictionary<string,object>();
          AsHelper.CollectionSetValue((PremiumsDataCollection), "AllClientsTotalCoverageByClientKey" , AllClientsTotalCoverageByClientKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "AllClientsADBAmountByClientKey" , AllClientsADBAmountByClientKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "AllClientsGIBAmountByClientKey" , AllClientsGIBAmountByClientKey );
          // 2014-01-15: Added more calculations
          double RequestedEnhancementAmountKey = zero;
          // RequestedEnhancementAmountKey starts as the double 0.0 taken from zero.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "RequestedEnhancementAmountKey" , RequestedEnhancementAmountKey );
          double AnnualMaxPlusPaymentKey = zero;
          double MonthlyMaxPlusPaymentKey = zero;
          bool N136FlagKey = UncheckedKey;
          bool N137FlagKey = UncheckedKey;
          // The annual and monthly max plus payments start at 0.0, and both N136 and N137 flags
          // start as false, before any transaction data is read.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "AnnualMaxPlusPaymentKey" , AnnualMaxPlusPaymentKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MonthlyMaxPlusPaymentKey" , MonthlyMaxPlusPaymentKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "N136FlagKey" , N136FlagKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "N137FlagKey" , N137FlagKey );
          // ---------------------------------------
          // 2016-08-30: Create Plus Payment array from AWF transaction data for desktop illustration
          // -------------------------------------------
          IllustrationInputDataCollection = Function_WLIllustrationGetIllusTxnData.Execute(illusCtx, IllustrationInputDataCollection);
          // The line above reassigns IllustrationInputDataCollection to whatever dictionary
          // Function_WLIllustrationGetIllusTxnData.Execute returns. Every read from here on uses
          // that result, while the stop option, issue age, years and base ages were read from the
          // caller's original dictionary. Only this local parameter changes; the caller's own
          // reference is untouched.
          string PremiumFrequencyKey = Convert.ToString(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "PremiumFrequencyKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PremiumFrequencyKey" , PremiumFrequencyKey );
          // set SpecifiedPremiumKey
          double SpecifiedPremiumKey = AsHelper.ToDouble(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "SpecifiedPremiumKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SpecifiedPremiumKey" , SpecifiedPremiumKey );
          // Define PlusPaymentArrayKey
          List<Nullable<double>> PlusPaymentArrayKey = new List<Nullable<double>>(AsHelper.ToInt(0));
          // This empty list is replaced on the next line by the input's PlusPaymentArrayKey. The
          // same pattern is used for the trigger and marginal-tax lists below.
          PlusPaymentArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          // The stored object must be a List<double?> or null; anything else throws
          // InvalidCastException. Its length comes from the transaction data, not from
          // YearsToIllustrateKey, so it need not match the per-year lists.
          PlusPaymentArrayKey = (List<Nullable<double>>)(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "PlusPaymentArrayKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PlusPaymentArrayKey" , PlusPaymentArrayKey );
          // set PlusPaymentDurationKey
          int PlusPaymentDurationKey = AsHelper.ToInt(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "PlusPaymentDurationKey"));
          // PlusPaymentDurationKey is converted to int with AsHelper.ToInt, just above, and stored
          // as a scalar.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PlusPaymentDurationKey" , PlusPaymentDurationKey );
          // ---------------------------------
          // set MaxPlusPaymentTriggerArrayKey
          List<Nullable<int>> MaxPlusPaymentTriggerArrayKey = new List<Nullable<int>>(AsHelper.ToInt(0));
          MaxPlusPaymentTriggerArrayKey.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(0)) );
          // MaxPlusPaymentTriggerArrayKey has to be a List<int?> or null in the returned input
          // dictionary. A list of doubles here throws InvalidCastException.
          MaxPlusPaymentTriggerArrayKey = (List<Nullable<int>>)(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "MaxPlusPaymentTriggerArrayKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MaxPlusPaymentTriggerArrayKey" , MaxPlusPaymentTriggerArrayKey );
          // ---------------------------------------
          // 2017-07-13: Added Marginal Tax rate for desktop illustration
          // -------------------------------------------
          // set Marginal Tax
          List<Nullable<double>> MarginalTaxRateArrayKey = new List<Nullable<double>>(AsHelper.ToInt(0));
          MarginalTaxRateArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          // MarginalTaxRateArrayKey must be a List<double?> or null. As with the plus-payment
          // list, its length is whatever the transaction data supplied.
          MarginalTaxRateArrayKey = (List<Nullable<double>>)(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "MarginalTaxRateArrayKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "MarginalTaxRateArrayKey" , MarginalTaxRateArrayKey );
          double SpecifiedBaseCOIRateKey = AsHelper.ToDouble(AsHelper.ItemAtIndex((IllustrationInputDataCollection), "SpecifiedBaseCOIRateKey"));
          AsHelper.CollectionSetValue((PremiumsDataCollection), "SpecifiedBaseCOIRateKey" , SpecifiedBaseCOIRateKey );
          // ---------------------------------------
          // 2014-01-20: Added placeholders for comparison of illustrations
          // -------------------------------------------
          List<string> QuickCompareShortNameArrayKey = new List<string>(AsHelper.ToInt(NumberOfComparisonKey));
          // The list holds NumberOfComparisonKey null strings: four for SLF_SSPPL, and none for
          // SLF_PAR or any other product. Entries are null rather than empty strings.
          QuickCompareShortNameArrayKey.AddRange( Enumerable.Repeat<string>(null, AsHelper.ToInt(NumberOfComparisonKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QuickCompareShortNameArrayKey" , QuickCompareShortNameArrayKey );

          // =======================================================
          //                   Desktop Illustration Data
          //========================================================
          // -------------------------
          // 2016-08-10: This section is added to populate N/A fields in the output view model for quick comparison screen
          // -------------------------------------------------------------------------------------------
          List<Nullable<int>> Age_Array = new List<Nullable<int>>(AsHelper.ToInt(0));
          // The desktop fields, including age, gender, tobacco, table rating and temporary flat
          // extra, start as zero-length lists. Any indexed write would throw
          // ArgumentOutOfRangeException, so they can only be filled by appending.
          Age_Array.AddRange( Enumerable.Repeat<Nullable<int>>(new Nullable<int>(0), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "Age_ArrayKey" , Age_Array );
          List<string> Gender_Array = new List<string>(AsHelper.ToInt(0));
          Gender_Array.AddRange( Enumerable.Repeat<string>(null, AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "Gender_ArrayKey" , Gender_Array );
          List<string> TobaccoPremium_Array = new List<string>(AsHelper.ToInt(0));
          TobaccoPremium_Array.AddRange( Enumerable.Repeat<string>(null, AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TobaccoPremium_ArrayKey" , TobaccoPremium_Array );
          List<Nullable<double>> RolePermTableRating_Array = new List<Nullable<double>>(AsHelper.ToInt(0));
          RolePermTableRating_Array.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "RolePermTableRating_ArrayKey" , RolePermTableRating_Array );
          // For the mortality lists, the key string differs from the local name:
          // "Life1_MortalityRateArrayKey" versus Life1_MortalityRate_Array. Readers must use the
          // key string, not the variable name.
          List<Nullable<double>> Life1_MortalityRate_Array = new List<Nullable<double>>(AsHelper.ToInt(0));
          Life1_MortalityRate_Array.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "Life1_MortalityRateArrayKey" , Life1_MortalityRate_Array );
          List<Nullable<double>> Life2_MortalityRate_Array = new List<Nullable<double>>(AsHelper.ToInt(0));
          Life2_MortalityRate_Array.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "Life2_MortalityRateArrayKey" , Life2_MortalityRate_Array );
          List<Nullable<double>> Life1_RatedMortalityRate_Array = new List<Nullable<double>>(AsHelper.ToInt(0));
          Life1_RatedMortalityRate_Array.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "Life1_RatedMortalityRateArrayKey" , Life1_RatedMortalityRate_Array );
          List<Nullable<double>> Life2_RatedMortalityRate_Array = new List<Nullable<double>>(AsHelper.ToInt(0));
          Life2_RatedMortalityRate_Array.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "Life2_RatedMortalityRateArrayKey" , Life2_RatedMortalityRate_Array );
          // EffTempFlatExtraPremiumArrayKey starts with zero entries. The similarly named
          // ...ForCommissionsArrayKey further down gets YearsToIllustrateKey zeros instead.
          List<Nullable<double>> EffTempFlatExtraPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(0));
          EffTempFlatExtraPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0), AsHelper.ToInt(0)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "EffTempFlatExtraPremiumArrayKey" , EffTempFlatExtraPremiumArrayKey );
          // QC1 to QC4 each get an annual and a monthly total-premium list of YearsToIllustrateKey
          // zeros. All four pairs are created whatever NumberOfComparisonKey is, so an SLF_PAR
          // policy has four pairs but an empty quick-compare name list.
          List<Nullable<double>> QC1_AnnualTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC1_AnnualTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> QC1_MonthlyTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC1_MonthlyTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC1_AnnualTotalPremiumArrayKey" , QC1_AnnualTotalPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC1_MonthlyTotalPremiumArrayKey" , QC1_MonthlyTotalPremiumArrayKey );
          List<Nullable<double>> QC2_AnnualTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC2_AnnualTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> QC2_MonthlyTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC2_MonthlyTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC2_AnnualTotalPremiumArrayKey" , QC2_AnnualTotalPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC2_MonthlyTotalPremiumArrayKey" , QC2_MonthlyTotalPremiumArrayKey );
          List<Nullable<double>> QC3_AnnualTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC3_AnnualTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> QC3_MonthlyTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC3_MonthlyTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC3_AnnualTotalPremiumArrayKey" , QC3_AnnualTotalPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC3_MonthlyTotalPremiumArrayKey" , QC3_MonthlyTotalPremiumArrayKey );
          List<Nullable<double>> QC4_AnnualTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC4_AnnualTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> QC4_MonthlyTotalPremiumArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          QC4_MonthlyTotalPremiumArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC4_AnnualTotalPremiumArrayKey" , QC4_AnnualTotalPremiumArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "QC4_MonthlyTotalPremiumArrayKey" , QC4_MonthlyTotalPremiumArrayKey );
          // ----------------------
          // 2017-07-26: This section is added to populate values related to WD/Loan feature
          // -------------------------------------------------------------------------------------------
          // Initalize Flag and the first/last year variable
          AsHelper.CollectionSetValue((PremiumsDataCollection), "FlagWDLoanIllustratedKey" , UncheckedKey );
          // The WD/loan flag starts as the bool false. The first and last primary WD/loan years
          // start as the int 0, so readers must unbox those two as int.
          AsHelper.CollectionSetValue((PremiumsDataCollection), "WDLoanFirstYearPrimaryKey" , ZeroValueKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "WDLoanLastYearPrimaryKey" , ZeroValueKey );
          // TotalPolicyCompensationArrayKey is created and stored here with YearsToIllustrateKey
          // zeros.
          List<Nullable<double>> TotalPolicyCompensationArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalPolicyCompensationArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalPolicyCompensationArrayKey" , TotalPolicyCompensationArrayKey );
          // This commissions version of the temporary flat extra premium is sized to the
          // illustration years, unlike the zero-length EffTempFlatExtraPremiumArrayKey in the
          // desktop section.
          List<Nullable<double>> EffTempFlatExtraPremiumForCommissionsArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          EffTempFlatExtraPremiumForCommissionsArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "EffTempFlatExtraPremiumForCommissionsArrayKey" , EffTempFlatExtraPremiumForCommissionsArrayKey );
          // The base, benefit and plus-premium commission lists, their total and the compensation
          // list are all built first and then stored together below. Each is a separate
          // zero-filled list of the illustration length.
          List<Nullable<double>> BaseCommissionArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BaseCommissionArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> BenefitCommissionArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          BenefitCommissionArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> PlusPremiumCommissionArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          PlusPremiumCommissionArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalCommissionArrayKey = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalCommissionArrayKey.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          List<Nullable<double>> TotalPolicyCompensation = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrateKey));
          TotalPolicyCompensation.AddRange( Enumerable.Repeat<Nullable<double>>(new Nullable<double>(0.00), AsHelper.ToInt(YearsToIllustrateKey)) );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BaseCommissionArrayKey" , BaseCommissionArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "BenefitCommissionArrayKey" , BenefitCommissionArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "PlusPremiumCommissionArrayKey" , PlusPremiumCommissionArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalCommissionArrayKey" , TotalCommissionArrayKey );
          AsHelper.CollectionSetValue((PremiumsDataCollection), "TotalPolicyCompensationArrayKey" , TotalPolicyCompensation );
        }

        // Returns the same PremiumsDataCollection reference the caller passed in, after the
        // AsHelper.CollectionSetValue writes above. When the stop option is not "03", those writes
        // are limited to the three keys set before the gate.
        return PremiumsDataCollection;
      }

    }
  }
}
