/*
 * Builds per-year asset allocation data for one policy's strategy illustration and returns it as a
 * dictionary of named lists. The start date and year count come from the input collection. The
 * policy's allocation rows are filtered by their RelatedGUID against the policy GUID. A first pass
 * gives every matching asset type an empty start-date list. A second pass merges each qualifying
 * row's effective date into its type's list, then writes the row's AllocationPercent and
 * PercentInAllocation values into that type's allocation and rate-of-return year lists for the
 * years the row covers. The two passes must run in this order, because the second casts and edits
 * the start-date lists the first one created.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    using FendeVan.Engine.Library;
		
	using FendeVan.Engine.Library.Dcl;
	using FendeVan.Engine.Library.Helpers.Interface;
	
	using FendeVan.Engine.Library.Tools.Interface;
	using Ninject;
	using System.Collections.Generic;
	using System;
	using System.Linq;
    
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	
        /// <summary>Function_StratIllustrationGetAssetAllocationData</summary>
    static public class Function_StratIllustrationGetAssetAllocationData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized, so an IAsHelper
        /// binding must exist before this function is first used; every conversion, property read
        /// and collection write below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper =  NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
		/// Reads the policy from illusCtx and the start date and year count from
		/// StratIllustrationInputDataCollection. Returns a new dictionary holding
		/// AllocationPercentageArray_, AssetRORArray_ and AssetStartDateArray_ lists keyed by asset
		/// type code.
		/// </summary>
		public static Dictionary<string, object> Execute(
		                         IllustrationContext illusCtx
		                           , Dictionary<string, object> StratIllustrationInputDataCollection
		    )
		{
			// Literal values are passed through AsHelper or Convert.ToString and kept in locals;
			// the code below refers to them by these names rather than by literal.
			double number_999999999999 = AsHelper.ToDouble(999999999999);
			
			int number_1 = AsHelper.ToInt(1);
			
			double number_1_A = AsHelper.ToDouble(1);
			
			double number_0_A = AsHelper.ToDouble(0);
			
			int number_0 = AsHelper.ToInt(0);
			
			int number__1 = AsHelper.ToInt(-1);
			
			double number__1_A = AsHelper.ToDouble(-1);
			
			string string_CHECKED = System.Convert.ToString("CHECKED");

			string string_UNCHECKED = System.Convert.ToString("UNCHECKED");
			

			bool bool_TRUE = AsHelper.ToBool(true);

			bool bool_FALSE = AsHelper.ToBool(false);

			
			
            string string_01 = System.Convert.ToString("01");

			string string_00 = System.Convert.ToString("00");

			
			
			int number_1_B = AsHelper.ToInt(1);
			
			int number_0_B = AsHelper.ToInt(0);
			
			
			
            string string_NA = System.Convert.ToString("NA");

			
			double number_3_141592 = AsHelper.ToDouble(3.141592);
			
			
			int number_2 = AsHelper.ToInt(2);
			
			string string_01_A = System.Convert.ToString("01");

			string string_03 = System.Convert.ToString("03");

            string string_01_B = System.Convert.ToString("01");

			string string_12 = System.Convert.ToString("12");

            string string_10 = System.Convert.ToString("10");

			string string_11 = System.Convert.ToString("11");

			string string_12_A = System.Convert.ToString("12");

            string string_20 = System.Convert.ToString("20");

            string string_01_C = System.Convert.ToString("01");

			string string_02 = System.Convert.ToString("02");

			string string_03_A = System.Convert.ToString("03");

			string string_01_D = System.Convert.ToString("01");

			string string_02_A = System.Convert.ToString("02");

			string string_03_B = System.Convert.ToString("03");

            string string_35 = System.Convert.ToString("35");

            string string_20_A = System.Convert.ToString("20");

            string string_07 = System.Convert.ToString("07");

			string string_00_A = System.Convert.ToString("00");

            string string_01_E = System.Convert.ToString("01");

            string string_02_B = System.Convert.ToString("02");

			string string_01_F = System.Convert.ToString("01");

			string string_03_C = System.Convert.ToString("03");

			string string_00_B = System.Convert.ToString("00");

			string string_00_C = System.Convert.ToString("00");

			string string_01_G = System.Convert.ToString("01");

			string string_02_C = System.Convert.ToString("02");

			string string_03_D = System.Convert.ToString("03");

			string string_04 = System.Convert.ToString("04");

			string string_11_A = System.Convert.ToString("11");

			string string_10_A = System.Convert.ToString("10");

            string string_79 = System.Convert.ToString("79");

			string string_01_H = System.Convert.ToString("01");

            string string_03_E = System.Convert.ToString("03");

			string string_04_A = System.Convert.ToString("04");

			string string_01_I = System.Convert.ToString("01");

			string string_03_F = System.Convert.ToString("03");

			string string_04_B = System.Convert.ToString("04");

			string string_01_J = System.Convert.ToString("01");

			string string_02_D = System.Convert.ToString("02");

			string string_01_K = System.Convert.ToString("01");

			string string_04_C = System.Convert.ToString("04");

			string string_01_L = System.Convert.ToString("01");

			string string_00_D = System.Convert.ToString("00");

			string string_01_M = System.Convert.ToString("01");

			string string_00_E = System.Convert.ToString("00");

			string string_01_N = System.Convert.ToString("01");

			string string_03_G = System.Convert.ToString("03");

			string string_07_A = System.Convert.ToString("07");

            string string_32 = System.Convert.ToString("32");

            string string_90 = System.Convert.ToString("90");

			
            string string_3 = System.Convert.ToString("3");

            string string_80 = System.Convert.ToString("80");

			
			string string_5 = System.Convert.ToString("5");

            string string_17 = System.Convert.ToString("17");

            string string_30 = System.Convert.ToString("30");

            string string_8010 = System.Convert.ToString("8010");

            string string_8011 = System.Convert.ToString("8011");

            string string_8012 = System.Convert.ToString("8012");

            string string_50 = System.Convert.ToString("50");

            string string_52 = System.Convert.ToString("52");

            string string_135 = System.Convert.ToString("135");

            // Keys are formed by concatenation, for example "S" + "11" + "D" + "10" + "APT1" gives
            // "S11D10APT1", and "D" + "10" gives "D10".
            string strKey_15_A = "D" + string_10; 
			
			string strKey_16_A = "D" + string_11; 
			
			string strKey_17_A = "D" + string_12_A; 
			
			string strKey_18 = "S" + string_11 + "D" + string_10 + "APT1"; 
			
			string strKey_19 = "S" + string_11 + "D" + string_12_A + "APT1"; 
			
			string strKey_20 = "S" + string_10 + "D" + string_11 + "APT1"; 
			
			string strKey_21 = "S" + string_10 + "D" + string_12_A + "APT1"; 
			
			string strKey_22 = "S" + string_12_A + "D" + string_10 + "APT1"; 
			
			string strKey_23 = "S" + string_12_A + "D" + string_11 + "APT1"; 
			
			string strKey_24 = "S" + string_11 + "D" + string_10 + "APT0"; 
			
			string strKey_25 = "S" + string_11 + "D" + string_12_A + "APT0"; 
			
			string strKey_26 = "S" + string_10 + "D" + string_11 + "APT0"; 
			
			string strKey_27 = "S" + string_10 + "D" + string_12_A + "APT0"; 
			
			string strKey_28 = "S" + string_12_A + "D" + string_10 + "APT0"; 
			
			string strKey_29 = "S" + string_12_A + "D" + string_11 + "APT0"; 
			
			string strKey_30 = "S" + string_10 + "AS" + string_00_C; 
			
			string strKey_31 = "S" + string_11 + "AS" + string_01_G; 
			
			string strKey_32 = "S" + string_12_A + "AS" + string_02_C; 
			
			string strKey_33 = "S" + string_11 + "AS" + string_03_D; 
			
			string strKey_34 = "S" + string_20 + "AS" + string_04; 
			
			// Maps the D and S…APT keys to the code strings "10", "11" or "12"; this dictionary is
			// not part of the returned result.
			Dictionary<string, object> destinationCodes = new Dictionary<string, object>();
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_15_A, string_10);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_16_A, string_11);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_17_A, string_12_A);
			
            AsHelper.CollectionSetValue(destinationCodes, strKey_18, string_10);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_19, string_12_A);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_20, string_11);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_21, string_12_A);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_22, string_10);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_23, string_11);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_24, string_10);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_25, string_12_A);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_26, string_11);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_27, string_12_A);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_28, string_10);
			
			AsHelper.CollectionSetValue(destinationCodes, strKey_29, string_11);
			
			// Holds the codes paired with the S…AS keys and the S…APT keys, built the same way as
			// destinationCodes.
			Dictionary<string, object> sourceCodes = new Dictionary<string, object>();
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_30, string_10);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_31, string_11);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_32, string_12_A);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_33, string_11);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_34, string_20);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_18, string_11);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_19, string_11);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_20, string_10);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_21, string_10);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_22, string_12_A);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_23, string_12_A);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_24, string_11);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_25, string_11);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_26, string_10);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_27, string_10);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_28, string_12_A);
			
			AsHelper.CollectionSetValue(sourceCodes, strKey_29, string_12_A);
			
			// Marks the six APT1 keys with "01" and the six APT0 keys with "00".
			Dictionary<string, object> aptFlags = new Dictionary<string, object>();
			
			AsHelper.CollectionSetValue(aptFlags, strKey_18, string_01);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_19, string_01);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_20, string_01);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_21, string_01);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_22, string_01);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_23, string_01);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_24, string_00);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_25, string_00);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_26, string_00);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_27, string_00);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_28, string_00);
			
			AsHelper.CollectionSetValue(aptFlags, strKey_29, string_00);
			
			// Pairs each S…AS key with the suffix that was used to build it, from "00" to "04".
			Dictionary<string, object> assetSourceCodes = new Dictionary<string, object>();
			
			AsHelper.CollectionSetValue(assetSourceCodes, strKey_30, string_00_C);
			
			AsHelper.CollectionSetValue(assetSourceCodes, strKey_31, string_01_G);
			
			AsHelper.CollectionSetValue(assetSourceCodes, strKey_32, string_02_C);
			
			AsHelper.CollectionSetValue(assetSourceCodes, strKey_33, string_03_D);
			
			AsHelper.CollectionSetValue(assetSourceCodes, strKey_34, string_04);
			
			string productDecisionCode = System.Convert.ToString(string_04);
			
			string isoDecisionCode = System.Convert.ToString(string_01_H);
			
			string inclusionCode = System.Convert.ToString(string_00_C);
			
			string offsetCode = System.Convert.ToString(string_01_I);
			
			string calibrationCode = System.Convert.ToString(string_02_D);
			
			// Reassigns several code strings to the same literal text they already held.
			string_01_A = System.Convert.ToString(string_01_L);
			
			string_03 = System.Convert.ToString("03");
			
			string_01_B = System.Convert.ToString(string_01_M);
			
			string_12 = System.Convert.ToString("12");
			
			string_10 = System.Convert.ToString("10");
			
			string_11 = System.Convert.ToString("11");
			
			string_12_A = System.Convert.ToString("12");
			
			string_20 = System.Convert.ToString("20");
			
			string_90 = System.Convert.ToString("90");
			
			// The policy GUID is read through IPolicyTool and converted to a string. Both passes
			// compare each allocation's RelatedGUID string against it.
			string IllustrationPolicy_PolicyGUID = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));

			// Nullable result; it stays the base for every DurationOf call below, while the
			// adjusted value on the next line is used only in the day-difference test.
			DateTime? InputStartDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "IllustrationStartDateKey"));
			
			// Passes the input start date to ReplaceDayOfMonth with 1, producing the date that
			// each allocation's effective date is compared against.
			DateTime? IllustrationStartDate = new DateTime? (AsHelper.ReplaceDayOfMonth(InputStartDate, number_1));
			
			// Sets the length of every allocation and rate-of-return list and the last duration
			// used when an allocation has no later start date. A value of 0 gives empty lists. A
			// negative value makes the List capacity constructor throw
			// ArgumentOutOfRangeException.
			int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
			
			// Result container: each value is a List of double? or a List of DateTime?, and the
			// code below casts it back to that type by name.
			Dictionary<string, object> IndexedAssetTypeArrays = new Dictionary<string, object>();
			
			string ArrayName = System.Convert.ToString("AllocationPercentageArray_91");
			
			 // Pre-filled with YearsToIllustrate zeros so the later indexer writes at positions 0
			 // to YearsToIllustrate-1 are valid. Type codes 91 to 94 are the only ones given such
			 // lists here.
			 List<double?> allocationArray_91 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			allocationArray_91.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, allocationArray_91);
			
			
			ArrayName = System.Convert.ToString("AllocationPercentageArray_92");
			
			 List<double?> allocationArray_92 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			allocationArray_92.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, allocationArray_92);
			
			
			ArrayName = System.Convert.ToString("AllocationPercentageArray_93");
			
            List<double?> allocationArray_93 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			allocationArray_93.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, allocationArray_93);
			
			
			ArrayName = System.Convert.ToString("AllocationPercentageArray_94");

			List<double?> allocationArray_94 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			allocationArray_94.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, allocationArray_94);
			
			
			// Rate-of-return lists are built the same way and the same length as the allocation
			// lists, so one index addresses the same illustration year in both.
			ArrayName = System.Convert.ToString("AssetRORArray_91");

			List<double?> rorArray_91 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			rorArray_91.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, rorArray_91);
			
			
			ArrayName = System.Convert.ToString("AssetRORArray_92");

			List<double?> rorArray_92 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			rorArray_92.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, rorArray_92);
			
			
			ArrayName = System.Convert.ToString("AssetRORArray_93");
			
			List<double?> rorArray_93 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			rorArray_93.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, rorArray_93);
			
			
			ArrayName = System.Convert.ToString("AssetRORArray_94");
			
			List<double?> rorArray_94 = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			
			rorArray_94.AddRange(Enumerable.Repeat(new double?(number_0_A), AsHelper.ToInt(YearsToIllustrate)));
			
			AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayName, rorArray_94);
			
			
			// Create an empty start date array for each asset type related to the policy.
			
			List<AllocationDcl> allocations = illusCtx.Policy.Allocations;

			// Same filter as the second pass: rows whose condition check reports false, or whose
			// RelatedGUID string differs from the policy GUID, are passed over.
			int i_1 = number_0;

			int count_1 = (int)allocations.Count;
						
			while(i_1 < count_1) 
			{

				// A new condition dictionary and a kernel lookup for IConditionHelper are made on
				// each iteration; an empty if-branch means the row is skipped.
				Dictionary<string, object> condition = new Dictionary<string, object>(){{ "RelatedGUID", IllustrationPolicy_PolicyGUID}};if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(condition, allocations[i_1]))
				{
				}
				else
				{
				AllocationDcl row_1 = allocations[i_1];

				string RelatedObjectGUID = System.Convert.ToString(AsHelper.GetProperty(row_1, "RelatedGUID"));
				
				if((RelatedObjectGUID == IllustrationPolicy_PolicyGUID))
				{
				string AllocationTypeCode = System.Convert.ToString(AsHelper.GetProperty(row_1, "TypeCode"));
				
				// Rows sharing a type code store a fresh empty list under the same key, so the
				// second pass starts each type from an empty start-date list.
				string ArrayPath = System.Convert.ToString("AssetStartDateArray_" + AllocationTypeCode);
				
				// Capacity 0 and zero repeated nulls give an empty list that the second pass fills
				// with effective dates in ascending order.
				List<DateTime?> ItemAssetStartDateIndexedArray = new List<DateTime?>(AsHelper.ToInt((int)number_0));

				ItemAssetStartDateIndexedArray.AddRange(Enumerable.Repeat((DateTime?)null, AsHelper.ToInt((int)number_0)));
				
				AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayPath, ItemAssetStartDateIndexedArray);
				}
				}

				i_1++;
			}
			
			// Fill the allocation and rate of return arrays for each allocation related to the policy.
			
			allocations = illusCtx.Policy.Allocations;

			// The allocations are re-read and re-counted; the index restarts at zero for the
			// second pass over the same rows.
			i_1 = number_0;

			count_1 = (int)allocations.Count;
						
			while(i_1 < count_1) 
			{

				Dictionary<string, object> condition = new Dictionary<string, object>(){{ "RelatedGUID", IllustrationPolicy_PolicyGUID}};if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(condition, allocations[i_1]))
				{
				}
				else
				{
				AllocationDcl row_1 = allocations[i_1];

				string RelatedObjectGUID = System.Convert.ToString(AsHelper.GetProperty(row_1, "RelatedGUID"));
				
				if((RelatedObjectGUID == IllustrationPolicy_PolicyGUID))
				{
				string AllocationTypeCode = System.Convert.ToString(AsHelper.GetProperty(row_1, "TypeCode"));
				
				DateTime? EffectiveDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(row_1, "EffectiveDate"));
				
				// Only rows for which DaysDiffOf(EffectiveDate, IllustrationStartDate) is zero or
				// less are merged; others leave all lists for their type unchanged.
				int DaysDifference = AsHelper.DaysDiffOf(EffectiveDate, IllustrationStartDate);

				if(!(DaysDifference > number_0))
				{
				string ArrayPath = System.Convert.ToString("AssetStartDateArray_" + AllocationTypeCode);
				
				// Cast back to the list created in the first pass for this type code.
				List<DateTime?> ItemAssetStartDateIndexedArray = (List<DateTime?>)AsHelper.ItemAtIndex(IndexedAssetTypeArrays, ArrayPath);

				// [LET]Duration as of the illustration start date[/LET]
				
				int DurationAtEffectiveDate = AsHelper.DurationOf(InputStartDate, EffectiveDate) + number_1;

				// Counted before the scan; an insert inside the loop is followed at once by break,
				// so the stale count is never used to index.
				int ItemAssetStartDateIndexedArray_COUNT = ItemAssetStartDateIndexedArray.Count;
				
				// [LET]True if a new effective date was added to the array.[/LET]
				
				bool NewEffectiveDateAdded = bool_FALSE;

				int DurationAtArrayItemDate = number_0;

				if(ItemAssetStartDateIndexedArray_COUNT > number_0) 
				{
				  // Finds the first stored date later than this row's effective date. Earlier rows
				  // have kept the list in ascending order, so that date bounds the years this row
				  // covers.
				  for (int i_2 = number_0; i_2 < ItemAssetStartDateIndexedArray_COUNT; i_2++)
				   {
				DateTime? ArrayItemDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex((System.Collections.IList)ItemAssetStartDateIndexedArray, i_2));
				
				// With nullable operands the comparison is false if either date is null. A null
				// EffectiveDate therefore never inserts, and it falls through to the append path.
				if(EffectiveDate < ArrayItemDate)
				{
				// A new array member with the effective date is inserted before this item.
				
				NewEffectiveDateAdded = bool_TRUE;
				
				// The insert is applied to the list DeepClone returns, which replaces the local
				// reference and is written back to the dictionary after the scan.
				ItemAssetStartDateIndexedArray = AsHelper.DeepClone<DateTime?>(ItemAssetStartDateIndexedArray);
				
				AsHelper.InsertItemAt((System.Collections.IList)ItemAssetStartDateIndexedArray, i_2, EffectiveDate);
				
				// The later date's duration becomes the end of this row's span. If it is 5, this
				// row fills up to index 4, leaving index 5 onward to the row that starts at that
				// date.
				DurationAtArrayItemDate = AsHelper.DurationOf(InputStartDate, ArrayItemDate);
				
				break;
				}
				   }
				}
				
				// No later date was found, so the row covers every remaining illustration year;
				// the append goes to the list held in the dictionary.
				if((NewEffectiveDateAdded == bool_FALSE))
				{
				ItemAssetStartDateIndexedArray.Add(EffectiveDate);
				 
				// [LET]The last duration of the illustration.[/LET]
				
				DurationAtArrayItemDate = YearsToIllustrate;
				}
				
				// Stores the list back, which matters when the insert path replaced it with the
				// cloned list.
				AsHelper.CollectionSetValue(IndexedAssetTypeArrays, ArrayPath, ItemAssetStartDateIndexedArray);

				string AllocationArrayPath = "AllocationPercentageArray_" + AllocationTypeCode;

				// Assumes an AllocationPercentageArray_ entry exists for this type code; the cast
				// expects a List of double?.
				List<double?> AllocationPercentageArray = (List<double?>)AsHelper.ItemAtIndex(IndexedAssetTypeArrays, AllocationArrayPath);
				
				double AssetTypeAllocationPercentage = AsHelper.ToDouble(AsHelper.GetProperty(row_1, "AllocationPercent"));
				
				string RORArrayPath = "AssetRORArray_" + AllocationTypeCode;
				
				List<double?> ItemAssetAllocationGrossROR_Array = (List<double?>)AsHelper.ItemAtIndex(IndexedAssetTypeArrays, RORArrayPath);
				
				// The rate-of-return list receives the row's PercentInAllocation value, not a
				// value computed here.
				double DerivedNetROR = AsHelper.ToDouble(AsHelper.GetProperty(row_1, "PercentInAllocation"));
				
				// Span length in years, inclusive of both ends. With DurationAtEffectiveDate 3 and
				// DurationAtArrayItemDate 10 it is 8, and the loop writes indexes 2 through 9. A
				// span of zero or less writes nothing.
				int DurationInAsset = DurationAtArrayItemDate - DurationAtEffectiveDate + number_1;
				
				for (int i_3 = number_0; i_3 < (int)DurationInAsset; i_3++)
				{
				int ArrayIndex = DurationAtEffectiveDate + i_3 - number_1;
				
				// Durations outside the illustration, such as an effective date giving index -1 or
				// a later date past YearsToIllustrate, are dropped here, so the indexer never goes
				// out of range.
				if((ArrayIndex >= number_0 && ArrayIndex <= YearsToIllustrate - number_1))
				{
				// Later rows whose spans overlap these indexes overwrite the values written here.
				AllocationPercentageArray[ArrayIndex] = AssetTypeAllocationPercentage;

				ItemAssetAllocationGrossROR_Array[ArrayIndex] = DerivedNetROR;
				}
				}
				
				// Writes the updated allocation and rate-of-return lists back under their keys.
				AsHelper.CollectionSetValue(IndexedAssetTypeArrays, AllocationArrayPath, AllocationPercentageArray);
				
				AsHelper.CollectionSetValue(IndexedAssetTypeArrays, RORArrayPath, ItemAssetAllocationGrossROR_Array);
				}
				}
				}

				i_1++;
			}
			
			// Returns the eight pre-sized year lists plus one AssetStartDateArray_ list per
			// matching type code; years no row covers keep the initial 0.
			return IndexedAssetTypeArrays;
		}
		
	}
}
