/*
 * Seeds a premiums data collection for one illustration run. Execute reads the product short name
 * and policy fee through an IPolicyTool taken from the Ninject kernel, and copies the stop option
 * and effective issue age from the illustration input collection. Only when the stop option equals
 * "03" does it go on to build per-year duration and age lists, write default codes and amounts,
 * and store a long series of zero-filled lists sized by the years to illustrate. Partway through
 * that branch it replaces its view of the input collection with the result of
 * Function_WLIllustrationGetIllusTxnData.Execute, and every later read comes from that result. The
 * dictionary passed in is changed in place and returned, so the caller's reference and the return
 * value are the same object.
 */
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Tools.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no per-call state. The shared AsHelper is its only field, Execute is its only entry
    /// point, and all results are written into the dictionary the caller supplies.
    /// </summary>
    public static class Function_WLIllustrationGetPremiumsDataCollection
    {
        /// <summary>
        /// Resolved from the kernel once, when the class is first used, and then shared by every
        /// call to Execute. An exception thrown while resolving it surfaces as a
        /// TypeInitializationException, and after that the class stays unusable for the rest of the
        /// process instead of retrying.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// illusCtx is used only for its Policy, which is read through the policy tool.
        /// IllustrationInputDataCollection is read by key. PremiumsDataCollection is written by key
        /// and then returned unchanged as a reference, so no new result dictionary is created.
        /// Because the input parameter is reassigned later, the caller's own input reference never
        /// sees that reassignment.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string,object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> IllustrationInputDataCollection, System.Collections.Generic.Dictionary<string,object> PremiumsDataCollection)
        {
            // These fixed codes are compared with input or written as defaults. Matching uses
            // exact string equality, so a stop option of "3" does not equal
            // StopOptionPaytoDuration "03" and would skip the whole fill branch. The COI type,
            // lives type, gender and tobacco codes become the starting values of the Base... keys
            // further down.
            string StopOptionPaytoDuration = System.Convert.ToString("03");
            string COITypeOtherKey = System.Convert.ToString("99");
            string BaseLivesType_SingleLife = System.Convert.ToString("01");
            string BaseGenderNotSpecified = System.Convert.ToString("01");
            string BaseTobaccoNotSpecified = System.Convert.ToString("02");
            // MonthlyPolicyFeeRate is the only rate declared here that the code multiplies. It
            // turns the annual policy fee into MonthlyPolicyFeeKey. Policy1, Zero, FalseInt and
            // FalseBool are the starting values written for the first duration, for amounts, for
            // integer triggers and counters, and for boolean flags.
            double MonthlyPolicyFeeRate = AsHelper.ToDouble(0.09);
            int Policy1 = AsHelper.ToInt(1);
            double Zero = AsHelper.ToDouble(0);
            int FalseInt = AsHelper.ToInt(0);
            bool FalseBool = AsHelper.ToBool(false);
            // AgeLastBirthDay gets a value only inside the duration loop. There it holds the
            // zero-based policy-year index that addresses both per-year lists, whatever its name
            // suggests.
            int AgeLastBirthDay;
            // The table IDs, rates and limits declared here get values only inside the product
            // branch whose short name matches. For any other short name they are never assigned.
            string TableID_ParCSVMortality2017;
            string TableID_MortalityBySexTobacco;
            string TableID_ParTerm;
            string TableID_NCPIRateForBlended;
            string TableID_JointLivesRating;
            string TableID_SingleLifeRating;
            string TableID_DividendFactor;
            string TableID_ParMortalityTables;
            string TableID_ParNPRTable;
            double MonthlyPolicyFeeRateAmericanPlan;
            double InvestmentElectionYieldRate;
            double NPRTriggerDurationDiscontinuePRA;
            double NPRTriggerDurationContinuePRA;
            double AgeHighStopNPRContinuePRA;
            double AgeHighStopNPRDiscontinuePRA;
            string TableID_Continue;
            string TableID_Discontinue;
            double IllustrateFundingFactor;
            double IllustrateNetCoverageRate;
            // Starts at 0 and is changed only by the SLF_SSPPL branch, which sets it to 4. Later
            // it sets how many null slots QuickCompareShortNameArray starts with. SLF_SSPPL
            // therefore gets a list of four nulls, while SLF_PAR or any other product gets an
            // empty list.
            int ProductShortNameIndex = 0;
            // Unlike AsHelper, the policy tool is fetched from the kernel on every call. This one
            // instance serves both the short-name lookup here and the PolicyFee lookup inside the
            // stop-option branch.
            var KernelProductName = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>();
            // The policy field is converted to a string before it is compared. The tests below use
            // C# string equality, which is ordinal and case-sensitive. A short name that differs
            // only in letter case, or that carries extra spaces, therefore matches neither product
            // branch and leaves the defaults in place.
            var pShortName = System.Convert.ToString(KernelProductName.GetPolicyField(illusCtx.Policy, "ProductShortName"));
            // In the SLF_SSPPL branch, the SLF_SSPPL-specific table IDs are chosen, the
            // American-plan monthly fee rate is set to 0.065, and ProductShortNameIndex is set to
            // 4. Both branches test the same string against different literals, so at most one of
            // them runs on a given call.
            if (pShortName == "SLF_SSPPL") 
            {
                TableID_ParCSVMortality2017 = System.Convert.ToString("SLF_SSPPL_CV");
                TableID_ParMortalityTables = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
                TableID_MortalityBySexTobacco = System.Convert.ToString("SSPPL");
                TableID_ParTerm = System.Convert.ToString("SLF_SSPPL_NCPI_RATE");
                TableID_NCPIRateForBlended = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
                TableID_ParNPRTable = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
                TableID_JointLivesRating = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
                TableID_SingleLifeRating = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                TableID_DividendFactor = System.Convert.ToString("SLF_SSPPL_RPU");
                MonthlyPolicyFeeRateAmericanPlan = AsHelper.ToDouble(0.065);
                ProductShortNameIndex = AsHelper.ToInt(4);
            }

            // The SLF_PAR branch sets its own table IDs, plus funding and net coverage rates, NPR
            // trigger durations of 250, age limits of 1000, an American-plan fee rate of 0.025 and
            // a yield rate of 0.100. It sets ProductShortNameIndex to 0, the same value it already
            // had. Its NPR table ID is the SLF_SSPPL one, and its blended NCPI table ID is the
            // same as in the other branch.
            if (pShortName == "SLF_PAR") 
            {
                TableID_ParCSVMortality2017 = System.Convert.ToString("SLF_PAR_GCSV");
                TableID_ParMortalityTables = System.Convert.ToString("SLF_PAR_MORT");
                TableID_MortalityBySexTobacco = System.Convert.ToString("SPAR");
                TableID_ParTerm = System.Convert.ToString("SLF_PAR_NCPI");
                TableID_NCPIRateForBlended = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
                TableID_ParNPRTable = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
                TableID_JointLivesRating = System.Convert.ToString("SLF_PAR_JOINT_RATING");
                TableID_SingleLifeRating = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
                TableID_Continue = System.Convert.ToString("SLF_PAR_RPU_NSP");
                TableID_Discontinue = System.Convert.ToString("SLF_PAR_RPU_RF");
                IllustrateFundingFactor = AsHelper.ToDouble(0.035);
                IllustrateNetCoverageRate = AsHelper.ToDouble(0.0225);
                MonthlyPolicyFeeRateAmericanPlan = AsHelper.ToDouble(0.025);
                NPRTriggerDurationDiscontinuePRA = AsHelper.ToDouble(250);
                NPRTriggerDurationContinuePRA = AsHelper.ToDouble(250);
                AgeHighStopNPRContinuePRA = AsHelper.ToDouble(1000);
                AgeHighStopNPRDiscontinuePRA = AsHelper.ToDouble(1000);
                ProductShortNameIndex = AsHelper.ToInt(0);
                InvestmentElectionYieldRate = AsHelper.ToDouble(0.100);
            }

            // The stop option is copied across before it is tested. So even when it is not "03",
            // the premiums collection still records which option was requested, along with the two
            // age keys written next.
            var StopOption = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationStopOptionKey"));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "IllustrationStopOptionKey", StopOption);
            // One effective issue age is written to both JointAgeKey and BaseEffIssueAgeKey, so
            // the two keys start out identical. The same value is the base for every age the loop
            // below computes.
            var EffAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SegmentEffIssueAgeKey"));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "JointAgeKey", EffAge);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseEffIssueAgeKey", EffAge);
            // Everything in this block runs only when the stop option is "03". For any other
            // value, Execute returns after writing only IllustrationStopOptionKey, JointAgeKey and
            // BaseEffIssueAgeKey. In that case Function_WLIllustrationGetIllusTxnData is never
            // called, and none of the per-year keys exist in the returned collection.
            if (StopOption == StopOptionPaytoDuration) 
            {
                // YearsToIllustrate_Input sizes the duration and age lists and most of the
                // zero-filled lists that follow. A value of zero gives empty lists and skips the
                // loop. A negative count reaching the List constructor or Enumerable.Repeat throws
                // ArgumentOutOfRangeException, which stops the method partway with only the keys
                // written so far present.
                var YearsToIllustrate_Input = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearsToIllustrateKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "YearsToIllustrateKey", YearsToIllustrate_Input);
                // The empty list built here is replaced at once by whatever the input holds under
                // BaseAgeArrayKey, cast to List<int?>. The cast throws InvalidCastException if
                // that object is some other type, for example a List<int>. A null passes through
                // the cast as null. The length of this list is not tied to
                // YearsToIllustrate_Input.
                var BaseAgeArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
                BaseAgeArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
                BaseAgeArray = ((System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"BaseAgeArrayKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseAgeArrayKey", BaseAgeArray);
                // The lists are created with a capacity and then padded with zeros because a List
                // indexer only reaches elements that already exist. Without the AddRange, the
                // indexed assignments in the loop would throw ArgumentOutOfRangeException even
                // though capacity had been reserved.
                var PolicyDurationArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PolicyDurationArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate_Input)));
                var AgeArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(YearsToIllustrate_Input));
                AgeArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate_Input)));
                // PolicyDuration starts at Policy1 but is overwritten on the first pass of the
                // loop. PolicyAnniversaryAge is one above the effective issue age, and it is the
                // offset the loop adds each index to.
                var PolicyDuration = AsHelper.ToInt(Policy1);
                var PolicyAnniversaryAge = EffAge + 1;
                int AgeNearest;
                // Index i receives duration i + 1 and age EffAge + 1 + i. For example, with EffAge
                // 40 and three years: index 0 gets duration 1 and age 41, index 1 gets 2 and 42,
                // and index 2 gets 3 and 43. The loop bound is the same count the lists were sized
                // with, so no index runs past their ends.
                for (int PolicyYear = 0; PolicyYear < YearsToIllustrate_Input; PolicyYear++) 
                {
                    AgeLastBirthDay = PolicyYear;
                    PolicyDuration = AgeLastBirthDay + 1;
                    AgeNearest = PolicyAnniversaryAge + AgeLastBirthDay;
                    PolicyDurationArray[AgeLastBirthDay] = PolicyDuration;
                    AgeArray[AgeLastBirthDay] = AgeNearest;
                }

                // Durations are stored under PolicyAnniversaryArrayKey and ages under
                // AgeNearestArrayKey. The per-year lists created after this share their length, so
                // position i in any of them lines up with duration i + 1 and age EffAge + 1 + i
                // here.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyAnniversaryArrayKey", PolicyDurationArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "AgeNearestArrayKey", AgeArray);
                // These three trigger keys start as the integer 0, not as a bool. Readers of
                // ROPDTriggerKey, TDBTriggerKey and OWBTriggerKey must unbox an int, unlike the
                // ADB and GIB ...AdjustedKey flags written later as FalseBool.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDTriggerKey", FalseInt);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TDBTriggerKey", FalseInt);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBTriggerKey", FalseInt);
                // The base-life defaults are the code strings declared at the top. BandKey gets an
                // empty string. The base amount, joint rating percent and permanent flat extra
                // amount get double zero, so a reader unboxing any of them as int would fail.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCOITypeKey", COITypeOtherKey);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseLivesTypeKey", BaseLivesType_SingleLife);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseTobaccoKey", BaseTobaccoNotSpecified);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseGenderKey", BaseGenderNotSpecified);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseAmountKey", Zero);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BandKey", "");
                AsHelper.CollectionSetValue(PremiumsDataCollection, "JointRatingPercentKey", Zero);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseEffPermFlatExtraAmtKey", Zero);
                // The policy fee comes from the policy through the policy tool, not from the input
                // collection. It is converted to double and stored as the annual figure, and the
                // monthly fee further down is derived from this same value.
                double PolicyFee = AsHelper.ToDouble(KernelProductName.GetPolicyField(illusCtx.Policy, "PolicyFee"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeKey", PolicyFee);
                // PolicyFeeArray is not filled from PolicyFee. Every year starts at 0, so the
                // annual fee appears only as the single PolicyFeeKey value at this point.
                var PolicyFeeArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PolicyFeeArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeArrayKey", PolicyFeeArray);
                // Six base-premium lists, each a separate zero-filled List<double?> with
                // YearsToIllustrate_Input entries. Because each is its own instance, a later write
                // through one key's list leaves the others untouched. The entries are 0, not null,
                // even though the element type allows null.
                var BaseUnratedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseUnratedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var BaseRatedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var BasePermFlatExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BasePermFlatExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var BasePermTempExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BasePermTempExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalBasePremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalBasePremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalBasePremiumWithPolFeeArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalBasePremiumWithPolFeeArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                // Each list goes in under its variable name plus the suffix Key. Readers must use
                // these exact strings, since the dictionary lookup gives no near-match.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseUnratedPremiumArrayKey", BaseUnratedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseRatedPremiumArrayKey", BaseRatedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BasePermFlatExtraPremiumArrayKey", BasePermFlatExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BasePermTempExtraPremiumArrayKey", BasePermTempExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBasePremiumArrayKey", TotalBasePremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey", TotalBasePremiumWithPolFeeArray);
                // The primary term set has six double? lists for the COI rate and premiums, plus
                // PrimaryTermEarlyExpiryCOITriggerArray as List<int?>. The trigger list is
                // zero-filled too, but a reader casting it to List<double?> would get an
                // InvalidCastException.
                var PrimaryTermCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTermUnratedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermUnratedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTermRatedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTermPermFlatExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermPermFlatExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTermPermTempExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermPermTempExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTermEarlyExpiryCOITriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermEarlyExpiryCOITriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermCOIRateArrayKey", PrimaryTermCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermUnratedPremiumArrayKey", PrimaryTermUnratedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermRatedPremiumArrayKey", PrimaryTermRatedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermPermFlatExtraPremiumArrayKey", PrimaryTermPermFlatExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermPermTempExtraPremiumArrayKey", PrimaryTermPermTempExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey", PrimaryTotalTermPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermEarlyExpiryCOITriggerArrayKey", PrimaryTermEarlyExpiryCOITriggerArray);
                // The primary additional term set repeats the primary term layout key for key,
                // with Additional inserted into each name. It includes its own int? early-expiry
                // trigger list, of the same length as the rest.
                var PrimaryAdditionalTermCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryAdditionalTermUnratedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermUnratedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryAdditionalTermRatedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryAdditionalTermPermFlatExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermPermFlatExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryAdditionalTermPermTempExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermPermTempExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryAdditionalTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryAdditionalTermEarlyExpiryCOITriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermEarlyExpiryCOITriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermCOIRateArrayKey", PrimaryAdditionalTermCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermUnratedPremiumArrayKey", PrimaryAdditionalTermUnratedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermRatedPremiumArrayKey", PrimaryAdditionalTermRatedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermPermFlatExtraPremiumArrayKey", PrimaryAdditionalTermPermFlatExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermPermTempExtraPremiumArrayKey", PrimaryAdditionalTermPermTempExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey", PrimaryAdditionalTotalTermPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey", PrimaryAdditionalTermEarlyExpiryCOITriggerArray);
                // The secondary term set uses the same seven-list pattern prefixed with Secondary.
                // The double? and int? element types match the primary set, so code can treat the
                // primary and secondary lists the same way.
                var SecondaryTermCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTermUnratedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermUnratedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTermRatedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTermPermFlatExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermPermFlatExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTermPermTempExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermPermTempExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTermEarlyExpiryCOITriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermEarlyExpiryCOITriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermCOIRateArrayKey", SecondaryTermCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermUnratedPremiumArrayKey", SecondaryTermUnratedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermRatedPremiumArrayKey", SecondaryTermRatedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermPermFlatExtraPremiumArrayKey", SecondaryTermPermFlatExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermPermTempExtraPremiumArrayKey", SecondaryTermPermTempExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey", SecondaryTotalTermPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermEarlyExpiryCOITriggerArrayKey", SecondaryTermEarlyExpiryCOITriggerArray);
                // The secondary additional term set completes the four parallel term sets.
                // Primary, primary additional, secondary and secondary additional now each have a
                // COI rate, unrated, rated, permanent flat extra, permanent temporary extra, total
                // and trigger list.
                var SecondaryAdditionalTermCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryAdditionalTermUnratedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermUnratedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryAdditionalTermRatedPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermRatedPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryAdditionalTermPermFlatExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermPermFlatExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryAdditionalTermPermTempExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermPermTempExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryAdditionalTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryAdditionalTermEarlyExpiryCOITriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermEarlyExpiryCOITriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermCOIRateArrayKey", SecondaryAdditionalTermCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermUnratedPremiumArrayKey", SecondaryAdditionalTermUnratedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermRatedPremiumArrayKey", SecondaryAdditionalTermRatedPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermPermFlatExtraPremiumArrayKey", SecondaryAdditionalTermPermFlatExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermPermTempExtraPremiumArrayKey", SecondaryAdditionalTermPermTempExtraPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey", SecondaryAdditionalTotalTermPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey", SecondaryAdditionalTermEarlyExpiryCOITriggerArray);
                // The benefit pairs that follow each hold a COI rate list and a total premium
                // list. ADB comes first in primary and secondary versions. The CTB pairs below use
                // the same split.
                var PrimaryADBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryADBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTotalADBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTotalADBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryADBCOIRateArrayKey", PrimaryADBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey", PrimaryTotalADBPremiumArray);
                var SecondaryADBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryADBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTotalADBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTotalADBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryADBCOIRateArrayKey", SecondaryADBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey", SecondaryTotalADBPremiumArray);
                // Both CTB pairs hold zero-filled double? lists of the illustrated length. Each
                // pair is stored right after it is created, so its keys exist even if a later
                // allocation in this block throws.
                var PrimaryCTBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryCTBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTotalCTBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTotalCTBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryCTBCOIRateArrayKey", PrimaryCTBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey", PrimaryTotalCTBPremiumArray);
                var SecondaryCTBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryCTBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTotalCTBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTotalCTBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryCTBCOIRateArrayKey", SecondaryCTBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey", SecondaryTotalCTBPremiumArray);
                // GIB and BVPB have a single pair each, with no primary or secondary split. The
                // same goes for OWB and ROPD below, while TDB again has both versions.
                var GIBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                GIBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalGIBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalGIBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "GIBCOIRateArrayKey", GIBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalGIBPremiumArrayKey", TotalGIBPremiumArray);
                var BVPBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BVPBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalBVPBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalBVPBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BVPBCOIRateArrayKey", BVPBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBVPBPremiumArrayKey", TotalBVPBPremiumArray);
                // TDB has a primary and a secondary pair. OWB and ROPD, created just after, each
                // have one pair. Their trigger keys were already written as integer 0 above.
                var PrimaryTDBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTDBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PrimaryTotalTDBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTotalTDBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTDBCOIRateArrayKey", PrimaryTDBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey", PrimaryTotalTDBPremiumArray);
                var SecondaryTDBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTDBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var SecondaryTotalTDBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTotalTDBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTDBCOIRateArrayKey", SecondaryTDBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey", SecondaryTotalTDBPremiumArray);
                var OWBCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                OWBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalOWBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalOWBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBCOIRateArrayKey", OWBCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalOWBPremiumArrayKey", TotalOWBPremiumArray);
                var ROPDCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                ROPDCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalROPDPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalROPDPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDCOIRateArrayKey", ROPDCOIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalROPDPremiumArrayKey", TotalROPDPremiumArray);
                // These three aggregate premium lists are written together. Nothing in this method
                // sums the lists above into them, so they hold zeros on return.
                var TotalBenefitPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalBenefitPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalBenefitWithoutTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalBenefitWithoutTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitPremiumArrayKey", TotalBenefitPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPremiumArrayKey", TotalPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBenefitWithoutTermPremiumArrayKey", TotalBenefitWithoutTermPremiumArray);
                // TA_COIRateArray and EnhNPRRateArray are per-year double? lists with the same
                // zero start. They sit outside the term and benefit naming patterns.
                var TA_COIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TA_COIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var EnhNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                EnhNPRRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TA_COIRateArrayKey", TA_COIRateArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "EnhNPRRateArrayKey", EnhNPRRateArray);
                var MonthlyPolicyFeeDisplayed = AsHelper.ToDouble(AsHelper.Round(PolicyFee * MonthlyPolicyFeeRate, 2));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPolicyFeeKey", MonthlyPolicyFeeDisplayed);
                // From here, the monthly lists mirror the annual premium lists by name with a
                // Monthly prefix. Each is zero-filled to the same length, so position i still
                // lines up with duration i + 1.
                var monthlyPolicyFeeArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                monthlyPolicyFeeArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey", monthlyPolicyFeeArray);
                // The monthly base totals, with and without the policy fee, are the counterparts
                // of TotalBasePremiumArray and TotalBasePremiumWithPolFeeArray above.
                var MonthlyTotalBasePremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalBasePremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var MonthlyTotalBasePremiumWithPolFeeArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalBasePremiumWithPolFeeArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBasePremiumArrayKey", MonthlyTotalBasePremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBasePremiumWithPolFeeArrayKey", MonthlyTotalBasePremiumWithPolFeeArray);
                // Each monthly term total is created and stored at once, one per term set, in the
                // order primary, primary additional, secondary and secondary additional.
                var MonthlyPrimaryTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyPrimaryTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalTermPremiumArrayKey", MonthlyPrimaryTotalTermPremiumArray);
                var MonthlyPrimaryAdditionalTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyPrimaryAdditionalTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey", MonthlyPrimaryAdditionalTotalTermPremiumArray);
                var MonthlySecondaryTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlySecondaryTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalTermPremiumArrayKey", MonthlySecondaryTotalTermPremiumArray);
                var MonthlySecondaryAdditionalTotalTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlySecondaryAdditionalTotalTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryAdditionalTotalTermPremiumArrayKey", MonthlySecondaryAdditionalTotalTermPremiumArray);
                // The monthly ADB and CTB totals keep the primary and secondary split of the
                // annual lists.
                var MonthlyPrimaryTotalADBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyPrimaryTotalADBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var MonthlySecondaryTotalADBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlySecondaryTotalADBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalADBPremiumArrayKey", MonthlyPrimaryTotalADBPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalADBPremiumArrayKey", MonthlySecondaryTotalADBPremiumArray);
                var MonthlyPrimaryTotalCTBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyPrimaryTotalCTBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey", MonthlyPrimaryTotalCTBPremiumArray);
                var MonthlySecondaryTotalCTBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlySecondaryTotalCTBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey", MonthlySecondaryTotalCTBPremiumArray);
                // The monthly GIB, BVPB, OWB and ROPD totals are single lists, and TDB gets
                // primary and secondary ones, matching the annual structure.
                var MonthlyTotalGIBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalGIBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalGIBPremiumArrayKey", MonthlyTotalGIBPremiumArray);
                var MonthlyTotalBVPBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalBVPBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBVPBPremiumArrayKey", MonthlyTotalBVPBPremiumArray);
                var MonthlyPrimaryTotalTDBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyPrimaryTotalTDBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalTDBPremiumArrayKey", MonthlyPrimaryTotalTDBPremiumArray);
                var MonthlySecondaryTotalTDBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlySecondaryTotalTDBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalTDBPremiumArrayKey", MonthlySecondaryTotalTDBPremiumArray);
                var MonthlyTotalOWBPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalOWBPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalOWBPremiumArrayKey", MonthlyTotalOWBPremiumArray);
                var MonthlyTotalROPDPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalROPDPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalROPDPremiumArrayKey", MonthlyTotalROPDPremiumArray);
                // These monthly aggregate totals pair with TotalBenefitPremiumArray,
                // TotalPremiumArray and TotalBenefitWithoutTermPremiumArray. Like those, they are
                // left at zero here.
                var MonthlyTotalBenefitPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalBenefitPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var MonthlyTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var MonthlyTotalBenefitWithoutTermPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                MonthlyTotalBenefitWithoutTermPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBenefitPremiumArrayKey", MonthlyTotalBenefitPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey", MonthlyTotalPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBenefitWithoutTermPremiumArrayKey", MonthlyTotalBenefitWithoutTermPremiumArray);
                // There is one death benefit list each for ROPD, total, base and the four term
                // sets. The secondary ones are stored under keys spelled
                // SecondayTermDeathBenefitArrayKey and SecondayAdditionalTermDeathBenefitArrayKey,
                // and readers must use that exact spelling.
                var ROPDDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                ROPDDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDDeathBenefitArrayKey", ROPDDeathBenefitArray);
                var TotalDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalDeathBenefitArrayKey", TotalDeathBenefitArray);
                var BaseDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseDeathBenefitArrayKey", BaseDeathBenefitArray);
                var PrimaryTermDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermDeathBenefitArrayKey", PrimaryTermDeathBenefitArray);
                var SecondayTermDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondayTermDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondayTermDeathBenefitArrayKey", SecondayTermDeathBenefitArray);
                var PrimaryAdditionalTermDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermDeathBenefitArrayKey", PrimaryAdditionalTermDeathBenefitArray);
                var SecondayAdditionalTermDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondayAdditionalTermDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondayAdditionalTermDeathBenefitArrayKey", SecondayAdditionalTermDeathBenefitArray);
                // One NPR rate list for the base coverage and one for each of the four term sets.
                // Each is a double? list with the illustrated length.
                var BaseNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseNPRRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNPRRateArrayKey", BaseNPRRateArray);
                var PrimaryTermNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermNPRRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNPRRateArrayKey", PrimaryTermNPRRateArray);
                var PrimaryAdditionalTermNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermNPRRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNPRRateArrayKey", PrimaryAdditionalTermNPRRateArray);
                var SecondaryTermNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermNPRRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNPRRateArrayKey", SecondaryTermNPRRateArray);
                var SecondaryAdditionalTermNPRRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermNPRRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNPRRateArrayKey", SecondaryAdditionalTermNPRRateArray);
                // NSPRateArray holds doubles. NPRRateTriggerArray is a List<int?>, the only
                // int-typed list in this stretch, so it must be read with that element type.
                var NSPRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                NSPRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "NSPRateArrayKey", NSPRateArray);
                var NPRRateTriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(YearsToIllustrate_Input));
                NPRRateTriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "NPRRateTriggerArrayKey", NPRRateTriggerArray);
                // Net amount at risk lists cover the base, the four term sets and ROPD. This is
                // the same seven-way split that the NCPI rate and amount lists use below.
                var BaseNAARArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseNAARArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNAARArrayKey", BaseNAARArray);
                var PrimaryTermNAARArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermNAARArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNAARArrayKey", PrimaryTermNAARArray);
                var PrimaryAdditionalTermNAARArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermNAARArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNAARArrayKey", PrimaryAdditionalTermNAARArray);
                var SecondaryTermNAARArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermNAARArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNAARArrayKey", SecondaryTermNAARArray);
                var SecondaryAdditionalTermNAARArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermNAARArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNAARArrayKey", SecondaryAdditionalTermNAARArray);
                var ROPDNAARArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                ROPDNAARArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDNAARArrayKey", ROPDNAARArray);
                // NCPI rate lists cover base, the four term sets and ROPD, in the same order as
                // the NAAR lists. This keeps rate and amount lists easy to pair by prefix.
                var BaseNCPIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseNCPIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNCPIRateArrayKey", BaseNCPIRateArray);
                var PrimaryTermNCPIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermNCPIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNCPIRateArrayKey", PrimaryTermNCPIRateArray);
                var PrimaryAdditionalTermNCPIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermNCPIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNCPIRateArrayKey", PrimaryAdditionalTermNCPIRateArray);
                var SecondaryTermNCPIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermNCPIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNCPIRateArrayKey", SecondaryTermNCPIRateArray);
                var SecondaryAdditionalTermNCPIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermNCPIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNCPIRateArrayKey", SecondaryAdditionalTermNCPIRateArray);
                var ROPDNCPIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                ROPDNCPIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDNCPIRateArrayKey", ROPDNCPIRateArray);
                // NCPI amount lists mirror the rate lists one for one, with Amount in place of
                // Rate in each name and key.
                var BaseNCPIAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseNCPIAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNCPIAmountArrayKey", BaseNCPIAmountArray);
                var PrimaryTermNCPIAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryTermNCPIAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNCPIAmountArrayKey", PrimaryTermNCPIAmountArray);
                var PrimaryAdditionalTermNCPIAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PrimaryAdditionalTermNCPIAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNCPIAmountArrayKey", PrimaryAdditionalTermNCPIAmountArray);
                var SecondaryTermNCPIAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryTermNCPIAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNCPIAmountArrayKey", SecondaryTermNCPIAmountArray);
                var SecondaryAdditionalTermNCPIAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                SecondaryAdditionalTermNCPIAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNCPIAmountArrayKey", SecondaryAdditionalTermNCPIAmountArray);
                var ROPDNCPIAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                ROPDNCPIAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDNCPIAmountArrayKey", ROPDNCPIAmountArray);
                // The two NCPI totals are kept apart, one before ROPD and one overall. Each starts
                // as its own zero-filled list, so setting one does not change the other.
                var TotalNCPIAmountBeforeROPDArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalNCPIAmountBeforeROPDArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalNCPIAmountBeforeROPDArrayKey", TotalNCPIAmountBeforeROPDArray);
                var TotalNCPIAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalNCPIAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalNCPIAmountArrayKey", TotalNCPIAmountArray);
                // ACBPreliminaryArray, ACBArray and CDAArray are three separate per-year double?
                // lists. They are stored one after another and all start at zero.
                var ACBPreliminaryArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                ACBPreliminaryArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ACBPreliminaryArrayKey", ACBPreliminaryArray);
                var ACBArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                ACBArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ACBArrayKey", ACBArray);
                var CDAArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                CDAArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "CDAArrayKey", CDAArray);
                // FullYearInsuranceCostArray starts at zero for every illustrated year, like the
                // ACB lists beside it.
                var FullYearInsuranceCostArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                FullYearInsuranceCostArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "FullYearInsuranceCostArrayKey", FullYearInsuranceCostArray);
                // The CSV rate, guaranteed CSV and CSV lists are separate instances, so a later
                // write to one cannot show up in the others.
                var CSVRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                CSVRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "CSVRateArrayKey", CSVRateArray);
                var GUARCSVArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                GUARCSVArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "GUARCSVArrayKey", GUARCSVArray);
                var CSVArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                CSVArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "CSVArrayKey", CSVArray);
                // The taxable, tax-on and after-tax CSV lists are per-year zeros. The rates they
                // would need arrive later, under MarginalTaxRateArrayKey, from the transaction
                // data call.
                var TaxableCSVArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TaxableCSVArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TaxableCSVArrayKey", TaxableCSVArray);
                var TaxOnCSVArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TaxOnCSVArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TaxOnCSVArrayKey", TaxOnCSVArray);
                var AfterTaxCSVArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                AfterTaxCSVArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "AfterTaxCSVArrayKey", AfterTaxCSVArray);
                // CSVIncreaseArray has the illustrated length and starts at zero in every year,
                // including the first.
                var CSVIncreaseArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                CSVIncreaseArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "CSVIncreaseArrayKey", CSVIncreaseArray);
                // The RPU rate and amount lists are paired by name and start at zero.
                var RPURateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                RPURateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "RPURateArrayKey", RPURateArray);
                var RPUAmountArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                RPUAmountArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "RPUAmountArrayKey", RPUAmountArray);
                // IRRDeathBenefitArray is the last per-year list in this run of financial outputs.
                // It is zero-filled like the others.
                var IRRDeathBenefitArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                IRRDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "IRRDeathBenefitArrayKey", IRRDeathBenefitArray);
                // SolvedCoverageAmountKey starts as double zero. The two segment-adjusted keys are
                // bools, unlike the integer trigger keys above.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SolvedCoverageAmountKey", Zero);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ADBSegmentAmountAdjustedKey", FalseBool);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "GIBSegmentAmountAdjustedKey", FalseBool);
                // ValidationMessageIDArrayKey gets an empty List<string>, with a count of 0 and
                // not the illustrated length. Anything added to it later has to be appended rather
                // than written by index.
                var ValidationMessageIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                ValidationMessageIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ValidationMessageIDArrayKey", ValidationMessageIDArray);
                // Three separate, empty dictionaries, one per key. Because each is a new instance,
                // entries added under one key never appear under the others.
                var AllClientsTotalCoverageByClient = new System.Collections.Generic.Dictionary<string,object>();
                var AllClientsADBAmountByClient = new System.Collections.Generic.Dictionary<string,object>();
                var AllClientsGIBAmountByClient = new System.Collections.Generic.Dictionary<string,object>();
                AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsTotalCoverageByClientKey", AllClientsTotalCoverageByClient);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsADBAmountByClientKey", AllClientsADBAmountByClient);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "AllClientsGIBAmountByClientKey", AllClientsGIBAmountByClient);
                // RequestedEnhancementAmountKey starts as double zero.
                var RequestedEnhancementAmount = Zero;
                AsHelper.CollectionSetValue(PremiumsDataCollection, "RequestedEnhancementAmountKey", RequestedEnhancementAmount);
                // The annual and monthly max plus payment keys start as double zero. N136FlagKey
                // and N137FlagKey start as bool false.
                var AnnualMaxPlusPayment = Zero;
                var MonthlyMaxPlusPayment = Zero;
                var N136Flag = FalseBool;
                var N137Flag = FalseBool;
                AsHelper.CollectionSetValue(PremiumsDataCollection, "AnnualMaxPlusPaymentKey", AnnualMaxPlusPayment);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyMaxPlusPaymentKey", MonthlyMaxPlusPayment);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "N136FlagKey", N136Flag);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "N137FlagKey", N137Flag);
                // From this call on, IllustrationInputDataCollection refers to whatever
                // Function_WLIllustrationGetIllusTxnData.Execute returns. Every read after this
                // line uses that result. The stop option, effective age, years to illustrate and
                // base ages were read earlier, from the collection as it was passed in. Moving a
                // read across this line changes which collection it sees. The caller's own
                // reference is not reassigned.
                IllustrationInputDataCollection = Function_WLIllustrationGetIllusTxnData.Execute(illusCtx, IllustrationInputDataCollection);
                // The premium frequency is copied as a string from the refreshed input.
                var PremiumFrequency = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"PremiumFrequencyKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PremiumFrequencyKey", PremiumFrequency);
                // The specified premium is converted to double before it is stored. The stored
                // value is the converted one, not the raw object from the input.
                var SpecifiedPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SpecifiedPremiumKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SpecifiedPremiumKey", SpecifiedPremium);
                // The empty list is replaced by the input's PlusPaymentArrayKey entry, cast to
                // List<double?>. A list of any other element type throws InvalidCastException, and
                // a null entry is stored as null. Its length comes from the input, not from
                // YearsToIllustrate_Input.
                var PlusPaymentArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                PlusPaymentArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                PlusPaymentArray = ((System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"PlusPaymentArrayKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PlusPaymentArrayKey", PlusPaymentArray);
                // PlusPaymentDuration is converted to int before it is stored, so readers must
                // unbox it as an int.
                var PlusPaymentDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"PlusPaymentDurationKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PlusPaymentDurationKey", PlusPaymentDuration);
                // The input's MaxPlusPaymentTriggerArrayKey entry must be a List<int?>. The cast
                // rejects a List<double?> even though the plus payment list beside it uses that
                // type.
                var MaxPlusPaymentTriggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
                MaxPlusPaymentTriggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
                MaxPlusPaymentTriggerArray = ((System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"MaxPlusPaymentTriggerArrayKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MaxPlusPaymentTriggerArrayKey", MaxPlusPaymentTriggerArray);
                // MarginalTaxRateArray is taken from the refreshed input and cast to
                // List<double?>, following the same pass-through and cast rules as the plus
                // payment list.
                var MarginalTaxRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                MarginalTaxRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                MarginalTaxRateArray = ((System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"MarginalTaxRateArrayKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "MarginalTaxRateArrayKey", MarginalTaxRateArray);
                // The specified base COI rate is converted to double and copied across.
                var SpecifiedBaseCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SpecifiedBaseCOIRateKey"));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SpecifiedBaseCOIRateKey", SpecifiedBaseCOIRate);
                // The list is sized by ProductShortNameIndex and filled with nulls, not with empty
                // strings. For SLF_SSPPL it holds four null entries. For SLF_PAR or any other
                // short name it is empty, so writing by index into it would throw.
                var QuickCompareShortNameArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(ProductShortNameIndex));
                QuickCompareShortNameArray.AddRange(System.Linq.Enumerable.Repeat<string>(null, AsHelper.ToInt(ProductShortNameIndex)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QuickCompareShortNameArrayKey", QuickCompareShortNameArray);
                // The per-role age, gender, tobacco and table-rating lists are created with zero
                // length, unlike the per-year lists. Whatever fills them later must append.
                var Age_Array = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
                Age_Array.AddRange(System.Linq.Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "Age_ArrayKey", Age_Array);
                var Gender_Array = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                Gender_Array.AddRange(System.Linq.Enumerable.Repeat<string>(null, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "Gender_ArrayKey", Gender_Array);
                var TobaccoPremium_Array = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                TobaccoPremium_Array.AddRange(System.Linq.Enumerable.Repeat<string>(null, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TobaccoPremium_ArrayKey", TobaccoPremium_Array);
                var RolePermTableRating_Array = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                RolePermTableRating_Array.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "RolePermTableRating_ArrayKey", RolePermTableRating_Array);
                // The four mortality rate lists, unrated and rated for Life1 and Life2, also start
                // empty rather than sized to the illustrated years.
                var Life1_MortalityRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                Life1_MortalityRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "Life1_MortalityRateArrayKey", Life1_MortalityRateArray);
                var Life2_MortalityRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                Life2_MortalityRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "Life2_MortalityRateArrayKey", Life2_MortalityRateArray);
                var Life1_RatedMortalityRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                Life1_RatedMortalityRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "Life1_RatedMortalityRateArrayKey", Life1_RatedMortalityRateArray);
                var Life2_RatedMortalityRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                Life2_RatedMortalityRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "Life2_RatedMortalityRateArrayKey", Life2_RatedMortalityRateArray);
                // EffTempFlatExtraPremiumArray starts empty.
                // EffTempFlatExtraPremiumForCommissionsArray, created further down, has the full
                // illustrated length instead.
                var EffTempFlatExtraPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                EffTempFlatExtraPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "EffTempFlatExtraPremiumArrayKey", EffTempFlatExtraPremiumArray);
                // QC1 to QC4 each get an annual and a monthly total premium list of the
                // illustrated length. This gives eight zero-filled lists stored in pairs.
                var QC1_AnnualTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC1_AnnualTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var QC1_MonthlyTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC1_MonthlyTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_AnnualTotalPremiumArrayKey", QC1_AnnualTotalPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_MonthlyTotalPremiumArrayKey", QC1_MonthlyTotalPremiumArray);
                var QC2_AnnualTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC2_AnnualTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var QC2_MonthlyTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC2_MonthlyTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_AnnualTotalPremiumArrayKey", QC2_AnnualTotalPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_MonthlyTotalPremiumArrayKey", QC2_MonthlyTotalPremiumArray);
                var QC3_AnnualTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC3_AnnualTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var QC3_MonthlyTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC3_MonthlyTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_AnnualTotalPremiumArrayKey", QC3_AnnualTotalPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_MonthlyTotalPremiumArrayKey", QC3_MonthlyTotalPremiumArray);
                var QC4_AnnualTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC4_AnnualTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var QC4_MonthlyTotalPremiumArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                QC4_MonthlyTotalPremiumArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC4_AnnualTotalPremiumArrayKey", QC4_AnnualTotalPremiumArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "QC4_MonthlyTotalPremiumArrayKey", QC4_MonthlyTotalPremiumArray);
                // The withdrawal and loan settings start as a false bool flag and two integer
                // zeros for the first and last years.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "FlagWDLoanIllustratedKey", FalseBool);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "WDLoanFirstYearPrimaryKey", FalseInt);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "WDLoanLastYearPrimaryKey", FalseInt);
                // This first TotalPolicyCompensationArray is stored here, and the variable is
                // later given a fresh zero-filled list that is written again under the same key.
                var TotalPolicyCompensationArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalPolicyCompensationArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPolicyCompensationArrayKey", TotalPolicyCompensationArray);
                // Unlike EffTempFlatExtraPremiumArray above, this list is sized to the illustrated
                // years and zero-filled.
                var EffTempFlatExtraPremiumForCommissionsArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                EffTempFlatExtraPremiumForCommissionsArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "EffTempFlatExtraPremiumForCommissionsArrayKey", EffTempFlatExtraPremiumForCommissionsArray);
                // The base, benefit, plus premium and total commission lists are created first and
                // then stored together, after the compensation list is rebuilt.
                var BaseCommissionArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BaseCommissionArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var BenefitCommissionArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                BenefitCommissionArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var PlusPremiumCommissionArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                PlusPremiumCommissionArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                var TotalCommissionArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalCommissionArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                // The variable now points to a new zero-filled list of the same length, and that
                // list is written under TotalPolicyCompensationArrayKey just below. Any code
                // holding the list stored earlier keeps the older instance.
                TotalPolicyCompensationArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrate_Input));
                TotalPolicyCompensationArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearsToIllustrate_Input)));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCommissionArrayKey", BaseCommissionArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "BenefitCommissionArrayKey", BenefitCommissionArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PlusPremiumCommissionArrayKey", PlusPremiumCommissionArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCommissionArrayKey", TotalCommissionArray);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPolicyCompensationArrayKey", TotalPolicyCompensationArray);
            }

            // The same dictionary the caller passed in is returned. When the stop option is not
            // "03", it carries only the three keys written before the branch, in addition to
            // whatever it already held.
            return PremiumsDataCollection;
        }
    }
}
