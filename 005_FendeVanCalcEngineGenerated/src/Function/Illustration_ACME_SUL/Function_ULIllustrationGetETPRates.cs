/*
 * Fills in per-band premium rates, and a separate restart rate for each band, for three rate
 * families: fund, UL and term. All three come from one shared data dictionary. Each family runs
 * the same pass. It reads parallel issue-age and duration lists, builds a table key from a shared
 * description plus age and duration, and looks the rate up in the general rate table. Below the
 * juvenile age limit it may look the rate up in a juvenile table instead, then scales the stored
 * value down by 1000. Bands longer than three years also get a restart rate, looked up at a later
 * age with a fixed three-year duration. The rate lists are overwritten index by index, stored back
 * under their original keys, and the same dictionary is returned, so callers see the update
 * through either reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System.Linq;
// Implementation of Function ULIllustration-Get-ETP-Rates.

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL{
    /// <summary>
    /// Stateless apart from the shared helper, so concurrent calls are independent only if the
    /// dictionaries passed in are not shared between them.
    /// </summary>
    public static class Function_ULIllustrationGetETPRates 
{
    /// <summary>
    /// Resolved once from the Ninject kernel when the class is first used; every call and every
    /// lookup, conversion and write-back below goes through this one instance.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

/// <summary>
/// Only ProductCalculationRulesMap, ETPsDataCollection and the three rate tables are read. The rate
/// tables are keyed by strings shaped like description_age_duration, where the juvenile tables must
/// use the same key format as ETPRatesCollection. ETPsDataCollection is both input and output.
/// </summary>
public static Dictionary<string, object> Execute(IllustrationContext illusCtx,Dictionary<string, object> ProductCalculationRulesMap,Dictionary<string, object> ETPsDataCollection,Dictionary<string, object> ETPRatesCollection,Dictionary<string, object> JuvBaseETPRatesCollection,Dictionary<string, object> JuvTermETPRatesCollection)
    {
		// Working values shared and reassigned by all three family passes; each pass sets them
		// again per band before reading them, so nothing carries over between bands or families.
		int ULIllustration_Get_ETP_Rates_INDEX_VALUE = 0;
		int ULIllustration_Get_ETP_Rates_START_INDEX = 0;
		int ULIllustration_Get_ETP_Rates_END_INDEX = 0;
		int ULIllustration_Get_ETP_Rates_INTERATION_COUNT = 0;
		int ULIllustration_Get_ETP_Rates_LAST_INDEX = 0;
		int ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS = 0;
		// Sentinel that replaces a family's juvenile tobacco code to switch off the juvenile table
		// lookup for that family.
		string ULIllustration_Get_ETP_Rates_NA = "NA";
		string ULIllustration_Get_ETP_Rates_UNDERSCORE = "_";
		int ULIllustration_Get_ETP_Rates_THREE = 3;
		// Subtracted from age plus duration to turn a band into the last age it covers, e.g. age
		// 40 with duration 10 ends at 49, not 50.
		int ULIllustration_Get_ETP_Rates_DURATION_FORMAT_LENGTH = 1;
		// Table rates are stored per thousand, so each looked-up value is divided by this, e.g. a
		// stored 2.5 becomes 0.0025.
		double ULIllustration_Get_ETP_Rates_RATE_CONSTANT = 1000d;
		int ULIllustration_Get_ETP_Rates_STARTING_INDEX = 0;
		// Shared prefix of every rate key in all three families; the same description is used for
		// fund, UL and term lookups.
		string ULIllustration_Get_ETP_Rates_ET_PDataCollection_ETP_DESCRIPTON = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETPRateDescriptionKey"));
		// Highest age, exclusive, at which a band counts as juvenile; a band qualifies only if its
		// last covered age is below this value.
		int ULIllustration_Get_ETP_Rates_JUVENILE = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
		// Tobacco premium basis for the case; each family's juvenile code is compared against it
		// to decide whether juvenile tables apply.
		string ULIllustration_Get_ETP_Rates_ETP_JUVENILE_TOBACCO_CODE = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TobaccoPremiumBasisKey"));
		List<int?> ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY = new List<int?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY.AddRange(Enumerable.Repeat<int?>(default(int?), AsHelper.ToInt(0)));
		// The cast keeps the very list stored in the dictionary, so the rate lists fetched the
		// same way below are edited in place and the later write-back stores the same objects.
		ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey");
		string ULIllustration_Get_ETP_Rates_ETP_FND_JUVENILE_TOBACCO_CODE = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_JuvenileTobaccoKey"));
		// When the fund juvenile code equals the case's tobacco basis, the code becomes NA. That
		// makes the juvenile test below false for every fund band, so only ETPRatesCollection is
		// used.
		if (ULIllustration_Get_ETP_Rates_ETP_FND_JUVENILE_TOBACCO_CODE == ULIllustration_Get_ETP_Rates_ETP_JUVENILE_TOBACCO_CODE)
		{
			ULIllustration_Get_ETP_Rates_ETP_FND_JUVENILE_TOBACCO_CODE = ULIllustration_Get_ETP_Rates_NA;
		}
		List<int?> ULIllustration_Get_ETP_Rates_ET_PFND_DURATION_ARRAY = new List<int?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PFND_DURATION_ARRAY.AddRange(Enumerable.Repeat<int?>(default(int?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PFND_DURATION_ARRAY = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
		List<double?> ULIllustration_Get_ETP_Rates_ET_PFND_RATE_ARRAY = new List<double?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PFND_RATE_ARRAY.AddRange(Enumerable.Repeat<double?>(default(double?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PFND_RATE_ARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey");
		List<double?> ULIllustration_Get_ETP_Rates_ET_PFND_RATERESTART_ARRAY = new List<double?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PFND_RATERESTART_ARRAY.AddRange(Enumerable.Repeat<double?>(default(double?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PFND_RATERESTART_ARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey");
		// The band count comes from the issue-age list alone; the duration, rate and restart lists
		// are indexed with the same positions and must be at least this long.
		ULIllustration_Get_ETP_Rates_INTERATION_COUNT = ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY.Count;
		List<int?> ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY = new List<int?>();
		// The restart-age list is sized to the shorter of the issue-age and duration lists so the
		// fill loop below never indexes past either one.
		AsHelper.Resize<int?>(ref ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY, AsHelper.GetMinLength(new IList[]{ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY, ULIllustration_Get_ETP_Rates_ET_PFND_DURATION_ARRAY}));
		for (int ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY_index = 0; ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY_index < ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY.Count; ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY_index++)
		{
			// Restart age is the age three years before the band ends, but never earlier than
			// issue age: age 40 with duration 10 gives max(40, 47) = 47, and age 40 with duration
			// 2 gives max(40, 39) = 40. A null entry in either list makes Value throw.
			ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY_index] = AsHelper.MaxOf(ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY_index].Value,ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY_index].Value + ULIllustration_Get_ETP_Rates_ET_PFND_DURATION_ARRAY[ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY_index].Value - ULIllustration_Get_ETP_Rates_THREE);
		}
		// One pass per fund band; each band writes only its own slot in the rate and restart
		// lists.
		for (int ULIllustration_Get_ETP_Rates_ETP_FUND_INDEX = 0; ULIllustration_Get_ETP_Rates_ETP_FUND_INDEX < ULIllustration_Get_ETP_Rates_INTERATION_COUNT; ULIllustration_Get_ETP_Rates_ETP_FUND_INDEX++)
		{
			ULIllustration_Get_ETP_Rates_START_INDEX = ULIllustration_Get_ETP_Rates_ETP_FUND_INDEX;
			// Issue age and duration for this band, converted through the helper rather than read
			// with Value.
			ULIllustration_Get_ETP_Rates_INDEX_VALUE = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PFND_ISSUEAGE_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
			ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PFND_DURATION_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
			// Last age the band covers, used only for the juvenile test: age 5 with duration 10
			// gives 5 + 10 - 1 = 14.
			ULIllustration_Get_ETP_Rates_END_INDEX = ULIllustration_Get_ETP_Rates_INDEX_VALUE + ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS - ULIllustration_Get_ETP_Rates_DURATION_FORMAT_LENGTH;
			string ULIllustration_Get_ETP_Rates_START_INDEX_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_INDEX_VALUE);
			string ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEAR_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS);
			// Key format is description, underscore, age, underscore, duration; with description
			// D, age 40 and duration 10 it is D_40_10.
			string ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_KEY = ULIllustration_Get_ETP_Rates_ET_PDataCollection_ETP_DESCRIPTON + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_START_INDEX_VALUE + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEAR_VALUE;
			// General table rate, kept unless the juvenile test below replaces it.
			double ULIllustration_Get_ETP_Rates_ACTUAL_ETP_FUND_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_KEY));
			// Juvenile base rates apply only if the whole band ends before the juvenile limit and
			// the fund code was not set to NA; with a limit of 18, age 5 and duration 10 (last age
			// 14) qualify, while duration 15 (last age 19) does not.
			if (ULIllustration_Get_ETP_Rates_END_INDEX < ULIllustration_Get_ETP_Rates_JUVENILE && ULIllustration_Get_ETP_Rates_ETP_FND_JUVENILE_TOBACCO_CODE != ULIllustration_Get_ETP_Rates_NA)
			{
				ULIllustration_Get_ETP_Rates_ACTUAL_ETP_FUND_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_KEY));
			}
			// Converts the per-thousand table value into the rate stored in the list.
			double ULIllustration_Get_ETP_Rates_ETP_FUND_RATE = ULIllustration_Get_ETP_Rates_ACTUAL_ETP_FUND_RATE / ULIllustration_Get_ETP_Rates_RATE_CONSTANT;
			// Bands of three years or less keep their ordinary rate as the restart rate, so both
			// lists are always written for every band.
			double ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_RESTART = ULIllustration_Get_ETP_Rates_ETP_FUND_RATE;
			// Only bands longer than three years get a separately looked-up restart rate.
			if (ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS > ULIllustration_Get_ETP_Rates_THREE)
			{
				// Restart age precomputed for this band; for age 40 and duration 10 it is 47.
				ULIllustration_Get_ETP_Rates_STARTING_INDEX = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PFND_LASTRATEAGE_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
				// Last age of the three-year restart period: 47 + 3 - 1 = 49. It plays the same
				// role in the juvenile test as END_INDEX does for the main rate.
				ULIllustration_Get_ETP_Rates_LAST_INDEX = ULIllustration_Get_ETP_Rates_STARTING_INDEX + ULIllustration_Get_ETP_Rates_THREE - ULIllustration_Get_ETP_Rates_DURATION_FORMAT_LENGTH;
				string ULIllustration_Get_ETP_Rates_RESTART_INDEX_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_STARTING_INDEX);
				string ULIllustration_Get_ETP_Rates_RESTARTRENEWAL_YEAR_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_THREE);
				// Restart key always uses duration 3, e.g. D_47_3, so the rate tables need a
				// three-year entry at every restart age that can occur.
				string ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_RESTART_KEY = ULIllustration_Get_ETP_Rates_ET_PDataCollection_ETP_DESCRIPTON + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_RESTART_INDEX_VALUE + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_RESTARTRENEWAL_YEAR_VALUE;
				double ULIllustration_Get_ETP_Rates_ACTUAL_ETP_FUND_RATE_RESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_RESTART_KEY));
				// Same juvenile rule as the main rate, applied to the restart period, so a band
				// can take its main rate from one table and its restart rate from another.
				if (ULIllustration_Get_ETP_Rates_LAST_INDEX < ULIllustration_Get_ETP_Rates_JUVENILE && ULIllustration_Get_ETP_Rates_ETP_FND_JUVENILE_TOBACCO_CODE != ULIllustration_Get_ETP_Rates_NA)
				{
					ULIllustration_Get_ETP_Rates_ACTUAL_ETP_FUND_RATE_RESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_RESTART_KEY));
				}
				// Restart value is scaled per thousand just like the main rate.
				ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_RESTART = ULIllustration_Get_ETP_Rates_ACTUAL_ETP_FUND_RATE_RESTART / ULIllustration_Get_ETP_Rates_RATE_CONSTANT;
			}
			// Writes through the list's indexer, so the rate and restart lists must already hold
			// at least as many entries as there are issue ages, or the indexer throws.
			ULIllustration_Get_ETP_Rates_ET_PFND_RATE_ARRAY[ULIllustration_Get_ETP_Rates_START_INDEX] = ULIllustration_Get_ETP_Rates_ETP_FUND_RATE;
			ULIllustration_Get_ETP_Rates_ET_PFND_RATERESTART_ARRAY[ULIllustration_Get_ETP_Rates_START_INDEX] = ULIllustration_Get_ETP_Rates_ETP_FUND_RATE_RESTART;
		}
		
		// UL RATES CALCULATION
		List<int?> ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY = new List<int?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY.AddRange(Enumerable.Repeat<int?>(default(int?), AsHelper.ToInt(0)));
		// UL pass: same steps as the fund pass, over the UL issue-age, duration, rate and restart
		// lists.
		ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey");
		string ULIllustration_Get_ETP_Rates_ETP_UL_JUVENILE_TOBACCO_CODE = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_JuvenileTobaccoKey"));
		// Equal to the case's tobacco basis means no juvenile UL lookups, as in the fund pass.
		if (ULIllustration_Get_ETP_Rates_ETP_UL_JUVENILE_TOBACCO_CODE == ULIllustration_Get_ETP_Rates_ETP_JUVENILE_TOBACCO_CODE)
		{
			ULIllustration_Get_ETP_Rates_ETP_UL_JUVENILE_TOBACCO_CODE = ULIllustration_Get_ETP_Rates_NA;
		}
		List<int?> ULIllustration_Get_ETP_Rates_ET_PUL_DURATION_ARRAY = new List<int?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PUL_DURATION_ARRAY.AddRange(Enumerable.Repeat<int?>(default(int?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PUL_DURATION_ARRAY = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
		List<double?> ULIllustration_Get_ETP_Rates_ET_PUL_RATE_ARRAY = new List<double?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PUL_RATE_ARRAY.AddRange(Enumerable.Repeat<double?>(default(double?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PUL_RATE_ARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_ArrayKey");
		List<double?> ULIllustration_Get_ETP_Rates_ET_PUL_RATERESTART_ARRAY = new List<double?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PUL_RATERESTART_ARRAY.AddRange(Enumerable.Repeat<double?>(default(double?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PUL_RATERESTART_ARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
		// Band count is reset from the UL issue-age list; the fund count is no longer used.
		ULIllustration_Get_ETP_Rates_INTERATION_COUNT = ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY.Count;
		List<int?> ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY = new List<int?>();
		AsHelper.Resize<int?>(ref ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY, AsHelper.GetMinLength(new IList[]{ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY, ULIllustration_Get_ETP_Rates_ET_PUL_DURATION_ARRAY}));
		for (int ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY_index = 0; ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY_index < ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY.Count; ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY_index++)
		{
			// Same restart-age rule as for fund bands: the later of issue age and age plus
			// duration minus three.
			ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY_index] = AsHelper.MaxOf(ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY_index].Value,ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY_index].Value + ULIllustration_Get_ETP_Rates_ET_PUL_DURATION_ARRAY[ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY_index].Value - ULIllustration_Get_ETP_Rates_THREE);
		}
		// Per UL band: main key, optional juvenile replacement, per-thousand scaling, then the
		// restart rate for bands over three years.
		for (int ULIllustration_Get_ETP_Rates_ETP_UL_INDEX = 0; ULIllustration_Get_ETP_Rates_ETP_UL_INDEX < ULIllustration_Get_ETP_Rates_INTERATION_COUNT; ULIllustration_Get_ETP_Rates_ETP_UL_INDEX++)
		{
			ULIllustration_Get_ETP_Rates_START_INDEX = ULIllustration_Get_ETP_Rates_ETP_UL_INDEX;
			ULIllustration_Get_ETP_Rates_INDEX_VALUE = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PUL_ISSUEAGE_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
			ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PUL_DURATION_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
			ULIllustration_Get_ETP_Rates_END_INDEX = ULIllustration_Get_ETP_Rates_INDEX_VALUE + ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS - ULIllustration_Get_ETP_Rates_DURATION_FORMAT_LENGTH;
			string ULIllustration_Get_ETP_Rates_START_INDEX_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_INDEX_VALUE);
			string ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEAR_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS);
			string ULIllustration_Get_ETP_Rates_ETP_UL_RATE_KEY = ULIllustration_Get_ETP_Rates_ET_PDataCollection_ETP_DESCRIPTON + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_START_INDEX_VALUE + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEAR_VALUE;
			double ULIllustration_Get_ETP_Rates_ACTUAL_ETP_UL_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_UL_RATE_KEY));
			// UL juvenile rates come from the same juvenile base table as the fund rates.
			if (ULIllustration_Get_ETP_Rates_END_INDEX < ULIllustration_Get_ETP_Rates_JUVENILE && ULIllustration_Get_ETP_Rates_ETP_UL_JUVENILE_TOBACCO_CODE != ULIllustration_Get_ETP_Rates_NA)
			{
				ULIllustration_Get_ETP_Rates_ACTUAL_ETP_UL_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_UL_RATE_KEY));
			}
			double ULIllustration_Get_ETP_Rates_ETP_UL_RATE = ULIllustration_Get_ETP_Rates_ACTUAL_ETP_UL_RATE / ULIllustration_Get_ETP_Rates_RATE_CONSTANT;
			double ULIllustration_Get_ETP_Rates_ETP_UL_RATE_RESTART = ULIllustration_Get_ETP_Rates_ETP_UL_RATE;
			// Duration above three triggers the restart lookup at the precomputed restart age with
			// a three-year key.
			if (ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS > ULIllustration_Get_ETP_Rates_THREE)
			{
				ULIllustration_Get_ETP_Rates_STARTING_INDEX = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PUL_LASTRATEAGE_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
				ULIllustration_Get_ETP_Rates_LAST_INDEX = ULIllustration_Get_ETP_Rates_STARTING_INDEX + ULIllustration_Get_ETP_Rates_THREE - ULIllustration_Get_ETP_Rates_DURATION_FORMAT_LENGTH;
				string ULIllustration_Get_ETP_Rates_RESTART_INDEX_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_STARTING_INDEX);
				string ULIllustration_Get_ETP_Rates_RESTARTRENEWAL_YEAR_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_THREE);
				string ULIllustration_Get_ETP_Rates_ETP_UL_RATE_RESTART_KEY = ULIllustration_Get_ETP_Rates_ET_PDataCollection_ETP_DESCRIPTON + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_RESTART_INDEX_VALUE + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_RESTARTRENEWAL_YEAR_VALUE;
				double ULIllustration_Get_ETP_Rates_ACTUAL_ETP_UL_RATE_RESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_UL_RATE_RESTART_KEY));
				if (ULIllustration_Get_ETP_Rates_LAST_INDEX < ULIllustration_Get_ETP_Rates_JUVENILE && ULIllustration_Get_ETP_Rates_ETP_UL_JUVENILE_TOBACCO_CODE != ULIllustration_Get_ETP_Rates_NA)
				{
					ULIllustration_Get_ETP_Rates_ACTUAL_ETP_UL_RATE_RESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_UL_RATE_RESTART_KEY));
				}
				ULIllustration_Get_ETP_Rates_ETP_UL_RATE_RESTART = ULIllustration_Get_ETP_Rates_ACTUAL_ETP_UL_RATE_RESTART / ULIllustration_Get_ETP_Rates_RATE_CONSTANT;
			}
			// Results go into the UL lists taken from the dictionary, at the same position as the
			// band's age and duration.
			ULIllustration_Get_ETP_Rates_ET_PUL_RATE_ARRAY[ULIllustration_Get_ETP_Rates_START_INDEX] = ULIllustration_Get_ETP_Rates_ETP_UL_RATE;
			ULIllustration_Get_ETP_Rates_ET_PUL_RATERESTART_ARRAY[ULIllustration_Get_ETP_Rates_START_INDEX] = ULIllustration_Get_ETP_Rates_ETP_UL_RATE_RESTART;
		}
		
		// TERM RATES CALCULATION
		List<int?> ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY = new List<int?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY.AddRange(Enumerable.Repeat<int?>(default(int?), AsHelper.ToInt(0)));
		// Term pass: same steps again, but its juvenile lookups use the juvenile term table
		// instead of the juvenile base table.
		ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_IssueAge_ArrayKey");
		string ULIllustration_Get_ETP_Rates_ETP_TERM_JUVENILE_TOBACCO_CODE = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_JuvenileTobaccoKey"));
		// NA here turns off juvenile term lookups for every term band.
		if (ULIllustration_Get_ETP_Rates_ETP_TERM_JUVENILE_TOBACCO_CODE == ULIllustration_Get_ETP_Rates_ETP_JUVENILE_TOBACCO_CODE)
		{
			ULIllustration_Get_ETP_Rates_ETP_TERM_JUVENILE_TOBACCO_CODE = ULIllustration_Get_ETP_Rates_NA;
		}
		List<int?> ULIllustration_Get_ETP_Rates_ET_PTERM_DURATION_ARRAY = new List<int?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PTERM_DURATION_ARRAY.AddRange(Enumerable.Repeat<int?>(default(int?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PTERM_DURATION_ARRAY = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey");
		List<double?> ULIllustration_Get_ETP_Rates_ET_PTERM_RATE_ARRAY = new List<double?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PTERM_RATE_ARRAY.AddRange(Enumerable.Repeat<double?>(default(double?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PTERM_RATE_ARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_ArrayKey");
		List<double?> ULIllustration_Get_ETP_Rates_ET_PTERM_RATERESTART_ARRAY = new List<double?>(AsHelper.ToInt(0));
		ULIllustration_Get_ETP_Rates_ET_PTERM_RATERESTART_ARRAY.AddRange(Enumerable.Repeat<double?>(default(double?), AsHelper.ToInt(0)));
		ULIllustration_Get_ETP_Rates_ET_PTERM_RATERESTART_ARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_Restart_ArrayKey");
		// Band count now follows the term issue-age list.
		ULIllustration_Get_ETP_Rates_INTERATION_COUNT = ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY.Count;
		List<int?> ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY = new List<int?>();
		AsHelper.Resize<int?>(ref ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY, AsHelper.GetMinLength(new IList[]{ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY, ULIllustration_Get_ETP_Rates_ET_PTERM_DURATION_ARRAY}));
		for (int ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY_index = 0; ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY_index < ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY.Count; ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY_index++)
		{
			// Term restart ages use the same max(age, age + duration - 3) rule.
			ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY_index] = AsHelper.MaxOf(ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY_index].Value,ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY[ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY_index].Value + ULIllustration_Get_ETP_Rates_ET_PTERM_DURATION_ARRAY[ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY_index].Value - ULIllustration_Get_ETP_Rates_THREE);
		}
		// Per term band, same key format as the other families, so term entries share the
		// description prefix and key space within each table.
		for (int ULIllustration_Get_ETP_Rates_ETP_TERM_INDEX = 0; ULIllustration_Get_ETP_Rates_ETP_TERM_INDEX < ULIllustration_Get_ETP_Rates_INTERATION_COUNT; ULIllustration_Get_ETP_Rates_ETP_TERM_INDEX++)
		{
			ULIllustration_Get_ETP_Rates_START_INDEX = ULIllustration_Get_ETP_Rates_ETP_TERM_INDEX;
			ULIllustration_Get_ETP_Rates_INDEX_VALUE = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PTERM_ISSUEAGE_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
			ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PTERM_DURATION_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
			ULIllustration_Get_ETP_Rates_END_INDEX = ULIllustration_Get_ETP_Rates_INDEX_VALUE + ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS - ULIllustration_Get_ETP_Rates_DURATION_FORMAT_LENGTH;
			string ULIllustration_Get_ETP_Rates_START_INDEX_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_INDEX_VALUE);
			string ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEAR_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS);
			string ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_KEY = ULIllustration_Get_ETP_Rates_ET_PDataCollection_ETP_DESCRIPTON + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_START_INDEX_VALUE + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEAR_VALUE;
			double ULIllustration_Get_ETP_Rates_ACTUAL_ETP_TERM_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_KEY));
			// Both conditions must hold, as in the other passes: the band ends below the juvenile
			// limit and the term code is not NA.
			if (ULIllustration_Get_ETP_Rates_END_INDEX < ULIllustration_Get_ETP_Rates_JUVENILE && ULIllustration_Get_ETP_Rates_ETP_TERM_JUVENILE_TOBACCO_CODE != ULIllustration_Get_ETP_Rates_NA)
			{
				// Juvenile term rates replace the general rate under the same key.
				ULIllustration_Get_ETP_Rates_ACTUAL_ETP_TERM_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvTermETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_KEY));
			}
			double ULIllustration_Get_ETP_Rates_ETP_TERM_RATE = ULIllustration_Get_ETP_Rates_ACTUAL_ETP_TERM_RATE / ULIllustration_Get_ETP_Rates_RATE_CONSTANT;
			double ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_RESTART = ULIllustration_Get_ETP_Rates_ETP_TERM_RATE;
			// Term bands longer than three years also get a three-year restart rate.
			if (ULIllustration_Get_ETP_Rates_PREVIOUS_RENEWAL_YEARS > ULIllustration_Get_ETP_Rates_THREE)
			{
				ULIllustration_Get_ETP_Rates_STARTING_INDEX = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustration_Get_ETP_Rates_ET_PTERM_LASTRATEAGE_ARRAY, ULIllustration_Get_ETP_Rates_START_INDEX));
				ULIllustration_Get_ETP_Rates_LAST_INDEX = ULIllustration_Get_ETP_Rates_STARTING_INDEX + ULIllustration_Get_ETP_Rates_THREE - ULIllustration_Get_ETP_Rates_DURATION_FORMAT_LENGTH;
				string ULIllustration_Get_ETP_Rates_RESTART_INDEX_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_STARTING_INDEX);
				string ULIllustration_Get_ETP_Rates_RESTARTRENEWAL_YEAR_VALUE = AsHelper.ToText(ULIllustration_Get_ETP_Rates_THREE);
				string ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_RESTART_KEY = ULIllustration_Get_ETP_Rates_ET_PDataCollection_ETP_DESCRIPTON + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_RESTART_INDEX_VALUE + ULIllustration_Get_ETP_Rates_UNDERSCORE + ULIllustration_Get_ETP_Rates_RESTARTRENEWAL_YEAR_VALUE;
				double ULIllustration_Get_ETP_Rates_ACTUAL_ETP_TERM_RATE_RESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_RESTART_KEY));
				// The restart period's last age decides whether the restart rate comes from the
				// juvenile term table.
				if (ULIllustration_Get_ETP_Rates_LAST_INDEX < ULIllustration_Get_ETP_Rates_JUVENILE && ULIllustration_Get_ETP_Rates_ETP_TERM_JUVENILE_TOBACCO_CODE != ULIllustration_Get_ETP_Rates_NA)
				{
					ULIllustration_Get_ETP_Rates_ACTUAL_ETP_TERM_RATE_RESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvTermETPRatesCollection, ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_RESTART_KEY));
				}
				ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_RESTART = ULIllustration_Get_ETP_Rates_ACTUAL_ETP_TERM_RATE_RESTART / ULIllustration_Get_ETP_Rates_RATE_CONSTANT;
			}
			// Completes the term band's pair of values; after this loop every band of all three
			// families has both a rate and a restart rate.
			ULIllustration_Get_ETP_Rates_ET_PTERM_RATE_ARRAY[ULIllustration_Get_ETP_Rates_START_INDEX] = ULIllustration_Get_ETP_Rates_ETP_TERM_RATE;
			ULIllustration_Get_ETP_Rates_ET_PTERM_RATERESTART_ARRAY[ULIllustration_Get_ETP_Rates_START_INDEX] = ULIllustration_Get_ETP_Rates_ETP_TERM_RATE_RESTART;
		}
		// Stores the six updated lists back under the keys they were read from, after all three
		// passes finish; downstream readers of these keys get the per-unit rates, not the
		// per-thousand table values.
		AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", ULIllustration_Get_ETP_Rates_ET_PFND_RATE_ARRAY);
		AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey", ULIllustration_Get_ETP_Rates_ET_PFND_RATERESTART_ARRAY);
		AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ULIllustration_Get_ETP_Rates_ET_PUL_RATE_ARRAY);
		AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", ULIllustration_Get_ETP_Rates_ET_PUL_RATERESTART_ARRAY);
		AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Rate_ArrayKey", ULIllustration_Get_ETP_Rates_ET_PTERM_RATE_ARRAY);
		AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Rate_Restart_ArrayKey", ULIllustration_Get_ETP_Rates_ET_PTERM_RATERESTART_ARRAY);
		
		// Returns the same dictionary that was passed in, already holding the updated rate lists.
		return ETPsDataCollection;
	}
    }
}
