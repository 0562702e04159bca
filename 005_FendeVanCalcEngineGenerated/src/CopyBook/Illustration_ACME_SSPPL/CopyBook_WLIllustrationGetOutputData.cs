/*
 * Reads a large set of illustration values by key from genCtx.PremiumsDataCollection into working
 * fields and OUTPUT_ fields on the same context, shaped for the chosen premium mode. Process first
 * runs three other copybooks on the same two contexts and then branches on the stop option. The
 * number-of-years option only sets IllustrationType. The maturity option reads dozens of per-year
 * arrays, sums several component arrays into totals, and copies either the annual or the monthly
 * figures into the output fields. When the quick compare count is above zero, it also builds
 * per-slot comparison amounts and commission outputs, then calls the reports copybook, which gets
 * the fully filled genCtx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Implements the engine's ICopybook contract with no fields of its own. Every working value
    /// lives on the GeneratedContext passed to Process, so the class can be created fresh for each
    /// call, the same way this method creates the copybooks it calls.
    /// </summary>
    public class CopyBook_WLIllustrationGetOutputData : FendeVan.Engine.Library.Interface.ICopybook
    {
        #region CopyBook_WLIllustrationGetOutputData

        /// <summary>
        /// Reads from genCtx.PremiumsDataCollection, and once from
        /// genCtx.IllustrationInputDataCollection, and writes only into genCtx. illusCtx is never
        /// read here; it is only passed on to the nested copybooks. Nothing is returned. A stored
        /// object of the wrong type surfaces as an InvalidCastException at the cast that reads it.
        /// </summary>
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // The helper is fetched once from NinjectKernelHelper and used for every lookup,
            // conversion, resize and rounding below. Right after it, the numeric-constants,
            // all-codes and products-rules copybooks run on the same contexts. The comparisons
            // below read code fields on genCtx such as MATURITY_STOP_OPTION_CODE,
            // ANNUAL_MODE_CODE, ANCHOR and TRUE, so any copybook that sets them has to run before
            // this point.
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();

            // CopyBook.GlobalConstants_Numeric
            new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);
	        // CopyBook.GlobalConstants_AllCodes
            new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);
	        // CopyBook.WLIllustrationGetProductsRules
            new CopyBook_WLIllustrationGetProductsRules().Process(illusCtx, genCtx);

	        // INPUT
	        genCtx.JointAge = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "JointAgeKey"));
	        // The stop option is turned into a string with Convert.ToString and compared with ==,
	        // which for strings is an ordinal, case-sensitive match. A stored value that differs
	        // only in letter case or surrounding spaces matches neither stop-option code, so
	        // neither branch below runs.
	        genCtx.IllustrationStopOption = Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "IllustrationStopOptionKey"));
	        // Alpha: Set flag for NumberYearsStopOption
	        if (genCtx.IllustrationStopOption == genCtx.NUMBER_YEARS_STOP_OPTION_CODE)
	        {
		        // For the number-of-years stop option, only IllustrationType is set. None of the
		        // output filling below runs for it, because all of that sits under the maturity
		        // test further down.
		        genCtx.IllustrationType = Convert.ToString("MINI_CALC");
	        }
	        // Alpha: Set flag for Maturity Stop Option
	        if (genCtx.IllustrationStopOption == genCtx.MATURITY_STOP_OPTION_CODE)
	        {
		        // SolveType is read only under the maturity stop option. For any other option it
		        // keeps whatever value genCtx already held before this call.
		        genCtx.SolveType = Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SolveTypeKey"));
		        // If SolveType matches neither solve code, IllustrationType is not assigned here
		        // and keeps its earlier value, even though the stop option is maturity.
		        if (genCtx.SolveType == genCtx.SOLVE_FOR_PREMIUM)
		        {
			        // The type values are string literals rather than genCtx constants, so any
			        // code that compares IllustrationType must use exactly the same spelling and
			        // case.
			        genCtx.IllustrationType = Convert.ToString("SOLVE_FOR_PREMIUM");
		        }
		        if (genCtx.SolveType == genCtx.SOLVE_FOR_DEATH_BENEFIT)
		        {
			        // The two solve checks are separate ifs, not else-if. If both solve codes held
			        // the same value, the death-benefit type would be the one that remains.
			        genCtx.IllustrationType = Convert.ToString("SOLVE_FOR_DEATH_BENEFIT");
		        }
	        }
	        // The same maturity test opens a second block that holds the rest of the method. For
	        // any other stop option, Process ends here with no OUTPUT_ field touched, so those
	        // fields keep the values they had before the call.
	        if (genCtx.IllustrationStopOption == genCtx.MATURITY_STOP_OPTION_CODE)
	        {
		        // YearsToIllustrate is stored as an int on genCtx. The array lengths used in the
		        // sums and copies below come from the arrays themselves through GetMinLength, not
		        // from this count.
		        genCtx.YearsToIllustrate = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "YearsToIllustrateKey"));
		        // Each working array is first set to a new list whose capacity and zero-fill count
		        // both come from ai.ToInt(0). Most are then replaced by the list held in the
		        // collection under their key. The four commission outputs set here are replaced
		        // only much later, inside the quick compare block, so when that block does not run
		        // they stay as set here.
		        genCtx.OUTPUT_BaseCommissionArray = new List<double?>(ai.ToInt(0));
		        genCtx.OUTPUT_BaseCommissionArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.OUTPUT_BenefitCommissionArray = new List<double?>(ai.ToInt(0));
		        genCtx.OUTPUT_BenefitCommissionArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.OUTPUT_TotalCommissionArray = new List<double?>(ai.ToInt(0));
		        genCtx.OUTPUT_TotalCommissionArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.OUTPUT_TotalPolicyCompensationArray = new List<double?>(ai.ToInt(0));
		        genCtx.OUTPUT_TotalPolicyCompensationArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // PremiumFrequency decides, further down, whether the annual or the monthly arrays
		        // feed the OUTPUT_ premium fields, and whether commission premiums are multiplied
		        // by 12.
		        genCtx.PremiumFrequency = Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PremiumFrequencyKey"));
		        genCtx.PolicyFeeArray = new List<double?>(ai.ToInt(0));
		        genCtx.PolicyFeeArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // The cast to List<double?> requires the stored object to be that list type or a
		        // subclass of it. Any other type throws InvalidCastException here. A null stored
		        // value passes the cast and leaves the field null.
		        genCtx.PolicyFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PolicyFeeArrayKey");
		        genCtx.AgeNearestArray = new List<int?>(ai.ToInt(0));
		        genCtx.AgeNearestArray.AddRange(Enumerable.Repeat<int?>(0, ai.ToInt(0)));
		        // Ages and anniversaries are held as List<int?>, so the stored lists must have
		        // exactly that element type. A List<int> or a List<double?> fails the cast even
		        // when its values are whole numbers.
		        genCtx.AgeNearestArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AgeNearestArrayKey");
		        genCtx.PolicyAnniversaryArray = new List<int?>(ai.ToInt(0));
		        genCtx.PolicyAnniversaryArray.AddRange(Enumerable.Repeat<int?>(0, ai.ToInt(0)));
		        // The policy anniversary and age arrays are copied into OUTPUT_ fields later,
		        // element by element, so these working fields stay separate from the output
		        // fields.
		        genCtx.PolicyAnniversaryArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PolicyAnniversaryArrayKey");
		        genCtx.SpecifiedPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SpecifiedPremiumKey"));
		        genCtx.BaseUnratedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.BaseUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BaseRatedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.BaseRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BasePermFlatExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.BasePermFlatExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BasePermTempExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.BasePermTempExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // OUTPUT_TotalBasePremiumArray and OUTPUT_TotalBenefitPremiumArray get fresh lists
		        // here. They are reassigned only inside the annual or monthly branch, so with any
		        // other premium frequency they remain as set here, and the commission premium
		        // copies later read them in that state.
		        genCtx.OUTPUT_TotalBasePremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.OUTPUT_TotalBasePremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.OUTPUT_TotalBenefitPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.OUTPUT_TotalBenefitPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalBasePremiumWithPolFeeArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalBasePremiumWithPolFeeArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // Whatever object the lookup returns is kept as is. No element-wise copy is made
		        // here, unlike the OUTPUT_ fields that are filled by index in the loops further
		        // down.
		        genCtx.BaseUnratedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseUnratedPremiumArrayKey");
		        genCtx.BaseRatedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseRatedPremiumArrayKey");
		        genCtx.BasePermFlatExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BasePermFlatExtraPremiumArrayKey");
		        genCtx.BasePermTempExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BasePermTempExtraPremiumArrayKey");
		        // TotalBasePremiumWithPolFeeArray is read as stored. This method does not rebuild
		        // it from the base arrays and the policy fee.
		        genCtx.TotalBasePremiumWithPolFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");
		        genCtx.PrimaryTermCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermUnratedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermRatedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermPermFlatExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermPermFlatExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermPermTempExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermPermTempExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // The primary, primary-additional, secondary and secondary-additional term groups
		        // each follow the same pattern: rate, unrated, rated, flat-extra, temp-extra and
		        // total arrays. Only the four total arrays feed the TotalTermPremiumArray sum
		        // below.
		        genCtx.PrimaryTermCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermCOIRateArrayKey");
		        genCtx.PrimaryTermUnratedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermUnratedPremiumArrayKey");
		        genCtx.PrimaryTermRatedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermRatedPremiumArrayKey");
		        genCtx.PrimaryTermPermFlatExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermPermFlatExtraPremiumArrayKey");
		        genCtx.PrimaryTermPermTempExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermPermTempExtraPremiumArrayKey");
		        genCtx.PrimaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
		        genCtx.PrimaryAdditionalTermCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermUnratedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermRatedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermPermFlatExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermPermFlatExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermPermTempExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermPermTempExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // The primary-additional term arrays come from keys of their own, separate from
		        // the primary term arrays read above.
		        genCtx.PrimaryAdditionalTermCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermCOIRateArrayKey");
		        genCtx.PrimaryAdditionalTermUnratedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermUnratedPremiumArrayKey");
		        genCtx.PrimaryAdditionalTermRatedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermRatedPremiumArrayKey");
		        genCtx.PrimaryAdditionalTermPermFlatExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermPermFlatExtraPremiumArrayKey");
		        genCtx.PrimaryAdditionalTermPermTempExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermPermTempExtraPremiumArrayKey");
		        genCtx.PrimaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
		        genCtx.SecondaryTermCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermUnratedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermRatedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermPermFlatExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermPermFlatExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermPermTempExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermPermTempExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // The secondary term group repeats the primary pattern with its own keys. Its
		        // total array is one of the four summed below.
		        genCtx.SecondaryTermCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermCOIRateArrayKey");
		        genCtx.SecondaryTermUnratedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermUnratedPremiumArrayKey");
		        genCtx.SecondaryTermRatedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermRatedPremiumArrayKey");
		        genCtx.SecondaryTermPermFlatExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermPermFlatExtraPremiumArrayKey");
		        genCtx.SecondaryTermPermTempExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermPermTempExtraPremiumArrayKey");
		        genCtx.SecondaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
		        genCtx.SecondaryAdditionalTermCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermUnratedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermRatedPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermRatedPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermPermFlatExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermPermFlatExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermPermTempExtraPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermPermTempExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // The secondary-additional group is the last of the four term groups. After it,
		        // the term total can be built.
		        genCtx.SecondaryAdditionalTermCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermCOIRateArrayKey");
		        genCtx.SecondaryAdditionalTermUnratedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermUnratedPremiumArrayKey");
		        genCtx.SecondaryAdditionalTermRatedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermRatedPremiumArrayKey");
		        genCtx.SecondaryAdditionalTermPermFlatExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermPermFlatExtraPremiumArrayKey");
		        genCtx.SecondaryAdditionalTermPermTempExtraPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermPermTempExtraPremiumArrayKey");
		        genCtx.SecondaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
		        // TotalTermPremiumArray is resized to the shortest of the four total term arrays,
		        // so the loop can index all four at every position without reading past the end of
		        // any of them. It is passed by ref, which requires it to be a field on genCtx and
		        // not a property.
		        ai.Resize<double?>(ref genCtx.TotalTermPremiumArray, ai.GetMinLength(genCtx.PrimaryTotalTermPremiumArray, genCtx.PrimaryAdditionalTotalTermPremiumArray, genCtx.SecondaryTotalTermPremiumArray, genCtx.SecondaryAdditionalTotalTermPremiumArray));
		        for (var indexer = 0; indexer < genCtx.TotalTermPremiumArray.Count; indexer++)
		        {
			        // Each year adds the four totals with lifted double? addition, so a null in
			        // any one of them makes that year's total null instead of counting it as zero.
			        // Example: 1200 + 0 + 850 + 0 gives 2050. With source lengths of 30, 30, 25
			        // and 30, only indices 0 to 24 are summed.
			        genCtx.TotalTermPremiumArray[indexer] = genCtx.PrimaryTotalTermPremiumArray[indexer]
				        + genCtx.PrimaryAdditionalTotalTermPremiumArray[indexer]
				        + genCtx.SecondaryTotalTermPremiumArray[indexer]
				        + genCtx.SecondaryAdditionalTotalTermPremiumArray[indexer];
		        }
		        // The early-expiry trigger arrays are held as List<int?>, so the stored lists must
		        // use that element type for the casts to succeed.
		        genCtx.PrimaryTermEarlyExpiryCOITriggerArray = new List<int?>(ai.ToInt(0));
		        genCtx.PrimaryTermEarlyExpiryCOITriggerArray.AddRange(Enumerable.Repeat<int?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermEarlyExpiryCOITriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermEarlyExpiryCOITriggerArrayKey");
		        genCtx.PrimaryAdditionalTermEarlyExpiryCOITriggerArray = new List<int?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermEarlyExpiryCOITriggerArray.AddRange(Enumerable.Repeat<int?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermEarlyExpiryCOITriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey");
		        genCtx.SecondaryTermEarlyExpiryCOITriggerArray = new List<int?>(ai.ToInt(0));
		        genCtx.SecondaryTermEarlyExpiryCOITriggerArray.AddRange(Enumerable.Repeat<int?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermEarlyExpiryCOITriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermEarlyExpiryCOITriggerArrayKey");
		        genCtx.SecondaryAdditionalTermEarlyExpiryCOITriggerArray = new List<int?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermEarlyExpiryCOITriggerArray.AddRange(Enumerable.Repeat<int?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermEarlyExpiryCOITriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey");
		        // Each rider group below (ADB, CTB, GIB, BVPB, TDB, OWB, ROPD) contributes a rate
		        // array and a total premium array. Only the CTB pair is summed here. The other
		        // totals go to OUTPUT_ fields unchanged in the mode branches.
		        genCtx.PrimaryADBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryADBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTotalADBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTotalADBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryADBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryADBCOIRateArrayKey");
		        // Primary and secondary ADB totals are kept apart all the way to output, where
		        // each gets its own OUTPUT_ field.
		        genCtx.PrimaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
		        genCtx.SecondaryADBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryADBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTotalADBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTotalADBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryADBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryADBCOIRateArrayKey");
		        genCtx.SecondaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
		        genCtx.PrimaryCTBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryCTBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTotalCTBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryCTBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryCTBCOIRateArrayKey");
		        // The primary CTB total is one of the two arrays combined into
		        // TotalCTBPremiumArray below.
		        genCtx.PrimaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
		        genCtx.SecondaryCTBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryCTBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTotalCTBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryCTBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryCTBCOIRateArrayKey");
		        genCtx.SecondaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
		        // TotalCTBPremiumArray follows the same shortest-length rule as the term total,
		        // but over two arrays. Example: a primary of 40.5 and a secondary of 22 give 62.5
		        // for that index. A null in either gives null.
		        ai.Resize<double?>(ref genCtx.TotalCTBPremiumArray, ai.GetMinLength(genCtx.PrimaryTotalCTBPremiumArray, genCtx.SecondaryTotalCTBPremiumArray));
		        for (var indexer = 0; indexer < genCtx.TotalCTBPremiumArray.Count; indexer++)
		        {
			        genCtx.TotalCTBPremiumArray[indexer] = genCtx.PrimaryTotalCTBPremiumArray[indexer]
				        + genCtx.SecondaryTotalCTBPremiumArray[indexer];
		        }
		        // GIB has a single rate array and a single total array, with no primary/secondary
		        // split, so its total goes to output without any summing.
		        genCtx.GIBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.GIBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalGIBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalGIBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.GIBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "GIBCOIRateArrayKey");
		        genCtx.TotalGIBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalGIBPremiumArrayKey");
		        // BVPB is also a single pair, copied to output as its own total.
		        genCtx.BVPBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.BVPBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalBVPBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalBVPBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BVPBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BVPBCOIRateArrayKey");
		        genCtx.TotalBVPBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
		        // TDB keeps separate primary and secondary totals, and each is copied to its own
		        // OUTPUT_ field rather than being combined.
		        genCtx.PrimaryTDBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTDBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTotalTDBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTDBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTDBCOIRateArrayKey");
		        genCtx.PrimaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");
		        genCtx.SecondaryTDBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTDBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTotalTDBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTDBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTDBCOIRateArrayKey");
		        genCtx.SecondaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");
		        // OWB is a single pair. OWBTrigger, read later, is what ties this rider to the
		        // quick compare test.
		        genCtx.OWBCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.OWBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalOWBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalOWBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.OWBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "OWBCOIRateArrayKey");
		        genCtx.TotalOWBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalOWBPremiumArrayKey");
		        // The ROPD total premium is copied to output in both modes. Its death benefit
		        // array, read further down, also takes part in the output total death benefit.
		        genCtx.ROPDCOIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.ROPDCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalROPDPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalROPDPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.ROPDCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDCOIRateArrayKey");
		        genCtx.TotalROPDPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalROPDPremiumArrayKey");
		        // TotalBenefitPremiumArray, TotalPremiumArray and
		        // TotalBenefitWithoutTermPremiumArray are taken as stored, not rebuilt from the
		        // component arrays read above. Nothing here checks them against those parts.
		        genCtx.TotalBenefitPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalBenefitPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalBenefitWithoutTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalBenefitWithoutTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalBenefitPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBenefitPremiumArrayKey");
		        genCtx.TotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalPremiumArrayKey");
		        // AnnualTotalPremiumArray is set to what ai.DeepClone returns for
		        // TotalPremiumArray. It must come after TotalPremiumArray is read on the line
		        // before, or it would be built from the list left by an earlier call.
		        genCtx.AnnualTotalPremiumArray = ai.DeepClone(genCtx.TotalPremiumArray);
		        genCtx.TotalBenefitWithoutTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBenefitWithoutTermPremiumArrayKey");
		        genCtx.ROPDDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.ROPDDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.ROPDDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDDeathBenefitArrayKey");
		        genCtx.TotalDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // TotalDeathBenefitArray is read from the collection. However, the OUTPUT_ total
		        // death benefit below is summed from the six component arrays, so the two can
		        // differ when the stored total does not equal the sum of its parts.
		        genCtx.TotalDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalDeathBenefitArrayKey");
		        genCtx.BaseDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.BaseDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BaseDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseDeathBenefitArrayKey");
		        genCtx.PrimaryTermDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermDeathBenefitArrayKey");
		        genCtx.SecondaryTermDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // The secondary term death benefit arrays are read by their own keys. Each is
		        // copied alone to output and also added into the output total death benefit.
		        genCtx.SecondaryTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondayTermDeathBenefitArrayKey");
		        genCtx.PrimaryAdditionalTermDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermDeathBenefitArrayKey");
		        genCtx.SecondaryAdditionalTermDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondayAdditionalTermDeathBenefitArrayKey");
		        // The NPR, NAAR, NSP, NCPI, ACB, CDA, CSV and RPU groups that follow are plain
		        // reads into genCtx fields. Of these, only TotalNCPIAmountArray is changed in this
		        // method, and only a subset is later copied to OUTPUT_ fields.
		        genCtx.BaseNPRRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.BaseNPRRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BaseNPRRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseNPRRateArrayKey");
		        genCtx.PrimaryTermNPRRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermNPRRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermNPRRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermNPRRateArrayKey");
		        genCtx.PrimaryAdditionalTermNPRRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermNPRRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermNPRRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermNPRRateArrayKey");
		        genCtx.SecondaryTermNPRRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermNPRRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermNPRRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermNPRRateArrayKey");
		        genCtx.SecondaryAdditionalTermNPRRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermNPRRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermNPRRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermNPRRateArrayKey");
		        // The NAAR arrays cover base, the four term groups and ROPD, matching the groups
		        // used for premiums and death benefits.
		        genCtx.BaseNAARArray = new List<double?>(ai.ToInt(0));
		        genCtx.BaseNAARArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BaseNAARArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseNAARArrayKey");
		        genCtx.PrimaryTermNAARArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermNAARArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermNAARArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermNAARArrayKey");
		        genCtx.PrimaryAdditionalTermNAARArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermNAARArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermNAARArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermNAARArrayKey");
		        genCtx.SecondaryTermNAARArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermNAARArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermNAARArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermNAARArrayKey");
		        genCtx.SecondaryAdditionalTermNAARArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermNAARArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermNAARArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermNAARArrayKey");
		        genCtx.ROPDNAARArray = new List<double?>(ai.ToInt(0));
		        genCtx.ROPDNAARArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.ROPDNAARArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDNAARArrayKey");
		        // NSPRateArray is a single array with no per-coverage split.
		        genCtx.NSPRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.NSPRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.NSPRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "NSPRateArrayKey");
		        // The NCPI rate arrays follow the same base, four-term and ROPD grouping as the
		        // NCPI amount arrays below.
		        genCtx.BaseNCPIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.BaseNCPIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BaseNCPIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseNCPIRateArrayKey");
		        genCtx.PrimaryTermNCPIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermNCPIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermNCPIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermNCPIRateArrayKey");
		        genCtx.PrimaryAdditionalTermNCPIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermNCPIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermNCPIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermNCPIRateArrayKey");
		        genCtx.SecondaryTermNCPIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermNCPIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermNCPIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermNCPIRateArrayKey");
		        genCtx.SecondaryAdditionalTermNCPIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermNCPIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermNCPIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermNCPIRateArrayKey");
		        genCtx.ROPDNCPIRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.ROPDNCPIRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.ROPDNCPIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDNCPIRateArrayKey");
		        // The NCPI amount arrays per coverage stay unrounded. Only the total is rounded
		        // further down.
		        genCtx.BaseNCPIAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.BaseNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.BaseNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseNCPIAmountArrayKey");
		        genCtx.PrimaryTermNCPIAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryTermNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryTermNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermNCPIAmountArrayKey");
		        genCtx.PrimaryAdditionalTermNCPIAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.PrimaryAdditionalTermNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.PrimaryAdditionalTermNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermNCPIAmountArrayKey");
		        genCtx.SecondaryTermNCPIAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryTermNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryTermNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTermNCPIAmountArrayKey");
		        genCtx.SecondaryAdditionalTermNCPIAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.SecondaryAdditionalTermNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.SecondaryAdditionalTermNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTermNCPIAmountArrayKey");
		        genCtx.ROPDNCPIAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.ROPDNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.ROPDNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDNCPIAmountArrayKey");
		        // TotalNCPIAmountBeforeROPDArray and TotalNCPIAmountArray are both stored totals.
		        // This method does not compute either one from the per-coverage amounts.
		        genCtx.TotalNCPIAmountBeforeROPDArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalNCPIAmountBeforeROPDArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalNCPIAmountBeforeROPDArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalNCPIAmountBeforeROPDArrayKey");
		        genCtx.TotalNCPIAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.TotalNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TotalNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalNCPIAmountArrayKey");
		        // TotalNCPIAmountArray is replaced by ai.Round of itself to 2 decimals. The
		        // OUTPUT_TotalNCPIAmountArray copy made later therefore carries the rounded
		        // values, while the component NCPI amount arrays keep theirs.
		        genCtx.TotalNCPIAmountArray = ai.Round(genCtx.TotalNCPIAmountArray, 2);
		        // ACBPreliminaryArray is read alongside ACBArray, but only ACBArray is copied to
		        // an OUTPUT_ field further down.
		        genCtx.ACBPreliminaryArray = new List<double?>(ai.ToInt(0));
		        genCtx.ACBPreliminaryArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.ACBPreliminaryArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ACBPreliminaryArrayKey");
		        genCtx.ACBArray = new List<double?>(ai.ToInt(0));
		        genCtx.ACBArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.ACBArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ACBArrayKey");
		        // CDAArray is copied to OUTPUT_CDAArray unchanged further down.
		        genCtx.CDAArray = new List<double?>(ai.ToInt(0));
		        genCtx.CDAArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.CDAArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "CDAArrayKey");
		        // FullYearInsuranceCostArray is stored on genCtx and not reshaped here.
		        genCtx.FullYearInsuranceCostArray = new List<double?>(ai.ToInt(0));
		        genCtx.FullYearInsuranceCostArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.FullYearInsuranceCostArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearInsuranceCostArrayKey");
		        // Of the cash value arrays, GUARCSV, CSV, TaxableCSV, TaxOnCSV, AfterTaxCSV and
		        // CSVIncrease are copied to OUTPUT_ fields below. CSVRateArray stays on genCtx
		        // only.
		        genCtx.CSVRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.CSVRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.CSVRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "CSVRateArrayKey");
		        genCtx.GUARCSVArray = new List<double?>(ai.ToInt(0));
		        genCtx.GUARCSVArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.GUARCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "GUARCSVArrayKey");
		        genCtx.CSVArray = new List<double?>(ai.ToInt(0));
		        genCtx.CSVArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.CSVArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "CSVArrayKey");
		        genCtx.TaxableCSVArray = new List<double?>(ai.ToInt(0));
		        genCtx.TaxableCSVArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TaxableCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TaxableCSVArrayKey");
		        genCtx.TaxOnCSVArray = new List<double?>(ai.ToInt(0));
		        genCtx.TaxOnCSVArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.TaxOnCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TaxOnCSVArrayKey");
		        genCtx.AfterTaxCSVArray = new List<double?>(ai.ToInt(0));
		        genCtx.AfterTaxCSVArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.AfterTaxCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AfterTaxCSVArrayKey");
		        genCtx.CSVIncreaseArray = new List<double?>(ai.ToInt(0));
		        genCtx.CSVIncreaseArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.CSVIncreaseArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "CSVIncreaseArrayKey");
		        // MarginalTaxRateArray is copied to output as is, with no rounding.
		        genCtx.MarginalTaxRateArray = new List<double?>(ai.ToInt(0));
		        genCtx.MarginalTaxRateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MarginalTaxRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MarginalTaxRateArrayKey");
		        genCtx.RPURateArray = new List<double?>(ai.ToInt(0));
		        genCtx.RPURateArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.RPURateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "RPURateArrayKey");
		        // RPUAmountArray is the one copied array whose elements are rounded while being
		        // copied to output.
		        genCtx.RPUAmountArray = new List<double?>(ai.ToInt(0));
		        genCtx.RPUAmountArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.RPUAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "RPUAmountArrayKey");
		        // IRRDeathBenefitArray is copied straight to OUTPUT_IRRDeathBenefitArray below.
		        genCtx.IRRDeathBenefitArray = new List<double?>(ai.ToInt(0));
		        genCtx.IRRDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.IRRDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "IRRDeathBenefitArrayKey");
		        // The Monthly arrays mirror the annual premium arrays, and the monthly-mode branch
		        // copies them into the OUTPUT_ premium fields. The four monthly term totals and
		        // the two monthly CTB totals are summed below in the same way as the annual ones.
		        genCtx.MonthlyPrimaryTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyPrimaryTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyPrimaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalTermPremiumArrayKey");
		        genCtx.MonthlyPrimaryAdditionalTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyPrimaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyPrimaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey");
		        genCtx.MonthlySecondaryTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlySecondaryTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlySecondaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalTermPremiumArrayKey");
		        genCtx.MonthlySecondaryAdditionalTotalTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlySecondaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlySecondaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryAdditionalTotalTermPremiumArrayKey");
		        // Monthly ADB and TDB totals stay split into primary and secondary, just like
		        // their annual forms.
		        genCtx.MonthlyPrimaryTotalADBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyPrimaryTotalADBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyPrimaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalADBPremiumArrayKey");
		        genCtx.MonthlySecondaryTotalADBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlySecondaryTotalADBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlySecondaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalADBPremiumArrayKey");
		        genCtx.MonthlyPrimaryTotalCTBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyPrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyPrimaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey");
		        genCtx.MonthlySecondaryTotalCTBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlySecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlySecondaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey");
		        genCtx.MonthlyPrimaryTotalTDBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyPrimaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyPrimaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalTDBPremiumArrayKey");
		        genCtx.MonthlySecondaryTotalTDBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlySecondaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlySecondaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalTDBPremiumArrayKey");
		        // MonthlyTotalBasePremiumWithPolFeeArray is read here for genCtx. The monthly
		        // OUTPUT_ base premium comes from a separate key inside the monthly branch.
		        genCtx.MonthlyTotalBasePremiumWithPolFeeArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalBasePremiumWithPolFeeArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyTotalBasePremiumWithPolFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBasePremiumWithPolFeeArrayKey");
		        genCtx.MonthlyTotalGIBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalGIBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyTotalGIBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalGIBPremiumArrayKey");
		        genCtx.MonthlyTotalBVPBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalBVPBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyTotalBVPBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBVPBPremiumArrayKey");
		        genCtx.MonthlyTotalOWBPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalOWBPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyTotalOWBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalOWBPremiumArrayKey");
		        genCtx.MonthlyTotalROPDPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalROPDPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyTotalROPDPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalROPDPremiumArrayKey");
		        // MonthlyPolicyFeeArray is what the monthly branch copies into
		        // OUTPUT_PolicyFeeArray in place of PolicyFeeArray.
		        genCtx.MonthlyPolicyFeeArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyPolicyFeeArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyPolicyFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPolicyFeeArrayKey");
		        // MonthlyTotalTermPremiumArray is built like the annual term total, trimmed to the
		        // shortest of its four monthly sources. Example: 100 + 0 + 70.83 + 0 gives 170.83
		        // at that index, and a null in any source gives null.
		        ai.Resize<double?>(ref genCtx.MonthlyTotalTermPremiumArray, ai.GetMinLength(genCtx.MonthlyPrimaryTotalTermPremiumArray, genCtx.MonthlyPrimaryAdditionalTotalTermPremiumArray, genCtx.MonthlySecondaryTotalTermPremiumArray, genCtx.MonthlySecondaryAdditionalTotalTermPremiumArray));
		        for (var indexer = 0; indexer < genCtx.MonthlyTotalTermPremiumArray.Count; indexer++)
		        {
			        genCtx.MonthlyTotalTermPremiumArray[indexer] = genCtx.MonthlyPrimaryTotalTermPremiumArray[indexer]
				        + genCtx.MonthlyPrimaryAdditionalTotalTermPremiumArray[indexer]
				        + genCtx.MonthlySecondaryTotalTermPremiumArray[indexer]
				        + genCtx.MonthlySecondaryAdditionalTotalTermPremiumArray[indexer];
		        }
		        // The monthly CTB total adds the two monthly CTB arrays over their shorter length,
		        // the same way as the annual CTB total.
		        ai.Resize<double?>(ref genCtx.MonthlyTotalCTBPremiumArray, ai.GetMinLength(genCtx.MonthlyPrimaryTotalCTBPremiumArray, genCtx.MonthlySecondaryTotalCTBPremiumArray));
		        for (var indexer = 0; indexer < genCtx.MonthlyTotalCTBPremiumArray.Count; indexer++)
		        {
			        genCtx.MonthlyTotalCTBPremiumArray[indexer] = genCtx.MonthlyPrimaryTotalCTBPremiumArray[indexer]
				        + genCtx.MonthlySecondaryTotalCTBPremiumArray[indexer];
		        }
		        // The monthly total benefit, benefit-without-term and total premium arrays are
		        // stored totals, taken as read, just like their annual forms.
		        genCtx.MonthlyTotalBenefitPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalBenefitPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyTotalBenefitPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBenefitPremiumArrayKey");
		        genCtx.MonthlyTotalBenefitWithoutTermPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalBenefitWithoutTermPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        genCtx.MonthlyTotalBenefitWithoutTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBenefitWithoutTermPremiumArrayKey");
		        genCtx.MonthlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
		        genCtx.MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
		        // MonthlyTotalPremiumArray is the monthly-mode source for
		        // OUTPUT_TotalPremiumArray. It also replaces an anchor slot's monthly compare
		        // array in the quick compare loop.
		        genCtx.MonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
		        genCtx.OUTPUT_DefaultBaseCOI = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "DefaultBaseCOIKey"));
		        // The three by-client values are cast to Dictionary<string, object>. Any other
		        // stored type throws InvalidCastException, and a null stored value passes the cast
		        // as null.
		        genCtx.AllClientsTotalCoverageByClient = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AllClientsTotalCoverageByClientKey");
		        genCtx.AllClientsADBAmountByClient = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AllClientsADBAmountByClientKey");
		        genCtx.AllClientsGIBAmountByClient = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AllClientsGIBAmountByClientKey");
		        // JointRatingPercent is read as a double and then shifted up by one for output.
		        // Example: a stored 0.5 becomes 1.5, and a stored 4 becomes 5.
		        genCtx.JointRatingPercent = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "JointRatingPercentKey"));
		        genCtx.OUTPUT_JointRatingPercent = genCtx.JointRatingPercent + 1;
		        genCtx.FlagC118 = ai.ToBool(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FlagC118Key"));
		        // OUTPUT_FlagC118 starts as the text form of genCtx.FALSE. It switches to the text
		        // of genCtx.TRUE when the shifted rating equals exactly 5 or the stored flag
		        // equals TRUE. Example: a rating of 4 gives 5 and sets the flag even when FlagC118
		        // is false. A rating of 4.01 gives 5.01 and does not, because the test is exact
		        // double equality.
		        genCtx.OUTPUT_FlagC118 = ai.ToText(genCtx.FALSE);
		        if (genCtx.OUTPUT_JointRatingPercent == 5 || genCtx.FlagC118 == genCtx.TRUE)
		        {
			        genCtx.OUTPUT_FlagC118 = ai.ToText(genCtx.TRUE);
		        }
		        // From here on, each output copy resizes the OUTPUT_ field to the length
		        // GetMinLength gives for its one source, then writes the values in by index. The
		        // output field therefore gets element values rather than the source list itself,
		        // unlike the fields assigned straight from the collection.
		        ai.Resize<int?>(ref genCtx.OUTPUT_PolicyAnniversaryArray, ai.GetMinLength(genCtx.PolicyAnniversaryArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_PolicyAnniversaryArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_PolicyAnniversaryArray[indexer] = genCtx.PolicyAnniversaryArray[indexer];
		        }
		        // Age nearest values go to output as int?, with no conversion.
		        ai.Resize<int?>(ref genCtx.OUTPUT_AgeNearestArray, ai.GetMinLength(genCtx.AgeNearestArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_AgeNearestArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_AgeNearestArray[indexer] = genCtx.AgeNearestArray[indexer];
		        }
		        // Guaranteed and total cash values are copied to separate output fields, with no
		        // rounding.
		        ai.Resize<double?>(ref genCtx.OUTPUT_GUARCSVArray, ai.GetMinLength(genCtx.GUARCSVArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_GUARCSVArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_GUARCSVArray[indexer] = genCtx.GUARCSVArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_CSVArray, ai.GetMinLength(genCtx.CSVArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_CSVArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_CSVArray[indexer] = genCtx.CSVArray[indexer];
		        }
		        // The base death benefit is copied alone here and is also the first of the six
		        // terms in the output total death benefit below.
		        ai.Resize<double?>(ref genCtx.OUTPUT_BaseDeathBenefitArray, ai.GetMinLength(genCtx.BaseDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_BaseDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_BaseDeathBenefitArray[indexer] = genCtx.BaseDeathBenefitArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_RPUAmountArray, ai.GetMinLength(genCtx.RPUAmountArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_RPUAmountArray.Count; indexer++)
		        {
			        // Using .Value requires every RPUAmountArray element to be non-null, because a
			        // null element throws InvalidOperationException here. Each value is rounded to
			        // 0 decimals by ai.Round, so 1234.4 is output as 1234.
			        genCtx.OUTPUT_RPUAmountArray[indexer] = ai.Round(genCtx.RPUAmountArray[indexer].Value, 0);
		        }
		        // The four term death benefit arrays are each copied to their own OUTPUT_ field,
		        // and the sum below adds them again.
		        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryTermDeathBenefitArray, ai.GetMinLength(genCtx.PrimaryTermDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryTermDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_PrimaryTermDeathBenefitArray[indexer] = genCtx.PrimaryTermDeathBenefitArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryTermDeathBenefitArray, ai.GetMinLength(genCtx.SecondaryTermDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryTermDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_SecondaryTermDeathBenefitArray[indexer] = genCtx.SecondaryTermDeathBenefitArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray, ai.GetMinLength(genCtx.PrimaryAdditionalTermDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray[indexer] = genCtx.PrimaryAdditionalTermDeathBenefitArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray, ai.GetMinLength(genCtx.SecondaryAdditionalTermDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray[indexer] = genCtx.SecondaryAdditionalTermDeathBenefitArray[indexer];
		        }
		        // Marginal tax rate, CSV increase and IRR death benefit are copied one-to-one,
		        // with no rounding or scaling.
		        ai.Resize<double?>(ref genCtx.OUTPUT_MarginalTaxRateArray, ai.GetMinLength(genCtx.MarginalTaxRateArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_MarginalTaxRateArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_MarginalTaxRateArray[indexer] = genCtx.MarginalTaxRateArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_CSVIncreaseArray, ai.GetMinLength(genCtx.CSVIncreaseArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_CSVIncreaseArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_CSVIncreaseArray[indexer] = genCtx.CSVIncreaseArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_IRRDeathBenefitArray, ai.GetMinLength(genCtx.IRRDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_IRRDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_IRRDeathBenefitArray[indexer] = genCtx.IRRDeathBenefitArray[indexer];
		        }
		        // This copy reads TotalNCPIAmountArray after its 2-decimal rounding above, so the
		        // output holds rounded values.
		        ai.Resize<double?>(ref genCtx.OUTPUT_TotalNCPIAmountArray, ai.GetMinLength(genCtx.TotalNCPIAmountArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalNCPIAmountArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_TotalNCPIAmountArray[indexer] = genCtx.TotalNCPIAmountArray[indexer];
		        }
		        // ACB, CDA and the tax-related cash value arrays are copied one-to-one into their
		        // OUTPUT_ fields.
		        ai.Resize<double?>(ref genCtx.OUTPUT_ACBArray, ai.GetMinLength(genCtx.ACBArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_ACBArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_ACBArray[indexer] = genCtx.ACBArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_CDAArray, ai.GetMinLength(genCtx.CDAArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_CDAArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_CDAArray[indexer] = genCtx.CDAArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_TaxOnCSVArray, ai.GetMinLength(genCtx.TaxOnCSVArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_TaxOnCSVArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_TaxOnCSVArray[indexer] = genCtx.TaxOnCSVArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_TaxableCSVArray, ai.GetMinLength(genCtx.TaxableCSVArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_TaxableCSVArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_TaxableCSVArray[indexer] = genCtx.TaxableCSVArray[indexer];
		        }
		        ai.Resize<double?>(ref genCtx.OUTPUT_AfterTaxCSVArray, ai.GetMinLength(genCtx.AfterTaxCSVArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_AfterTaxCSVArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_AfterTaxCSVArray[indexer] = genCtx.AfterTaxCSVArray[indexer];
		        }
		        // The ROPD death benefit copy comes before the total, so it does not depend on the
		        // premium frequency branches below.
		        ai.Resize<double?>(ref genCtx.OUTPUT_ROPDDeathBenefitArray, ai.GetMinLength(genCtx.ROPDDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_ROPDDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_ROPDDeathBenefitArray[indexer] = genCtx.ROPDDeathBenefitArray[indexer];
		        }
		        // OUTPUT_TotalDeathBenefitArray is summed from base, the four term death benefits
		        // and ROPD, over the shortest of those six arrays. Example: 250000 + 100000 + 0 +
		        // 0 + 0 + 5000 gives 355000. A null in any of the six makes that index null.
		        ai.Resize<double?>(ref genCtx.OUTPUT_TotalDeathBenefitArray, ai.GetMinLength(genCtx.BaseDeathBenefitArray, genCtx.PrimaryTermDeathBenefitArray, genCtx.SecondaryTermDeathBenefitArray, genCtx.PrimaryAdditionalTermDeathBenefitArray, genCtx.SecondaryAdditionalTermDeathBenefitArray, genCtx.ROPDDeathBenefitArray));
		        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalDeathBenefitArray.Count; indexer++)
		        {
			        genCtx.OUTPUT_TotalDeathBenefitArray[indexer] = genCtx.BaseDeathBenefitArray[indexer]
				        + genCtx.PrimaryTermDeathBenefitArray[indexer]
				        + genCtx.SecondaryTermDeathBenefitArray[indexer]
				        + genCtx.PrimaryAdditionalTermDeathBenefitArray[indexer]
				        + genCtx.SecondaryAdditionalTermDeathBenefitArray[indexer]
				        + genCtx.ROPDDeathBenefitArray[indexer];
		        }
		        // Annual mode fills the OUTPUT_ premium fields from the annual working arrays, and
		        // the monthly branch below fills the same fields from the Monthly arrays. If
		        // PremiumFrequency matches neither code, none of these premium outputs is set
		        // here, and they keep the values from the start of the block or from an earlier
		        // call.
		        if (genCtx.PremiumFrequency == genCtx.ANNUAL_MODE_CODE)
		        {
			        // OUTPUT_TotalPremiumArray takes the length and values of the stored annual
			        // TotalPremiumArray.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalPremiumArray, ai.GetMinLength(genCtx.TotalPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalPremiumArray[indexer] = genCtx.TotalPremiumArray[indexer];
			        }
			        // OUTPUT_TotalBasePremiumArray is assigned straight from the collection, with
			        // no working field in between. The commission premium copies later read from
			        // this output field.
			        genCtx.OUTPUT_TotalBasePremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBasePremiumArrayKey");
			        // OUTPUT_TotalBenefitPremiumArray reads the same key as
			        // TotalBenefitPremiumArray and is then replaced by its 2-decimal rounding, so
			        // the output holds rounded values while the working field does not.
			        genCtx.OUTPUT_TotalBenefitPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBenefitPremiumArrayKey");
			        genCtx.OUTPUT_TotalBenefitPremiumArray = ai.Round(genCtx.OUTPUT_TotalBenefitPremiumArray, 2);
			        // The policy fee goes to output unchanged in annual mode.
			        ai.Resize<double?>(ref genCtx.OUTPUT_PolicyFeeArray, ai.GetMinLength(genCtx.PolicyFeeArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PolicyFeeArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PolicyFeeArray[indexer] = genCtx.PolicyFeeArray[indexer];
			        }
			        // OUTPUT_TotalTermPremiumArray copies the sum built above rather than a stored
			        // total, so it carries that sum's shortest-length trimming and its null
			        // handling.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalTermPremiumArray, ai.GetMinLength(genCtx.TotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalTermPremiumArray[indexer] = genCtx.TotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray, ai.GetMinLength(genCtx.TotalBenefitWithoutTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray[indexer] = genCtx.TotalBenefitWithoutTermPremiumArray[indexer];
			        }
			        // Each of the four term totals is also output on its own next to the combined
			        // total.
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryTotalTermPremiumArray, ai.GetMinLength(genCtx.PrimaryTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryTotalTermPremiumArray[indexer] = genCtx.PrimaryTotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryTotalTermPremiumArray, ai.GetMinLength(genCtx.SecondaryTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryTotalTermPremiumArray[indexer] = genCtx.SecondaryTotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray, ai.GetMinLength(genCtx.PrimaryAdditionalTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray[indexer] = genCtx.PrimaryAdditionalTotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray, ai.GetMinLength(genCtx.SecondaryAdditionalTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray[indexer] = genCtx.SecondaryAdditionalTotalTermPremiumArray[indexer];
			        }
			        // Primary and secondary ADB premiums are output separately. CTB, by contrast,
			        // is output only as the combined total.
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryTotalADBPremiumArray, ai.GetMinLength(genCtx.PrimaryTotalADBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryTotalADBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryTotalADBPremiumArray[indexer] = genCtx.PrimaryTotalADBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryTotalADBPremiumArray, ai.GetMinLength(genCtx.SecondaryTotalADBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryTotalADBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryTotalADBPremiumArray[indexer] = genCtx.SecondaryTotalADBPremiumArray[indexer];
			        }
			        // TDB premiums keep their primary and secondary split in output as well.
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryTotalTDBPremiumArray, ai.GetMinLength(genCtx.PrimaryTotalTDBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryTotalTDBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryTotalTDBPremiumArray[indexer] = genCtx.PrimaryTotalTDBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryTotalTDBPremiumArray, ai.GetMinLength(genCtx.SecondaryTotalTDBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryTotalTDBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryTotalTDBPremiumArray[indexer] = genCtx.SecondaryTotalTDBPremiumArray[indexer];
			        }
			        // GIB, CTB, BVPB, ROPD and OWB totals follow, each copied one-to-one from its
			        // annual array.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalGIBPremiumArray, ai.GetMinLength(genCtx.TotalGIBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalGIBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalGIBPremiumArray[indexer] = genCtx.TotalGIBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalCTBPremiumArray, ai.GetMinLength(genCtx.TotalCTBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalCTBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalCTBPremiumArray[indexer] = genCtx.TotalCTBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalBVPBPremiumArray, ai.GetMinLength(genCtx.TotalBVPBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalBVPBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalBVPBPremiumArray[indexer] = genCtx.TotalBVPBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalROPDPremiumArray, ai.GetMinLength(genCtx.TotalROPDPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalROPDPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalROPDPremiumArray[indexer] = genCtx.TotalROPDPremiumArray[indexer];
			        }
			        // In annual mode, OUTPUT_ROPDDeathBenefitArray is resized and written again
			        // from the same ROPDDeathBenefitArray source as before this branch.
			        ai.Resize<double?>(ref genCtx.OUTPUT_ROPDDeathBenefitArray, ai.GetMinLength(genCtx.ROPDDeathBenefitArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_ROPDDeathBenefitArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_ROPDDeathBenefitArray[indexer] = genCtx.ROPDDeathBenefitArray[indexer];
			        }
			        // OWB is the last annual premium output. The monthly branch fills the same set
			        // of fields in the same order.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalOWBPremiumArray, ai.GetMinLength(genCtx.TotalOWBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalOWBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalOWBPremiumArray[indexer] = genCtx.TotalOWBPremiumArray[indexer];
			        }
		        }
		        // Monthly mode takes every premium output from the Monthly arrays, including the
		        // monthly term and CTB sums built above. In this mode, the commission premium step
		        // further down multiplies the base and benefit outputs by 12.
		        if (genCtx.PremiumFrequency == genCtx.MONTHLY_MODE_CODE)
		        {
			        // OUTPUT_TotalPremiumArray takes the length and values of
			        // MonthlyTotalPremiumArray in this mode.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalPremiumArray[indexer] = genCtx.MonthlyTotalPremiumArray[indexer];
			        }
			        // Base and benefit premium outputs come from the Monthly keys, and the benefit
			        // output is again rounded to 2 decimals.
			        genCtx.OUTPUT_TotalBasePremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBasePremiumArrayKey");
			        genCtx.OUTPUT_TotalBenefitPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBenefitPremiumArrayKey");
			        genCtx.OUTPUT_TotalBenefitPremiumArray = ai.Round(genCtx.OUTPUT_TotalBenefitPremiumArray, 2);
			        // The policy fee output comes from MonthlyPolicyFeeArray in this mode, not
			        // from PolicyFeeArray.
			        ai.Resize<double?>(ref genCtx.OUTPUT_PolicyFeeArray, ai.GetMinLength(genCtx.MonthlyPolicyFeeArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PolicyFeeArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PolicyFeeArray[indexer] = genCtx.MonthlyPolicyFeeArray[indexer];
			        }
			        // The monthly term total output copies the monthly four-way sum built above.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalTermPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalTermPremiumArray[indexer] = genCtx.MonthlyTotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalBenefitWithoutTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray[indexer] = genCtx.MonthlyTotalBenefitWithoutTermPremiumArray[indexer];
			        }
			        // The four monthly term totals are each output on their own, mirroring the
			        // annual branch.
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryTotalTermPremiumArray, ai.GetMinLength(genCtx.MonthlyPrimaryTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryTotalTermPremiumArray[indexer] = genCtx.MonthlyPrimaryTotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryTotalTermPremiumArray, ai.GetMinLength(genCtx.MonthlySecondaryTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryTotalTermPremiumArray[indexer] = genCtx.MonthlySecondaryTotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray, ai.GetMinLength(genCtx.MonthlyPrimaryAdditionalTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray[indexer] = genCtx.MonthlyPrimaryAdditionalTotalTermPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray, ai.GetMinLength(genCtx.MonthlySecondaryAdditionalTotalTermPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray[indexer] = genCtx.MonthlySecondaryAdditionalTotalTermPremiumArray[indexer];
			        }
			        // Monthly ADB and TDB premiums keep their primary and secondary split in
			        // output.
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryTotalADBPremiumArray, ai.GetMinLength(genCtx.MonthlyPrimaryTotalADBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryTotalADBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryTotalADBPremiumArray[indexer] = genCtx.MonthlyPrimaryTotalADBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryTotalADBPremiumArray, ai.GetMinLength(genCtx.MonthlySecondaryTotalADBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryTotalADBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryTotalADBPremiumArray[indexer] = genCtx.MonthlySecondaryTotalADBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_PrimaryTotalTDBPremiumArray, ai.GetMinLength(genCtx.MonthlyPrimaryTotalTDBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_PrimaryTotalTDBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_PrimaryTotalTDBPremiumArray[indexer] = genCtx.MonthlyPrimaryTotalTDBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_SecondaryTotalTDBPremiumArray, ai.GetMinLength(genCtx.MonthlySecondaryTotalTDBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_SecondaryTotalTDBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_SecondaryTotalTDBPremiumArray[indexer] = genCtx.MonthlySecondaryTotalTDBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalGIBPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalGIBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalGIBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalGIBPremiumArray[indexer] = genCtx.MonthlyTotalGIBPremiumArray[indexer];
			        }
			        // The monthly CTB output copies the combined monthly CTB sum built above.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalCTBPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalCTBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalCTBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalCTBPremiumArray[indexer] = genCtx.MonthlyTotalCTBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalBVPBPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalBVPBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalBVPBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalBVPBPremiumArray[indexer] = genCtx.MonthlyTotalBVPBPremiumArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalROPDPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalROPDPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalROPDPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalROPDPremiumArray[indexer] = genCtx.MonthlyTotalROPDPremiumArray[indexer];
			        }
			        // Monthly OWB is the last monthly premium output. Unlike the annual branch,
			        // this branch does not copy the ROPD death benefit again.
			        ai.Resize<double?>(ref genCtx.OUTPUT_TotalOWBPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalOWBPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_TotalOWBPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_TotalOWBPremiumArray[indexer] = genCtx.MonthlyTotalOWBPremiumArray[indexer];
			        }
		        }
		        // OUTPUT_SolvedCoverageAmount is kept as a string from Convert.ToString, so a
		        // stored number is formatted with the current culture's number format.
		        genCtx.OUTPUT_SolvedCoverageAmount = Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SolvedCoverageAmountKey"));
		        genCtx.OUTPUT_ValidationMessageIDArray = new List<string>(ai.ToInt(0));
		        genCtx.OUTPUT_ValidationMessageIDArray.AddRange(Enumerable.Repeat<string>(null, ai.ToInt(0)));
		        // Validation message IDs are taken as a List<string>. Any other stored type fails
		        // the cast.
		        genCtx.OUTPUT_ValidationMessageIDArray = (List<string>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ValidationMessageIDArrayKey");
		        // Everything from here to the end runs only when NUMBER_OF_QUICK_COMPARE is above
		        // ZERO_INTEGER, including the commission outputs and the reports copybook. With a
		        // count of zero, those commission fields keep the lists assigned near the start of
		        // the maturity block, and the reports copybook is not called.
		        if (genCtx.NUMBER_OF_QUICK_COMPARE > genCtx.ZERO_INTEGER)
		        {
			        genCtx.QuickCompareShortNameArray = new List<string>(ai.ToInt(0));
			        genCtx.QuickCompareShortNameArray.AddRange(Enumerable.Repeat<string>(null, ai.ToInt(0)));
			        // The loop reads one short name per slot by position, from 0 to
			        // NUMBER_OF_QUICK_COMPARE - 1.
			        genCtx.QuickCompareShortNameArray = (List<string>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QuickCompareShortNameArrayKey");
			        genCtx.QC1_AnnualTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC1_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        // Each of the four QC slots has an annual and a monthly total premium array
			        // read from the collection. For a slot whose type is ANCHOR, both are replaced
			        // inside the loop.
			        genCtx.QC1_AnnualTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC1_AnnualTotalPremiumArrayKey");
			        genCtx.QC1_MonthlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC1_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        genCtx.QC1_MonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC1_MonthlyTotalPremiumArrayKey");
			        genCtx.QC2_AnnualTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC2_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        genCtx.QC2_AnnualTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC2_AnnualTotalPremiumArrayKey");
			        genCtx.QC2_MonthlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC2_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        genCtx.QC2_MonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC2_MonthlyTotalPremiumArrayKey");
			        genCtx.QC3_AnnualTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC3_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        genCtx.QC3_AnnualTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC3_AnnualTotalPremiumArrayKey");
			        genCtx.QC3_MonthlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC3_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        genCtx.QC3_MonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC3_MonthlyTotalPremiumArrayKey");
			        genCtx.QC4_AnnualTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC4_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        genCtx.QC4_AnnualTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC4_AnnualTotalPremiumArrayKey");
			        genCtx.QC4_MonthlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
			        genCtx.QC4_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(0)));
			        genCtx.QC4_MonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QC4_MonthlyTotalPremiumArrayKey");
			        // TDBTrigger and OWBTrigger are compared with genCtx.TRIGGERED in each slot's
			        // test. If either one equals it, a slot whose test premium exceeds 50000 is
			        // reported as -1.
			        genCtx.TDBTrigger = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TDBTriggerKey"));
			        genCtx.OWBTrigger = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "OWBTriggerKey"));
			        // Both result arrays are pre-filled with NUMBER_OF_QUICK_COMPARE zeros, so the
			        // loop can assign by index. Assigning to a List index at or beyond its Count
			        // would throw ArgumentOutOfRangeException. Example: a count of 4 gives [0, 0,
			        // 0, 0] before the loop.
			        genCtx.AnnualQuickCompareArray = new List<double?>(ai.ToInt(genCtx.NUMBER_OF_QUICK_COMPARE));
			        genCtx.AnnualQuickCompareArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(genCtx.NUMBER_OF_QUICK_COMPARE)));
			        genCtx.MonthlyQuickCompareArray = new List<double?>(ai.ToInt(genCtx.NUMBER_OF_QUICK_COMPARE));
			        genCtx.MonthlyQuickCompareArray.AddRange(Enumerable.Repeat<double?>(0, ai.ToInt(genCtx.NUMBER_OF_QUICK_COMPARE)));
			        // The running amounts start at ZERO_DECIMAL. The branch for slot indices 0 to
			        // 3 overwrites them before each write into the result arrays.
			        genCtx.AnnualQuickCompareAmount = genCtx.ZERO_DECIMAL;
			        genCtx.MonthlyQuickCompareAmount = genCtx.ZERO_DECIMAL;
			        // Beta: Quick Compare Loop
			        for (genCtx.QuickCompareLoop_Indexer = 0; genCtx.QuickCompareLoop_Indexer < genCtx.NUMBER_OF_QUICK_COMPARE; genCtx.QuickCompareLoop_Indexer++)
			        {
				        // QuickCompareLoopIndex copies the loop counter, and both live on genCtx.
				        // After the loop the counter equals NUMBER_OF_QUICK_COMPARE and the index
				        // is one less; with a count of 4 they end at 4 and 3.
				        genCtx.QuickCompareLoopIndex = genCtx.QuickCompareLoop_Indexer;
				        // The slot's short name comes from QuickCompareShortNameArray at the same
				        // position. It decides between the ANCHOR copy, the NOT_APPLIES marker, or
				        // neither.
				        genCtx.QuickCompareType = Convert.ToString(ai.ItemAtIndex(genCtx.QuickCompareShortNameArray, genCtx.QuickCompareLoopIndex));
				        // Slots 0 to 3 map to QC1 to QC4, and only these four indices have a
				        // branch here.
				        if (genCtx.QuickCompareLoopIndex == 0)
				        {
					        // For an anchor slot, QC1's arrays are overwritten with this
					        // illustration's own TotalPremiumArray and MonthlyTotalPremiumArray,
					        // at their lengths. The anchor's compare amount therefore comes from
					        // this illustration's premiums, not from the stored QC1 values.
					        if (genCtx.QuickCompareType == genCtx.ANCHOR)
					        {
						        ai.Resize<double?>(ref genCtx.QC1_AnnualTotalPremiumArray, ai.GetMinLength(genCtx.TotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC1_AnnualTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC1_AnnualTotalPremiumArray[indexer] = genCtx.TotalPremiumArray[indexer];
						        }
						        ai.Resize<double?>(ref genCtx.QC1_MonthlyTotalPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC1_MonthlyTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC1_MonthlyTotalPremiumArray[indexer] = genCtx.MonthlyTotalPremiumArray[indexer];
						        }
					        }
					        // The compare amounts are the first element of the slot's annual and
					        // monthly arrays.
					        genCtx.AnnualQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC1_AnnualTotalPremiumArray, 0));
					        genCtx.MonthlyQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC1_MonthlyTotalPremiumArray, 0));
					        // QC1_Test reads the annual array at the loop index. That index is 0
					        // in this branch, so the test value is the same first element used for
					        // the annual compare amount.
					        genCtx.QC1_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.QC1_AnnualTotalPremiumArray, genCtx.QuickCompareLoopIndex));
					        // Both amounts become -1 when the slot's type is NOT_APPLIES, or when
					        // the test value is strictly over 50000 and either TDBTrigger or
					        // OWBTrigger equals TRIGGERED. Example: a test value of 60000 with
					        // TDBTrigger triggered gives -1, while a test value of exactly 50000
					        // keeps the real amounts.
					        if (genCtx.QuickCompareType == genCtx.NOT_APPLIES || (genCtx.QC1_Test > 50000 && (genCtx.TDBTrigger == genCtx.TRIGGERED || genCtx.OWBTrigger == genCtx.TRIGGERED)))
					        {
						        genCtx.AnnualQuickCompareAmount = -1;
						        genCtx.MonthlyQuickCompareAmount = -1;
					        }
				        }
				        // Slot 1 repeats the slot 0 logic on the QC2 arrays. Its compare amounts
				        // still come from element 0.
				        if (genCtx.QuickCompareLoopIndex == 1)
				        {
					        if (genCtx.QuickCompareType == genCtx.ANCHOR)
					        {
						        ai.Resize<double?>(ref genCtx.QC2_AnnualTotalPremiumArray, ai.GetMinLength(genCtx.TotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC2_AnnualTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC2_AnnualTotalPremiumArray[indexer] = genCtx.TotalPremiumArray[indexer];
						        }
						        ai.Resize<double?>(ref genCtx.QC2_MonthlyTotalPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC2_MonthlyTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC2_MonthlyTotalPremiumArray[indexer] = genCtx.MonthlyTotalPremiumArray[indexer];
						        }
					        }
					        genCtx.AnnualQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC2_AnnualTotalPremiumArray, 0));
					        genCtx.MonthlyQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC2_MonthlyTotalPremiumArray, 0));
					        // QC2_Test reads the annual array at the loop index, which is 1 here,
					        // so it tests the second element rather than the first.
					        genCtx.QC2_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.QC2_AnnualTotalPremiumArray, genCtx.QuickCompareLoopIndex));
					        if (genCtx.QuickCompareType == genCtx.NOT_APPLIES || (genCtx.QC2_Test > 50000 && (genCtx.TDBTrigger == genCtx.TRIGGERED || genCtx.OWBTrigger == genCtx.TRIGGERED)))
					        {
						        genCtx.AnnualQuickCompareAmount = -1;
						        genCtx.MonthlyQuickCompareAmount = -1;
					        }
				        }
				        // Slot 2 uses the QC3 arrays in the same way as slot 0.
				        if (genCtx.QuickCompareLoopIndex == 2)
				        {
					        if (genCtx.QuickCompareType == genCtx.ANCHOR)
					        {
						        ai.Resize<double?>(ref genCtx.QC3_AnnualTotalPremiumArray, ai.GetMinLength(genCtx.TotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC3_AnnualTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC3_AnnualTotalPremiumArray[indexer] = genCtx.TotalPremiumArray[indexer];
						        }
						        ai.Resize<double?>(ref genCtx.QC3_MonthlyTotalPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC3_MonthlyTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC3_MonthlyTotalPremiumArray[indexer] = genCtx.MonthlyTotalPremiumArray[indexer];
						        }
					        }
					        genCtx.AnnualQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC3_AnnualTotalPremiumArray, 0));
					        genCtx.MonthlyQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC3_MonthlyTotalPremiumArray, 0));
					        // QC3_Test reads element 2 of the QC3 annual array, following the loop
					        // index.
					        genCtx.QC3_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.QC3_AnnualTotalPremiumArray, genCtx.QuickCompareLoopIndex));
					        if (genCtx.QuickCompareType == genCtx.NOT_APPLIES || (genCtx.QC3_Test > 50000 && (genCtx.TDBTrigger == genCtx.TRIGGERED || genCtx.OWBTrigger == genCtx.TRIGGERED)))
					        {
						        genCtx.AnnualQuickCompareAmount = -1;
						        genCtx.MonthlyQuickCompareAmount = -1;
					        }
				        }
				        // Slot 3 uses the QC4 arrays and is the last index with a branch.
				        if (genCtx.QuickCompareLoopIndex == 3)
				        {
					        if (genCtx.QuickCompareType == genCtx.ANCHOR)
					        {
						        ai.Resize<double?>(ref genCtx.QC4_AnnualTotalPremiumArray, ai.GetMinLength(genCtx.TotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC4_AnnualTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC4_AnnualTotalPremiumArray[indexer] = genCtx.TotalPremiumArray[indexer];
						        }
						        ai.Resize<double?>(ref genCtx.QC4_MonthlyTotalPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
						        for (var indexer = 0; indexer < genCtx.QC4_MonthlyTotalPremiumArray.Count; indexer++)
						        {
							        genCtx.QC4_MonthlyTotalPremiumArray[indexer] = genCtx.MonthlyTotalPremiumArray[indexer];
						        }
					        }
					        genCtx.AnnualQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC4_AnnualTotalPremiumArray, 0));
					        genCtx.MonthlyQuickCompareAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.QC4_MonthlyTotalPremiumArray, 0));
					        // QC4_Test reads element 3 of the QC4 annual array, following the loop
					        // index.
					        genCtx.QC4_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.QC4_AnnualTotalPremiumArray, genCtx.QuickCompareLoopIndex));
					        if (genCtx.QuickCompareType == genCtx.NOT_APPLIES || (genCtx.QC4_Test > 50000 && (genCtx.TDBTrigger == genCtx.TRIGGERED || genCtx.OWBTrigger == genCtx.TRIGGERED)))
					        {
						        genCtx.AnnualQuickCompareAmount = -1;
						        genCtx.MonthlyQuickCompareAmount = -1;
					        }
				        }
				        // Each slot's pair of amounts is written at its own index, so the result
				        // arrays line up with QuickCompareShortNameArray by position.
				        genCtx.AnnualQuickCompareArray[genCtx.QuickCompareLoopIndex] = genCtx.AnnualQuickCompareAmount;
				        genCtx.MonthlyQuickCompareArray[genCtx.QuickCompareLoopIndex] = genCtx.MonthlyQuickCompareAmount;
			        }
			        // The output compare arrays take the full NUMBER_OF_QUICK_COMPARE length of
			        // the result arrays, including any -1 markers.
			        ai.Resize<double?>(ref genCtx.OUTPUT_AnnualQuickCompareArray, ai.GetMinLength(genCtx.AnnualQuickCompareArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_AnnualQuickCompareArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_AnnualQuickCompareArray[indexer] = genCtx.AnnualQuickCompareArray[indexer];
			        }
			        ai.Resize<double?>(ref genCtx.OUTPUT_MonthlyQuickCompareArray, ai.GetMinLength(genCtx.MonthlyQuickCompareArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_MonthlyQuickCompareArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_MonthlyQuickCompareArray[indexer] = genCtx.MonthlyQuickCompareArray[indexer];
			        }
			        // Commission premiums start as an element copy of the output base and benefit
			        // premiums. At this point those hold annual or monthly amounts, depending on
			        // which branch ran above.
			        ai.Resize<double?>(ref genCtx.OUTPUT_BaseCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBasePremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_BaseCommissionPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_BaseCommissionPremiumArray[indexer] = genCtx.OUTPUT_TotalBasePremiumArray[indexer];
			        }
			        // The benefit copy reads OUTPUT_TotalBenefitPremiumArray after its 2-decimal
			        // rounding, so commission premiums are based on the rounded values.
			        ai.Resize<double?>(ref genCtx.OUTPUT_BenefitCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBenefitPremiumArray));
			        for (var indexer = 0; indexer < genCtx.OUTPUT_BenefitCommissionPremiumArray.Count; indexer++)
			        {
				        genCtx.OUTPUT_BenefitCommissionPremiumArray[indexer] = genCtx.OUTPUT_TotalBenefitPremiumArray[indexer];
			        }
			        // In monthly mode, the same outputs are rebuilt as 12 times each monthly
			        // value. Example: a monthly base premium of 85.40 becomes 1024.80. A null
			        // element stays null under lifted multiplication.
			        if (genCtx.PremiumFrequency == genCtx.MONTHLY_MODE_CODE)
			        {
				        ai.Resize<double?>(ref genCtx.OUTPUT_BaseCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBasePremiumArray));
				        for (var indexer = 0; indexer < genCtx.OUTPUT_BaseCommissionPremiumArray.Count; indexer++)
				        {
					        genCtx.OUTPUT_BaseCommissionPremiumArray[indexer] = 12 * genCtx.OUTPUT_TotalBasePremiumArray[indexer];
				        }
				        ai.Resize<double?>(ref genCtx.OUTPUT_BenefitCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBenefitPremiumArray));
				        for (var indexer = 0; indexer < genCtx.OUTPUT_BenefitCommissionPremiumArray.Count; indexer++)
				        {
					        genCtx.OUTPUT_BenefitCommissionPremiumArray[indexer] = 12 * genCtx.OUTPUT_TotalBenefitPremiumArray[indexer];
				        }
			        }
			        // Base, benefit and total commission arrays are taken straight from the
			        // collection by key. The commission premiums computed just above are not used
			        // to derive them here.
			        genCtx.OUTPUT_BaseCommissionArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseCommissionArrayKey");
			        genCtx.OUTPUT_BenefitCommissionArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BenefitCommissionArrayKey");
			        genCtx.OUTPUT_TotalCommissionArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalCommissionArrayKey");
			        // The first-year override rate is the only value in this method read from
			        // IllustrationInputDataCollection rather than from PremiumsDataCollection.
			        genCtx.OUTPUT_FirstYearCommissionOverrideRate = ai.ToDouble(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "CommissionOverrideRateKey"));
			        // TotalPolicyCompensationArray is the last field set before the reports
			        // copybook runs on the same contexts. That copybook gets genCtx with every
			        // field filled above, and any assignment moved after the call would leave that
			        // step seeing the earlier value.
			        genCtx.OUTPUT_TotalPolicyCompensationArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalPolicyCompensationArrayKey");
			        // CopyBook: Illustration_WL/CopyBook_WLIllustrationGetOutputReportsData
			        new CopyBook_WLIllustrationGetOutputReportsData().Process(illusCtx, genCtx);
		        }
	        }
        }

        #endregion
    }
}
