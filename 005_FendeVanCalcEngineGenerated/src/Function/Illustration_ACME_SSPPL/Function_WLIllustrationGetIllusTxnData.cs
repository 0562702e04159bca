/*
 * Builds per-year and single-value premium inputs for a whole-life illustration from the
 * transactions of the policy's first illustration request, then stores them in the caller's input
 * dictionary. Execute reads the effective date, request GUID and year count from that dictionary.
 * It keeps only transactions whose IllustrationRequestGUID equals that request GUID and branches
 * on each one's PrimaryType and SecondaryType codes. Per-year amounts come from asking
 * Function_CreateTriggerArray for a trigger list over the transaction's start and end dates, then
 * adding trigger times amount into running lists. Single values are overwritten by each later
 * match, so transaction order decides them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.XPath;
using FendeVan.CalcEngine.Generated.Function;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Holds no per-call state; each call works only on its own locals and the dictionary it is
	/// handed, plus the shared AsHelper.
	/// </summary>
	public static class Function_WLIllustrationGetIllusTxnData
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the type is first used and shared by every
		/// call. The kernel must have an IAsHelper binding by then, or the static initializer
		/// throws and every later use of the class fails.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Returns the same dictionary instance it receives, after CollectionSetValue has been
		/// called on it for nine fixed keys.
		/// </summary>
		public static  Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> IllustrationInputDataCollection)
		{
			Double INFINITE_AMOUNT = AsHelper.ToDouble(999999999999L);
			int PLURAL_VALUE = AsHelper.ToInt(1);
			Double RATE_NOT_FOUND = AsHelper.ToDouble(1);
			Double ZERO_AMT = AsHelper.ToDouble(0);
			int ZERO_INT = AsHelper.ToInt(0);
			int FALSE_INT = AsHelper.ToInt(-1);
			Double FALSE_AMT = AsHelper.ToDouble(-1);
			String CHECKED = Convert.ToString("CHECKED");
			String UNCHECKED = Convert.ToString("UNCHECKED");
			Boolean TRUE_BOOL = AsHelper.ToBool(true);
			Boolean FALSE_BOOL = AsHelper.ToBool(false);
			String ILLUSTRATION_REQUEST_TYPE_ILLUSTRATE = Convert.ToString("01");
			String ILLUSTRATION_REQUEST_TYPE_SOLVE = Convert.ToString("00");
			int FIRST_ITEM = AsHelper.ToInt(1);
			int FIRST_INDEX = AsHelper.ToInt(0);
			String DEFAULT_COMMAND_KEY = Convert.ToString("NA");
			Double PI = AsHelper.ToDouble(3.141592);
			int LENGTH_OF_CHAR_ARRAY_1 = AsHelper.ToInt(2);
			// Codes are compared as strings with ==, which is ordinal equality. So a PrimaryType
			// of "02" does not match PREMIUM_MODE_SEMI_ANNUAL's "2", and a SecondaryType of "320"
			// does not match "32".
			String PREMIUM_MODE_SEMI_ANNUAL = Convert.ToString("2");
			String PREMIUM_MODE_QUARTERLY = Convert.ToString("3");
			String PREMIUM_MODE_EFT_MONTHLY = Convert.ToString("5");
			String PREMIUM_MODE_LIST_BILL_EFT_MONTHLY = Convert.ToString("7");
			String PREMIUM_MODE_NON_LIST_BILL_EFT_MONTHLY = Convert.ToString("8");
			String PREMIUM_MODE_SINGLE = Convert.ToString("16");
			String SOLVE_TYPE_TARGET_PREMIUM = Convert.ToString("70");
			String TRANSACTION_TYPE_PLAN_PREMIUM = Convert.ToString("20");
			String TRANSACTION_TYPE_SECONDARY_AMOUNT = Convert.ToString("30");
			String SECONDARY_AMOUNT_TYPE_EXTRA_PREMIUM = Convert.ToString("32");
			String SECONDARY_AMOUNT_TYPE_1035_EXTRA_PREMIUM = Convert.ToString("320");
			String SECONDARY_AMOUNT_TYPE_TRADITIONAL_PUA = Convert.ToString("34");
			String SECONDARY_AMOUNT_TYPE_PWL = Convert.ToString("52");
			String SECONDARY_AMOUNT_TYPE_WL_RIDER = Convert.ToString("53");
			String SECONDARY_AMOUNT_TYPE_1035_WL_RIDER = Convert.ToString("530");
			String TRANSACTION_TYPE_FIXED_LOADED_PREMIUMS = Convert.ToString("700");
			String TRANSACTION_TYPE_TABLE_RATED_PREMIUM = Convert.ToString("80");
			String TRANSACTION_TYPE_RIDER_FORCING = Convert.ToString("161");
			String TRANSACTION_TYPE_BASE_FORMERLY_WRITTEN_AMT = Convert.ToString("162");
			String TRANSACTION_TYPE_RIDER_FORMERLY_WRITTEN_AMT = Convert.ToString("163");
			String TRANSACTION_TYPE_PUA_FORMERLY_WRITTEN_AMT = Convert.ToString("164");
			String TRANSACTION_TYPE_TRADITIONAL_PUA_YEAR_PREMIUM = Convert.ToString("1618");
			String TRANSACTION_TYPE_ACQUIRED_WL_RIDER_PREMIUM = Convert.ToString("702");
			String TRANSACTION_TYPE_1035_WL_RIDER_PREMIUM = Convert.ToString("703");
			String TRANSACTION_TYPE_1035_PREMIUM = Convert.ToString("704");
			String IS_ANCHOR_YES = Convert.ToString("01");
			String IS_ANCHOR_NO = Convert.ToString("04");
			// YES_VALUE and NO_VALUE are the two values solveType can be given in the loop below.
			String YES_VALUE = Convert.ToString("01");
			String NO_VALUE = Convert.ToString("02");
			String ACCOUNT_OWNER_TAX_EXEMPT_YES = Convert.ToString("01");
			String ACCOUNT_OWNER_TAX_EXEMPT_NO = Convert.ToString("02");
			String CALCULATE_WITH_TAMRA_YES = Convert.ToString("01");
			String CALCULATE_WITH_DA_TAX_NO = Convert.ToString("03");
			// RATIO_SCALE and AGE_BASIS are passed unchanged to every Function_CreateTriggerArray
			// call below, so all three kinds of trigger list are requested with the same arguments
			// apart from dates.
			String RATIO_SCALE = Convert.ToString("01");
			String AGE_BASIS = Convert.ToString("12");
			String MODE_90 = Convert.ToString("99");
			String BENEFIT_TYPE_T10 = Convert.ToString("T10");
			String BENEFIT_TYPE_T10RPB = Convert.ToString("T10RPB");
			String BENEFIT_TYPE_T15 = Convert.ToString("T15");
			String BENEFIT_TYPE_T20 = Convert.ToString("T20");
			String BENEFIT_TYPE_T30 = Convert.ToString("T30");
			String TRADITIONAL_PUA_PREMIUM_MODE_ANNUAL = Convert.ToString("01");
			String TRADITIONAL_PUA_PREMIUM_MODE_SEMI_ANNUAL = Convert.ToString("02");
			String TRADITIONAL_PUA_PREMIUM_MODE_QUARTERLY = Convert.ToString("03");
			String TRADITIONAL_PUA_PREMIUM_BASIS_NON_TOBACCO = Convert.ToString("01");
			String TRADITIONAL_PUA_PREMIUM_BASIS_PREFERRED = Convert.ToString("03");
			String TRADITIONAL_PUA_PREMIUM_BASIS_STANDARD_TOBACCO = Convert.ToString("02");
			String TRADITIONAL_PUA_PREMIUM_BASIS_PREFERRED_TOBACCO = Convert.ToString("04");
			String TRADITIONAL_PUA_GENDER_IS_NON_APPLICABLE = Convert.ToString("00");
			int TRADITIONAL_PUA_SCALE_100 = AsHelper.ToInt(100);
			int TRADITIONAL_PUA_SCALE_100_MIN_AGE = AsHelper.ToInt(85);
			int TRADITIONAL_PUA_SCALE_70 = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_9_MAX_AGE = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_9_MIN_AGE = AsHelper.ToInt(20);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_8_MAX_AGE = AsHelper.ToInt(55);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_8_MIN_AGE = AsHelper.ToInt(10);
			int TRADITIONAL_PUA_SCALE_60_WITH_AGE_9_AND_8_MAX_AGE = AsHelper.ToInt(60);
			int TRADITIONAL_PUA_SCALE_60_MAX_AGE = AsHelper.ToInt(60);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_7 = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_7_MAX_AGE = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_7_MIN_AGE = AsHelper.ToInt(25);
			int TRADITIONAL_PUA_SCALE_17_MED = AsHelper.ToInt(17);
			int TRADITIONAL_PUA_SCALE_18_MED = AsHelper.ToInt(18);
			int TRADITIONAL_PUA_SCALE_20 = AsHelper.ToInt(16);
			int TRADITIONAL_PUA_FLAT_MODE = AsHelper.ToInt(9);
			Double TRADITIONAL_PUA_INTEREST_RATE = AsHelper.ToDouble(1.035);
			int TRADITIONAL_PUA_PERIOD = AsHelper.ToInt(8);
			Double TRADITIONAL_PUA_ANNUAL_TO_MODAL_PREM_PERCENTAGE = AsHelper.ToDouble(.09);
			String BENEFIT_TYPE_T10_T20_T30_TRAD_PUA_FRACTION = Convert.ToString("37");
			String BENEFIT_TYPE_T15_TRAD_PUA_FRACTION = Convert.ToString("01");
			String BENEFIT_TYPE_T10_T20_T30_TRAD_PUA_TARGET_CODE = Convert.ToString("35");
			String BENEFIT_TYPE_T15_TRAD_PUA_TARGET_CODE = Convert.ToString("20");
			String BENEFIT_TYPE_T10_TRAD_PUA_FRACTION = Convert.ToString("07");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("00");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN = Convert.ToString("01");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("02");
			String BENEFIT_TYPE_T20_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("00");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("01");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN = Convert.ToString("02");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("00");
			String BENEFIT_TYPE_T20_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("04");
			String TRADITIONAL_PUA_CODE_1 = Convert.ToString("71");
			String TRADITIONAL_PUA_CODE_2 = Convert.ToString("34");
			String TRADITIONAL_PUA_CODE_3 = Convert.ToString("01");
			String TRADITIONAL_PUA_CODE_4 = Convert.ToString("02");
			String TRADITIONAL_PUA_CODE_5 = Convert.ToString("03");
			String TRADITIONAL_PUA_CODE_6 = Convert.ToString("04");
			String TRADITIONAL_PUA_CODE_7 = Convert.ToString("04");
			String TRADITIONAL_PUA_CODE_8 = Convert.ToString("22");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("34");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN = Convert.ToString("75");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("76");
			String BENEFIT_TYPE_T20_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("77");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("78");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_MEN = Convert.ToString("08");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("80");
			String BENEFIT_TYPE_T20_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("71");
			Double RATE_AMOUNT_FACTOR_1K = AsHelper.ToDouble(100);
			String SLF_SSPPL_BASE_LIMPAY10_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
			String SLF_SSPPL_BASE_LIMPAY15_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
			String SLF_SSPPL_BASE_LIMPAY20_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
			String SLF_SSPPL_BASE_YRT100_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_YRT100");
			String IS_ANCHOR_PLAN = Convert.ToString("ANCHOR");
			RATE_AMOUNT_FACTOR_1K = AsHelper.ToDouble(100);
			String EFFECTIVE_AT_ISSUE_FALSE = Convert.ToString("01");
			String EFFECTIVE_AT_ISSUE_TRUE = Convert.ToString("02");
			String UPDATE_CURRENT_MATURITY_AGE_FALSE = Convert.ToString("03");
			YES_VALUE = Convert.ToString("01");
			NO_VALUE = Convert.ToString("02");
			String BASE_FORMERLY_WRITTEN_AMOUNT_TYPE = Convert.ToString("1618");
			// Looked up through IPolicyTool from illusCtx.Policy; illusCtx and its Policy must be
			// non-null here and again when the transactions are read.
			String policyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
			// The nullable date is forwarded as-is to every Function_CreateTriggerArray and
			// DurationOf call; a missing entry is not rejected at this point.
			DateTime? WLIllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
			String illustrationRequestGUID = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
			// Sets the length of the three per-year lists. A value of 0 gives empty lists and the
			// per-year loops do nothing, while a negative value makes the List constructor throw
			// ArgumentOutOfRangeException.
			int yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
			// These defaults are what gets stored when no transaction matches: IS_ANCHOR_YES as
			// premium frequency, NO_VALUE as solve type, and zero for the amounts and duration.
			String premiumModeValue = IS_ANCHOR_YES;
			String solveType = NO_VALUE;
			Double specifiedPremium = ZERO_AMT;
			Double specifiedBaseCOIRate = ZERO_AMT;
			Double commissionOverrideRate = ZERO_AMT;
			int plusPaymentDuration = ZERO_INT;
			// Each per-year list is pre-filled with yearsToIllustrate zeros so the accumulation
			// below can read .Value on every slot; with yearsToIllustrate 3 the list starts as [0,
			// 0, 0].
			List<Double?> plusPaymentArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
			plusPaymentArray.AddRange(Enumerable.Repeat(new Double?(ZERO_AMT), AsHelper.ToInt(yearsToIllustrate)));
			List<int?> maxPlusPaymentTriggerArray = new List<int?>(AsHelper.ToInt(yearsToIllustrate));
			maxPlusPaymentTriggerArray.AddRange(Enumerable.Repeat(new int?(ZERO_INT), AsHelper.ToInt(yearsToIllustrate)));
			List<Double?> marginalTaxRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
			marginalTaxRateArray.AddRange(Enumerable.Repeat(new Double?(ZERO_AMT), AsHelper.ToInt(yearsToIllustrate)));
			int plusPaymentDurationTemp = ZERO_INT;
			// First() throws InvalidOperationException when the policy has no illustration
			// requests; transactions of any later request are never visited.
			List<IllustrationTransactionDcl> illustrationTransactions = illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions;
			for(int i = 0; i < illustrationTransactions.Count; i++)
			{
				// ConditionIsFalse decides against this filter whether the transaction is skipped.
				// The comparison right after applies a plain string-equality test on the same
				// IllustrationRequestGUID property as well.
				Dictionary<String, Object> FilterCriteriaDcl = new Dictionary<String, Object> {
					{ "IllustrationRequestGUID", illustrationRequestGUID } };
				if(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IConditionHelper>().ConditionIsFalse(FilterCriteriaDcl, illustrationTransactions[i]))
					continue;
				Object illustrationTransaction = illustrationTransactions[i];
				var illustrationRequestGUIDTxn = Convert.ToString(AsHelper.GetProperty(illustrationTransaction, "IllustrationRequestGUID"));
				if(!(illustrationRequestGUIDTxn == illustrationRequestGUID))
					continue;
				var illustrationTransactionGUID = Convert.ToString(AsHelper.GetProperty(illustrationTransaction, "IllustrationTransactionGUID"));
				var transactionType = Convert.ToString(AsHelper.GetProperty(illustrationTransaction, "PrimaryType"));
				var secondaryTriggerType = Convert.ToString(AsHelper.GetProperty(illustrationTransaction, "SecondaryType"));
				var tertiaryTriggerType = Convert.ToString(AsHelper.GetProperty(illustrationTransaction, "TertiaryType"));
				Double amount = AsHelper.ToDouble(AsHelper.GetProperty(illustrationTransaction, "Amount"));
				var paymentMode = Convert.ToString(AsHelper.GetProperty(illustrationTransaction, "TransactionMode"));
				// Every matching transaction overwrites premiumModeValue with its TransactionMode
				// before any type check. So the last matching transaction in list order sets
				// PremiumFrequencyKey, whatever its type.
				premiumModeValue = paymentMode;
				// The PrimaryType checks are separate ifs. A transaction can match only one of the
				// three distinct codes, but both blocks for SOLVE_TYPE_TARGET_PREMIUM run for the
				// same transaction.
				if(transactionType == PREMIUM_MODE_SEMI_ANNUAL)
				{
					Double extraPremiumAmount = amount;
					DateTime? startDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransaction, "StartDate"));
					DateTime? endDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransaction, "EndDate"));
					// This list starts with yearsToIllustrate zeros and is passed by ref, so
					// Function_CreateTriggerArray may fill it in place or replace it; the resize
					// and loop below read whatever it holds afterwards.
					List<int?> triggerArray = new List<int?>(AsHelper.ToInt(yearsToIllustrate));
					triggerArray.AddRange(Enumerable.Repeat(new int?(ZERO_INT), AsHelper.ToInt(yearsToIllustrate)));
					var tempTriggerArray = Function_CreateTriggerArray.Execute(illusCtx, startDate, endDate, WLIllustrationEffectiveDate,
					AGE_BASIS, yearsToIllustrate, RATIO_SCALE, ref triggerArray);
					// Resizing marginalTaxRateArray to the length GetMinLength reports for both
					// lists keeps the loop within both lists, since it indexes triggerArray by
					// marginalTaxRateArray's count.
					AsHelper.Resize(ref marginalTaxRateArray, AsHelper.GetMinLength(new IList[]{marginalTaxRateArray, triggerArray}));
					for(int ii = 0; ii < marginalTaxRateArray.Count; ii++)
					{
						// Adds trigger times amount into the running total. With amount 500 and
						// trigger values [0, 1, 1], slots 1 and 2 grow by 500 and slot 0 is
						// unchanged. A null element in either list makes .Value throw
						// InvalidOperationException.
						marginalTaxRateArray[ii] = marginalTaxRateArray[ii].Value + triggerArray[ii].Value * extraPremiumAmount;
					}
				}
				if(transactionType == PREMIUM_MODE_QUARTERLY)
				{
					// The SecondaryType checks are also separate ifs; because the codes are
					// distinct, at most one of them applies to a transaction.
					if(secondaryTriggerType == SECONDARY_AMOUNT_TYPE_TRADITIONAL_PUA)
					{
						premiumModeValue = paymentMode;
						// Resets the solve type. If a match of this code is processed after a
						// TRANSACTION_TYPE_SECONDARY_AMOUNT match, SolveTypeKey ends at NO_VALUE
						// while SpecifiedPremiumKey keeps the earlier amount.
						solveType = NO_VALUE;
					}
					if(secondaryTriggerType == TRANSACTION_TYPE_SECONDARY_AMOUNT)
					{
						// A later match of this code replaces the amount rather than adding to it.
						specifiedPremium = amount;
						premiumModeValue = paymentMode;
						solveType = YES_VALUE;
					}
					if(secondaryTriggerType == SECONDARY_AMOUNT_TYPE_EXTRA_PREMIUM)
					{
						Double plusPaymentAmount = amount;
						DateTime? startDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransaction, "StartDate"));
						DateTime? endDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransaction, "EndDate"));
						// Unlike the list in the PREMIUM_MODE_SEMI_ANNUAL branch, this one starts
						// empty, so the resize and loop below depend entirely on the length
						// Function_CreateTriggerArray leaves in it.
						List<int?> triggerArray = new List<int?>(AsHelper.ToInt(0));
						triggerArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
						var tempTriggerArray = Function_CreateTriggerArray.Execute(illusCtx, startDate, endDate, WLIllustrationEffectiveDate,
						AGE_BASIS, yearsToIllustrate, RATIO_SCALE, ref triggerArray);
						// Overwritten by each later match of this code or of the 1035 code below,
						// so PlusPaymentDurationKey reflects the end date of the last such
						// transaction.
						plusPaymentDuration = AsHelper.DurationOf(WLIllustrationEffectiveDate, endDate);
						AsHelper.Resize(ref plusPaymentArray, AsHelper.GetMinLength(new IList[]{plusPaymentArray, triggerArray}));
						for(int ii = 0; ii < plusPaymentArray.Count; ii++)
						{
							// Several extra-premium transactions accumulate here: amounts 100 and
							// 250 that both have trigger value 1 in the same slot leave 350 there.
							plusPaymentArray[ii] = plusPaymentArray[ii].Value + triggerArray[ii].Value * plusPaymentAmount;
						}
					}
					if(secondaryTriggerType == SECONDARY_AMOUNT_TYPE_1035_EXTRA_PREMIUM)
					{
						DateTime? startDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransaction, "StartDate"));
						DateTime? endDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransaction, "EndDate"));
						// Replaces the zero-filled default list with a new empty one before the
						// helper runs. A later match of this code therefore discards the trigger
						// list built by an earlier one rather than adding to it.
						maxPlusPaymentTriggerArray = new List<int?>(AsHelper.ToInt(0));
						maxPlusPaymentTriggerArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
						var tempTriggerArray = Function_CreateTriggerArray.Execute(illusCtx, startDate, endDate, WLIllustrationEffectiveDate,
						AGE_BASIS, yearsToIllustrate, RATIO_SCALE, ref maxPlusPaymentTriggerArray);
						plusPaymentDuration = AsHelper.DurationOf(WLIllustrationEffectiveDate, endDate);
					}
				}
				// Both SOLVE_TYPE_TARGET_PREMIUM blocks keep only the last matching amount for
				// their SecondaryType; earlier matches are overwritten.
				if(transactionType == SOLVE_TYPE_TARGET_PREMIUM)
				{
					if(secondaryTriggerType == TRANSACTION_TYPE_ACQUIRED_WL_RIDER_PREMIUM)
					{
						specifiedBaseCOIRate = amount;
					}
				}
				if(transactionType == SOLVE_TYPE_TARGET_PREMIUM)
				{
					if(secondaryTriggerType == TRANSACTION_TYPE_1035_PREMIUM)
					{
						commissionOverrideRate = amount;
					}
				}
				// Counts the transactions that passed both request filters.
				plusPaymentDurationTemp += 1;
			}
			// Each value and list is handed to CollectionSetValue only after the loop, so just the
			// final state of each variable is stored.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PremiumFrequencyKey", premiumModeValue);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SolveTypeKey", solveType);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SpecifiedPremiumKey", specifiedPremium);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SpecifiedBaseCOIRateKey", specifiedBaseCOIRate);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PlusPaymentArrayKey", plusPaymentArray);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PlusPaymentDurationKey", plusPaymentDuration);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MaxPlusPaymentTriggerArrayKey", maxPlusPaymentTriggerArray);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MarginalTaxRateArrayKey", marginalTaxRateArray);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "CommissionOverrideRateKey", commissionOverrideRate);
			// The returned object is the dictionary instance the caller passed in.
			return IllustrationInputDataCollection;
		}
	}
}
