/*
 * Fills a shared GeneratedContext with fixed code strings, numeric constants and lookup maps, all
 * written straight into its fields. CopyBook_GlobalConstants_AllCodes sets the base codes and then
 * runs CopyBook_GlobalConstants_ValidationCodes. CopyBook_GlobalConstants_IllusTxnCodes runs
 * AllCodes first, then builds composite transaction keys and four maps from those codes.
 * CopyBook_GlobalConstants_Numeric sets numbers, flags and the YES/NO strings without reading
 * genCtx. IllusTxnCodes reads YES and NO without setting them, so Numeric has to run before it,
 * and any later run overwrites the earlier values.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;


using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_Strategies;


namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies
{
	/// <summary>
	/// Codes are short strings whose values repeat across categories: "01" is the annual mode, the
	/// pension fund, the single participant, the male gender and the fixed-rate assumption. A code
	/// is therefore only meaningful when compared within its own category.
	/// </summary>
	public class CopyBook_GlobalConstants_AllCodes : ICopybook
	{
		/// <summary>
		/// Every code is set before the validation copybook is called, so that copybook runs
		/// against a context whose codes are already filled. A repeat run assigns the same
		/// literals, leaving these fields unchanged.
		/// </summary>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			
			// Convert.ToString with a string argument returns that string, so each field gets the
			// literal as written, leading zeros included ("01" stays "01", not 1).
			genCtx.NUMBER_YEARS_STOP_OPTION_CODE = Convert.ToString(@"01");
			genCtx.MATURITY_STOP_OPTION_CODE = Convert.ToString(@"03");
			genCtx.ANNUAL_MODE_CODE = Convert.ToString(@"01");
			genCtx.MONTHLY_MODE_CODE = Convert.ToString(@"12");
			// The account codes 10, 11 and 12, together with the RRIF code 20, are reused by
			// CopyBook_GlobalConstants_IllusTxnCodes to build its S/D keys. Changing one here
			// changes those keys and every map entry built from them.
			genCtx.PENSION_ACCOUNT_CODE = Convert.ToString(@"10");
			genCtx.INVESTMENT_ACCOUNT_CODE = Convert.ToString(@"11");
			genCtx.ESTATE_ACCOUNT_CODE = Convert.ToString(@"12");
			genCtx.AVAILABLE_FOR_RRIF_ACCOUNT_CODE = Convert.ToString(@"20");
			genCtx.PENSION_FUND_CODE = Convert.ToString(@"01");
			genCtx.INCOME_FUND_CODE = Convert.ToString(@"02");
			genCtx.EQUITY_FUND_CODE = Convert.ToString(@"03");
			genCtx.SINGLE_PARTICIPANT_CODE = Convert.ToString(@"01");
			genCtx.SPOUSE_PARTICIPANT_CODE = Convert.ToString(@"02");
			genCtx.JOINT_PARTICIPANT_CODE = Convert.ToString(@"03");
			genCtx.ANNUITANT_ROLE_CODE = Convert.ToString(@"35");
			genCtx.ANNUITANTS_SPOUSE_ROLE_CODE = Convert.ToString(@"20");
			genCtx.JOINT_ANNUITANT_ROLE_CODE = Convert.ToString(@"07");
			genCtx.JOINT_GENDER_CODE = Convert.ToString(@"00");
			genCtx.MALE_GENDER_CODE = Convert.ToString(@"01");
			genCtx.FEMALE_GENDER_CODE = Convert.ToString(@"02");
			genCtx.FIXED_RATE_INTEREST_ASSUMPTION_CODE = Convert.ToString(@"01");
			genCtx.DECREASING_RATE_INTEREST_ASSUMPTION_CODE = Convert.ToString(@"03");
			genCtx.ADVERSE_ECONOMIC_SCENARIO_CODE = Convert.ToString(@"00");
			// Account sequence codes become the "AS" suffix of the source keys in
			// CopyBook_GlobalConstants_IllusTxnCodes, so investment "11" with sequence "01" gives
			// "S11AS01". They are also the values of its recurring withdrawal sequence map.
			genCtx.ACCOUNT_SEQUENCE_PENSION = Convert.ToString(@"00");
			genCtx.ACCOUNT_SEQUENCE_INVESTMENT = Convert.ToString(@"01");
			genCtx.ACCOUNT_SEQUENCE_ESTATE = Convert.ToString(@"02");
			genCtx.ACCOUNT_SEQUENCE_INVESTMENT_THEN_ESTATE = Convert.ToString(@"03");
			genCtx.ACCOUNT_SEQUENCE_RRIF = Convert.ToString(@"04");
			// RRIF_PLAN "11" and RRSP_PLAN "10" hold the same strings as INVESTMENT_ACCOUNT_CODE
			// and PENSION_ACCOUNT_CODE. This is another case where equal strings belong to
			// different categories.
			genCtx.RRIF_PLAN = Convert.ToString(@"11");
			genCtx.RRSP_PLAN = Convert.ToString(@"10");
			genCtx.TFSA_PLAN = Convert.ToString(@"79");
			genCtx.NRSA_PLAN = Convert.ToString(@"01");
			genCtx.OWNERSHIP_TYPE_CORPORATE = Convert.ToString(@"03");
			genCtx.OWNERSHIP_TYPE_PERSONAL = Convert.ToString(@"04");
			genCtx.BORROWING_TYPE_SHAREHOLDER = Convert.ToString(@"01");
			genCtx.BORROWING_TYPE_CORPORATE = Convert.ToString(@"03");
			genCtx.BORROWING_TYPE_PERSONAL = Convert.ToString(@"04");
			genCtx.COMPANY_TYPE_HOLDING = Convert.ToString(@"01");
			genCtx.COMPANY_TYPE_OPERATING = Convert.ToString(@"02");
			// PREMIUM_MODE_MONTHLY is "04" while MONTHLY_MODE_CODE is "12", so the two monthly
			// codes can't stand in for each other.
			genCtx.PREMIUM_MODE_YEARLY = Convert.ToString(@"01");
			genCtx.PREMIUM_MODE_MONTHLY = Convert.ToString(@"04");
			// These use the same "01"/"00" pair as YES and NO in CopyBook_GlobalConstants_Numeric,
			// so the deductible flags compare equal to those constants.
			genCtx.INTEREST_DEDUCTIBLE_YES = Convert.ToString(@"01");
			genCtx.INTEREST_DEDUCTIBLE_NO = Convert.ToString(@"00");
			genCtx.NCPI_DEDUCTIBLE_YES = Convert.ToString(@"01");
			genCtx.NCPI_DEDUCTIBLE_NO = Convert.ToString(@"00");
			genCtx.PRODUCT_TYPE_WHOLE_LIFE = Convert.ToString(@"01");
			genCtx.PRODUCT_TYPE_UNIVERSAL_LIFE = Convert.ToString(@"03");
			genCtx.RETIREMENT_STRATEGY = Convert.ToString(@"07");
			genCtx.INVESTMENT_STRATEGY = Convert.ToString(@"32");
			genCtx.ASSET_STRATEGY = Convert.ToString(@"90");
			// This call runs last, so the validation copybook sees every code set above; it
			// receives the same illusCtx and genCtx objects.
			new CopyBook_GlobalConstants_ValidationCodes().Process(illusCtx, genCtx);
		}
	}


	/// <summary>
	/// Builds transaction type codes, composite account keys and four maps keyed by those
	/// composites. It relies on AllCodes, which it calls at its start, and on YES and NO already
	/// being set by CopyBook_GlobalConstants_Numeric.
	/// </summary>
	public class CopyBook_GlobalConstants_IllusTxnCodes : ICopybook
	{
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			
			// This call must come first because the keys below are concatenated from the account
			// and sequence codes it sets. If those codes were unset, C# concatenation would treat
			// null as empty, and all three destination keys would collapse to just "D".
			new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);
			// The deposit, transfer and withdrawal secondary types begin with their primary type:
			// "30" with "3", "8010" to "8012" with "80", and "50" and "52" with "5".
			genCtx.ILLUS_TXN_PRIMARY_TYPE_DEPOSIT = Convert.ToString(@"3");
			genCtx.ILLUS_TXN_PRIMARY_TYPE_TRANSFER = Convert.ToString(@"80");
			genCtx.ILLUS_TXN_PRIMARY_TYPE_WITHDRAWAL = Convert.ToString(@"5");
			genCtx.ILLUS_TXN_PRIMARY_TYPE_TARGET = Convert.ToString(@"17");
			genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_DEPOSIT = Convert.ToString(@"30");
			genCtx.ILLUS_TXN_SECONDARY_TYPE_ONETIME_TRANSFER = Convert.ToString(@"8010");
			genCtx.ILLUS_TXN_SECONDARY_TYPE_RECURRING_TRANSFER = Convert.ToString(@"8011");
			genCtx.ILLUS_TXN_SECONDARY_TYPE_SPREAD_OVER_TIME_TRANSFER = Convert.ToString(@"8012");
			genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_ADHOC_WITHDRAWAL = Convert.ToString(@"50");
			genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_RECURRING_WITHDRAWAL = Convert.ToString(@"52");
			genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_GUARANTEED_INCOME = Convert.ToString(@"135");
			// A destination key is "D" plus the account code: "D10" for pension, "D11" for
			// investment and "D12" for estate.
			genCtx.ILLUS_TXN_DESTINATION_PENSION = @"D" + genCtx.PENSION_ACCOUNT_CODE;
			genCtx.ILLUS_TXN_DESTINATION_INVESTMENT = @"D" + genCtx.INVESTMENT_ACCOUNT_CODE;
			genCtx.ILLUS_TXN_DESTINATION_ESTATE = @"D" + genCtx.ESTATE_ACCOUNT_CODE;
			// Transfer keys read S, source code, D, destination code, APT, flag. Investment to
			// pension with partial transfer allowed is "S11D10APT1", and without it "S11D10APT0".
			// Six account pairs times two flags give twelve keys.
			genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_YES = @"S" + genCtx.INVESTMENT_ACCOUNT_CODE + @"D" + genCtx.PENSION_ACCOUNT_CODE + @"APT1";
			genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_YES = @"S" + genCtx.INVESTMENT_ACCOUNT_CODE + @"D" + genCtx.ESTATE_ACCOUNT_CODE + @"APT1";
			genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_YES = @"S" + genCtx.PENSION_ACCOUNT_CODE + @"D" + genCtx.INVESTMENT_ACCOUNT_CODE + @"APT1";
			genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_YES = @"S" + genCtx.PENSION_ACCOUNT_CODE + @"D" + genCtx.ESTATE_ACCOUNT_CODE + @"APT1";
			genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_YES = @"S" + genCtx.ESTATE_ACCOUNT_CODE + @"D" + genCtx.PENSION_ACCOUNT_CODE + @"APT1";
			genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_YES = @"S" + genCtx.ESTATE_ACCOUNT_CODE + @"D" + genCtx.INVESTMENT_ACCOUNT_CODE + @"APT1";
			genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_NO = @"S" + genCtx.INVESTMENT_ACCOUNT_CODE + @"D" + genCtx.PENSION_ACCOUNT_CODE + @"APT0";
			genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_NO = @"S" + genCtx.INVESTMENT_ACCOUNT_CODE + @"D" + genCtx.ESTATE_ACCOUNT_CODE + @"APT0";
			genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_NO = @"S" + genCtx.PENSION_ACCOUNT_CODE + @"D" + genCtx.INVESTMENT_ACCOUNT_CODE + @"APT0";
			genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_NO = @"S" + genCtx.PENSION_ACCOUNT_CODE + @"D" + genCtx.ESTATE_ACCOUNT_CODE + @"APT0";
			genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_NO = @"S" + genCtx.ESTATE_ACCOUNT_CODE + @"D" + genCtx.PENSION_ACCOUNT_CODE + @"APT0";
			genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_NO = @"S" + genCtx.ESTATE_ACCOUNT_CODE + @"D" + genCtx.INVESTMENT_ACCOUNT_CODE + @"APT0";
			// Source keys read S, account code, AS, sequence: "S10AS00" pension, "S11AS01"
			// investment, "S12AS02" estate, "S11AS03" investment then estate, and "S20AS04" RRIF.
			// Two keys start "S11", so only the sequence suffix tells them apart.
			genCtx.ILLUS_TXN_SOURCE_PENSION = @"S" + genCtx.PENSION_ACCOUNT_CODE + @"AS" + genCtx.ACCOUNT_SEQUENCE_PENSION;
			genCtx.ILLUS_TXN_SOURCE_INVESTMENT = @"S" + genCtx.INVESTMENT_ACCOUNT_CODE + @"AS" + genCtx.ACCOUNT_SEQUENCE_INVESTMENT;
			genCtx.ILLUS_TXN_SOURCE_ESTATE = @"S" + genCtx.ESTATE_ACCOUNT_CODE + @"AS" + genCtx.ACCOUNT_SEQUENCE_ESTATE;
			genCtx.ILLUS_TXN_SOURCE_INVESTMENT_THEN_ESTATE = @"S" + genCtx.INVESTMENT_ACCOUNT_CODE + @"AS" + genCtx.ACCOUNT_SEQUENCE_INVESTMENT_THEN_ESTATE;
			genCtx.ILLUS_TXN_SOURCE_RRIF = @"S" + genCtx.AVAILABLE_FOR_RRIF_ACCOUNT_CODE + @"AS" + genCtx.ACCOUNT_SEQUENCE_RRIF;
			// Each run creates a new dictionary and replaces any map from an earlier run instead
			// of adding to it. With the current codes, every key entered into any one map is
			// distinct.
			genCtx.IllusTxnDestionationAccountMap = new Dictionary<string , object>();
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_DESTINATION_PENSION, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_DESTINATION_INVESTMENT, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_DESTINATION_ESTATE, genCtx.ESTATE_ACCOUNT_CODE);
			// Transfer keys are also entered here, mapped to their destination code, so
			// "S11D10APT1" gives "10". The same key in the source map gives "11", which lets one
			// transfer key resolve both ends.
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_YES, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_YES, genCtx.ESTATE_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_YES, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_YES, genCtx.ESTATE_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_YES, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_YES, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_NO, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_NO, genCtx.ESTATE_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_NO, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_NO, genCtx.ESTATE_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_NO, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnDestionationAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_NO, genCtx.INVESTMENT_ACCOUNT_CODE);
			// Besides the five source keys, this map takes every transfer key and maps it to its
			// source account. "S11AS03" (investment then estate) resolves to the investment code
			// "11", not the estate code.
			genCtx.IllusTxnSourceAccountMap = new Dictionary<string , object>();
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_SOURCE_PENSION, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_SOURCE_INVESTMENT, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_SOURCE_ESTATE, genCtx.ESTATE_ACCOUNT_CODE);
			// The key for investment-then-estate maps to the investment code "11" only, so a
			// lookup here alone does not yield the estate account.
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_SOURCE_INVESTMENT_THEN_ESTATE, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_SOURCE_RRIF, genCtx.AVAILABLE_FOR_RRIF_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_YES, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_YES, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_YES, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_YES, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_YES, genCtx.ESTATE_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_YES, genCtx.ESTATE_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_NO, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_NO, genCtx.INVESTMENT_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_NO, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_NO, genCtx.PENSION_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_NO, genCtx.ESTATE_ACCOUNT_CODE);
			ai.CollectionSetValue(genCtx.IllusTxnSourceAccountMap, genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_NO, genCtx.ESTATE_ACCOUNT_CODE);
			// Only the twelve transfer keys are entered here: APT1 keys map to YES ("01") and APT0
			// keys to NO ("00"). Nothing in this method sets YES or NO, so these entries take
			// whatever values genCtx holds when this line runs.
			genCtx.IllusTxnAllowPartialTransferMap = new Dictionary<string , object>();
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_YES, genCtx.YES);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_YES, genCtx.YES);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_YES, genCtx.YES);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_YES, genCtx.YES);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_YES, genCtx.YES);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_YES, genCtx.YES);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_INVESTMENT_TO_PENSION_PARTIAL_TRANSFER_NO, genCtx.NO);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_INVESTMENT_TO_ESTATE_PARTIAL_TRANSFER_NO, genCtx.NO);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_PENSION_TO_INVESTMENT_PARTIAL_TRANSFER_NO, genCtx.NO);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_PENSION_TO_ESTATE_PARTIAL_TRANSFER_NO, genCtx.NO);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_ESTATE_TO_PENSION_PARTIAL_TRANSFER_NO, genCtx.NO);
			ai.CollectionSetValue(genCtx.IllusTxnAllowPartialTransferMap, genCtx.ILLUS_TXN_ESTATE_TO_INVESTMENT_PARTIAL_TRANSFER_NO, genCtx.NO);
			// Maps each source key to its account sequence; for example, "S11AS03" maps to "03",
			// the same value that forms the key's suffix.
			genCtx.IllusTxnRecurringWithdrawalAccountSequenceMap = new Dictionary<string , object>();
			ai.CollectionSetValue(genCtx.IllusTxnRecurringWithdrawalAccountSequenceMap, genCtx.ILLUS_TXN_SOURCE_PENSION, genCtx.ACCOUNT_SEQUENCE_PENSION);
			ai.CollectionSetValue(genCtx.IllusTxnRecurringWithdrawalAccountSequenceMap, genCtx.ILLUS_TXN_SOURCE_INVESTMENT, genCtx.ACCOUNT_SEQUENCE_INVESTMENT);
			ai.CollectionSetValue(genCtx.IllusTxnRecurringWithdrawalAccountSequenceMap, genCtx.ILLUS_TXN_SOURCE_ESTATE, genCtx.ACCOUNT_SEQUENCE_ESTATE);
			ai.CollectionSetValue(genCtx.IllusTxnRecurringWithdrawalAccountSequenceMap, genCtx.ILLUS_TXN_SOURCE_INVESTMENT_THEN_ESTATE, genCtx.ACCOUNT_SEQUENCE_INVESTMENT_THEN_ESTATE);
			ai.CollectionSetValue(genCtx.IllusTxnRecurringWithdrawalAccountSequenceMap, genCtx.ILLUS_TXN_SOURCE_RRIF, genCtx.ACCOUNT_SEQUENCE_RRIF);
			// ILLUS_TXN_MODE_MONTHLY "04" matches PREMIUM_MODE_MONTHLY but not MONTHLY_MODE_CODE
			// "12", while ILLUS_TXN_MODE_ANNUAL "01" matches ANNUAL_MODE_CODE. Compare a value
			// only against the constant from its own category.
			genCtx.ILLUS_TXN_MODE_MONTHLY = Convert.ToString(@"04");
			genCtx.ILLUS_TXN_MODE_ANNUAL = Convert.ToString(@"01");
			genCtx.ILLUS_TXN_NO_SOLVE = Convert.ToString(@"00");
			genCtx.ILLUS_TXN_SOLVE_FOR_AMOUNT = Convert.ToString(@"01");
			genCtx.ILLUS_TXN_SOLVE_FOR_DURATION = Convert.ToString(@"02");
		}
	}


	/// <summary>
	/// Sets numeric, boolean and string constants without reading genCtx or calling another
	/// copybook, so it can run before the others. CopyBook_GlobalConstants_IllusTxnCodes depends on
	/// the YES and NO it sets.
	/// </summary>
	public class CopyBook_GlobalConstants_Numeric : ICopybook
	{
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			
			// 999999999999 is below 2^53, so a double holds it exactly and comparisons against
			// INFINITY_DECIMAL aren't affected by rounding.
			genCtx.INFINITY_DECIMAL = ai.ToDouble(999999999999L);
			genCtx.ONE_INTEGER = ai.ToInt(1);
			genCtx.ONE_DECIMAL = ai.ToDouble(1);
			genCtx.ZERO_DECIMAL = ai.ToDouble(0);
			genCtx.ZERO_INTEGER = ai.ToInt(0);
			genCtx.NEG_ONE_INTEGER = ai.ToInt(-1);
			genCtx.NEG_ONE_DECIMAL = ai.ToDouble(-1d);
			// CHECKED and UNCHECKED are plain strings, separate from the TRUE/FALSE booleans and
			// from the YES/NO codes, so a test against one form won't match the others.
			genCtx.CHECKED = Convert.ToString("CHECKED");
			genCtx.UNCHECKED = Convert.ToString("UNCHECKED");
			genCtx.TRUE = ai.ToBool(true);
			genCtx.FALSE = ai.ToBool(false);
			// YES and NO are the "01"/"00" code strings, the same values as
			// INTEREST_DEDUCTIBLE_YES/NO and NCPI_DEDUCTIBLE_YES/NO. IllusTxnCodes stores them as
			// the partial-transfer flags.
			genCtx.YES = Convert.ToString("01");
			genCtx.NO = Convert.ToString("00");
			// TRIGGERED and NOT_TRIGGERED are the ints 1 and 0, not the strings "01" and "00", so
			// they never compare equal to YES or NO.
			genCtx.TRIGGERED = ai.ToInt(1);
			genCtx.NOT_TRIGGERED = ai.ToInt(0);
			genCtx.NOT_APPLIES = Convert.ToString("NA");
			genCtx.HARD_CODED_RATE = ai.ToDouble(3.141592);
			genCtx.TWO_INTEGER = ai.ToInt(2);
		}
	}
}
