/*
 * Copies a set of illustration inputs into the scenario output dictionary and builds per-client
 * coverage maps from the policy's segments. Execute reads scalars and arrays from the illustration
 * input dictionary and from its nested input-arrays dictionary. It writes each one into
 * ScenariosOutputArraysCollection under the same key, replacing any earlier value. It then walks
 * the segments that belong to the context policy and sums each client's coverage from the segment
 * data collection. The caller's dictionary is changed in place and returned.
 */
using System; 

using System.Collections.Generic; 



using FendeVan.Engine.Library.Dcl; 

using FendeVan.Engine.Library.Helpers; 

using FendeVan.Engine.Library.Helpers.Interface;

using FendeVan.Engine.Library.Infrastructure.Ninject;

using FendeVan.Engine.Library.Tools;

using FendeVan.Engine.Library.Tools.Interface;

using Microsoft.CSharp.RuntimeBinder;

using FendeVan.Engine.Library;

using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL {
	public static class Function_ULIllustrationGetCommonOutputArrays {
	
		 /// <summary>
		 /// Resolved once from the Ninject kernel when the class is first used, then shared by
		 /// every call to Execute.
		 /// </summary>
		 private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		
		/// <summary>
		/// Mutates and returns the ScenariosOutputArraysCollection instance it is given. The direct
		/// casts on looked-up values throw InvalidCastException if a stored value has a different
		/// type; a null value passes the cast.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> IllustrationInputDataCollection, System.Collections.Generic.Dictionary<string,object> ScenariosOutputArraysCollection) {
			// Product codes are compared as exact strings, so a segment's product code must match
			// these values character for character, leading zero included.
			string FACEAMOUNTCODE1 = "04";
			string FACEAMOUNTCODE2 = "08";
			string ADBRIDERCODE = "34";
			string GIBRIDERCODE = "75";
			string DOUBLEBENEFITCODE = "78";
			// Locals are declared up front and overwritten below. The initial values only matter
			// for reading; none of them survive to the output.
			System.Collections.Generic.Dictionary<string,object> InputArraysCollection = null;
			System.Collections.Generic.List<int?> YearDurationYearlyArray = null;
			System.Collections.Generic.List<int?> AttainedAgeYearlyArray = null;
			System.Collections.Generic.List<double?> MarginalTaxRateArray = null;
			System.Collections.Generic.List<double?> YearlyMarginalTaxRateArray = null;
			int EffIssueAge = 0;
			double EffAdditionalCOI = 0D;
			double EffPermTableRating = 0D;
			double PremiumTaxRate = 0D;
			double PrimaryBaseDefaultCOI = 0D;
			string PrimaryBaseCoverageID = string.Empty;
			double SecondaryBaseDefaultCOI = 0D;
			string SecondaryBaseCoverageID = string.Empty;
			string PolicyGUID_10 = string.Empty;
			InputArraysCollection = (System.Collections.Generic.Dictionary<string,object>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey"));
			YearDurationYearlyArray = (System.Collections.Generic.List<int?>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey"));
			// Replaces an existing entry or adds a new one, so Execute can run repeatedly on the
			// same output dictionary without a duplicate-key exception. Every output key below
			// follows the same pattern.
			if (ScenariosOutputArraysCollection.ContainsKey("YearDurationYearlyArrayKey")) {
				ScenariosOutputArraysCollection["YearDurationYearlyArrayKey"] = YearDurationYearlyArray;
			}
			else {
				ScenariosOutputArraysCollection.Add("YearDurationYearlyArrayKey", YearDurationYearlyArray);
			}
			AttainedAgeYearlyArray = (System.Collections.Generic.List<int?>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "AttainedAgeYearlyArrayKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("AttainedAgeYearlyArrayKey")) {
				ScenariosOutputArraysCollection["AttainedAgeYearlyArrayKey"] = AttainedAgeYearlyArray;
			}
			else {
				ScenariosOutputArraysCollection.Add("AttainedAgeYearlyArrayKey", AttainedAgeYearlyArray);
			}
			// The tax-rate array comes from the nested InputArraysCollection, not from the
			// top-level input dictionary.
			MarginalTaxRateArray = (System.Collections.Generic.List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "MarginalTaxRateArrayKey"));
			// Stride is given a step of 12, and its result is stored in place of the source array.
			YearlyMarginalTaxRateArray = AsHelper.Stride(MarginalTaxRateArray, 12);
			if (ScenariosOutputArraysCollection.ContainsKey("YearlyMarginalTaxRateArrayKey")) {
				ScenariosOutputArraysCollection["YearlyMarginalTaxRateArrayKey"] = YearlyMarginalTaxRateArray;
			}
			else {
				ScenariosOutputArraysCollection.Add("YearlyMarginalTaxRateArrayKey", YearlyMarginalTaxRateArray);
			}
			// Stored boxed as int, so readers of EffIssueAgeKey must unbox it as int rather than
			// as a double.
			EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffIssueAgeKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("EffIssueAgeKey")) {
				ScenariosOutputArraysCollection["EffIssueAgeKey"] = EffIssueAge;
			}
			else {
				ScenariosOutputArraysCollection.Add("EffIssueAgeKey", EffIssueAge);
			}
			EffAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffAdditionalCOIKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("EffAdditionalCOIKey")) {
				ScenariosOutputArraysCollection["EffAdditionalCOIKey"] = EffAdditionalCOI;
			}
			else {
				ScenariosOutputArraysCollection.Add("EffAdditionalCOIKey", EffAdditionalCOI);
			}
			EffPermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffPermTableRatingKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("EffPermTableRatingKey")) {
				ScenariosOutputArraysCollection["EffPermTableRatingKey"] = EffPermTableRating;
			}
			else {
				ScenariosOutputArraysCollection.Add("EffPermTableRatingKey", EffPermTableRating);
			}
			PremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PremiumTaxRateKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("PremiumTaxRateKey")) {
				ScenariosOutputArraysCollection["PremiumTaxRateKey"] = PremiumTaxRate;
			}
			else {
				ScenariosOutputArraysCollection.Add("PremiumTaxRateKey", PremiumTaxRate);
			}
			PrimaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PrimaryBaseDefaultCOIKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("PrimaryBaseDefaultCOIKey")) {
				ScenariosOutputArraysCollection["PrimaryBaseDefaultCOIKey"] = PrimaryBaseDefaultCOI;
			}
			else {
				ScenariosOutputArraysCollection.Add("PrimaryBaseDefaultCOIKey", PrimaryBaseDefaultCOI);
			}
			// Convert.ToString turns a null item into an empty string, so the coverage IDs are
			// never stored as null.
			PrimaryBaseCoverageID = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PrimaryBaseCoverageIDKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("PrimaryBaseCoverageIDKey")) {
				ScenariosOutputArraysCollection["PrimaryBaseCoverageIDKey"] = PrimaryBaseCoverageID;
			}
			else {
				ScenariosOutputArraysCollection.Add("PrimaryBaseCoverageIDKey", PrimaryBaseCoverageID);
			}
			SecondaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SecondaryBaseDefaultCOIKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("SecondaryBaseDefaultCOIKey")) {
				ScenariosOutputArraysCollection["SecondaryBaseDefaultCOIKey"] = SecondaryBaseDefaultCOI;
			}
			else {
				ScenariosOutputArraysCollection.Add("SecondaryBaseDefaultCOIKey", SecondaryBaseDefaultCOI);
			}
			SecondaryBaseCoverageID = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SecondaryBaseCoverageIDKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("SecondaryBaseCoverageIDKey")) {
				ScenariosOutputArraysCollection["SecondaryBaseCoverageIDKey"] = SecondaryBaseCoverageID;
			}
			else {
				ScenariosOutputArraysCollection.Add("SecondaryBaseCoverageIDKey", SecondaryBaseCoverageID);
			}
			// The policy's own GUID, fetched through IPolicyTool, is the filter that decides which
			// segments count toward the coverage maps below.
			PolicyGUID_10 = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
			// Three maps keyed by client GUID, built fresh on each call. They replace any maps
			// left in the output by a previous run rather than adding to them.
			System.Collections.Generic.Dictionary<string,object> AllClientsTotalcoverageByClient = new System.Collections.Generic.Dictionary<string, object>();
			System.Collections.Generic.Dictionary<string,object> AllClientsADBAmountByClient = new System.Collections.Generic.Dictionary<string, object>();
			System.Collections.Generic.Dictionary<string,object> AllClientsGIBAmountByClient = new System.Collections.Generic.Dictionary<string, object>();
			System.Collections.Generic.Dictionary<string,object> SegmentsDataCollection = (System.Collections.Generic.Dictionary<string,object>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey"));
			// Segments whose PolicyGUID string differs from the context policy's GUID are skipped
			// entirely.
			foreach (object SegmentDcl_44 in illusCtx.Policy.Segments) {
				string PolicyGUID = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_44 /* SegmentDcl */, "PolicyGUID"));
				if (PolicyGUID == PolicyGUID_10) {
					string SegmentGUID_21 = System.Convert.ToString(AsHelper.GetProperty(SegmentDcl_44 /* SegmentDcl */, "SegmentGUID"));
					// Per-segment values sit in the flat SegmentsDataCollection under keys formed
					// from a prefix plus the SegmentGUID.
					string SegmentProductCode = "SegmentProductCode_" + SegmentGUID_21;
					string ProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection /* SegmentsDataCollection */, SegmentProductCode));
					string SegmentAmount = "SegmentAmount_" + SegmentGUID_21;
					double TotAmount = (double)(AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection /* SegmentsDataCollection */, SegmentAmount)));
					string SegmentRolesGUIDArray = "SegmentRolesGUIDArray_" + SegmentGUID_21;
					// For a segment whose product code qualifies, this list must be present: its
					// Count is read below, and a null list would throw.
					List<string> SegmentRolesGUIDArray_45 = (System.Collections.Generic.List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection /* SegmentsDataCollection */, SegmentRolesGUIDArray));
					string SegmentRolesDataCollection = "SegmentRolesDataCollection_" + SegmentGUID_21;
					System.Collections.Generic.Dictionary<string,object> SegmentRolesDataCollection_53 = (System.Collections.Generic.Dictionary<string,object>)(AsHelper.ItemAtIndex(SegmentsDataCollection /* SegmentsDataCollection */, SegmentRolesDataCollection));
					// Only these five product codes contribute; a segment with any other code adds
					// nothing to the maps.
					if (ProductCode == FACEAMOUNTCODE1 || ProductCode == FACEAMOUNTCODE2 || ProductCode == GIBRIDERCODE || ProductCode == DOUBLEBENEFITCODE || ProductCode == ADBRIDERCODE) {
						int SegmentRolesGUIDArray_length = SegmentRolesGUIDArray_45.Count;
						for (int SegmentRolesGUIDArray_length_54 = 0; SegmentRolesGUIDArray_length_54 < SegmentRolesGUIDArray_length; SegmentRolesGUIDArray_length_54++) {
							int counter = SegmentRolesGUIDArray_length_54;
							// Each role GUID is mapped to a client GUID through the role
							// collection. Several roles or segments can resolve to the same
							// client, so that client's figures build up across iterations.
							string RoleClientGUID = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)(SegmentRolesGUIDArray_45) /* SegmentRolesGUIDArray */, counter));
							string RoleClientGUIDProp = "RoleClientGUID_" + RoleClientGUID;
							string ClientGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesDataCollection_53 /* SegmentRolesDataCollection */, RoleClientGUIDProp));
							// Starts from the running total already stored for this client, so
							// coverage adds up across segments. For example, a face-amount segment
							// of 100000 plus a double-benefit segment of 50000 gives 100000 + 2 ×
							// 50000 = 200000.
							double Coverage = (double)(AsHelper.ToDouble(AsHelper.ItemAtIndex(AllClientsTotalcoverageByClient /* AllClientsTotalcoverageByClient */, ClientGUID)));
							if (ProductCode == FACEAMOUNTCODE1 || ProductCode == FACEAMOUNTCODE2) {
								Coverage = (double)(Coverage + TotAmount);
							}
							// The GIB rider doubles its amount into coverage only when the
							// segment's EffIssueAge_ value is 10 or more. For a 25000 rider, age 9
							// adds nothing and age 10 adds 50000. In both cases the rider amount
							// is recorded in the GIB map.
							if (ProductCode == GIBRIDERCODE) {
								string SegmentEffIssueAge_0 = "EffIssueAge_" + SegmentGUID_21;
								int EffAttAge = (int)(AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection /* SegmentsDataCollection */, SegmentEffIssueAge_0)));
								if (EffAttAge >= 10) {
									Coverage = (double)(Coverage + (2D * TotAmount));
								}
								// Assigned rather than added, so if one client has several GIB
								// segments, the last one processed wins.
								AllClientsGIBAmountByClient[ClientGUID] = TotAmount;
							}
							// The ADB rider amount is kept only in its own map and is not added to
							// Coverage. As with GIB, a later segment for the same client
							// overwrites the earlier amount.
							if (ProductCode == ADBRIDERCODE) {
								AllClientsADBAmountByClient[ClientGUID] = TotAmount;
							}
							// Double-benefit segments add twice their amount, with no age
							// condition.
							if (ProductCode == DOUBLEBENEFITCODE) {
								Coverage = (double)(Coverage + (2D * TotAmount));
							}
							// Written for every role of a qualifying segment, including ADB-only
							// ones. A client first seen on an ADB segment therefore still gets a
							// total entry carrying the unchanged running value.
							AllClientsTotalcoverageByClient[ClientGUID] = Coverage;
						}
					}
				}
			}
			// The maps are published only after every segment has been processed, so the output
			// always holds the complete totals.
			if (ScenariosOutputArraysCollection.ContainsKey("AllClientsTotalcoverageByClientKey")) {
				ScenariosOutputArraysCollection["AllClientsTotalcoverageByClientKey"] = AllClientsTotalcoverageByClient /* AllClientsTotalcoverageByClient */;
			}
			else {
				ScenariosOutputArraysCollection.Add("AllClientsTotalcoverageByClientKey", AllClientsTotalcoverageByClient /* AllClientsTotalcoverageByClient */);
			}
			if (ScenariosOutputArraysCollection.ContainsKey("AllClientsGIBAmountByClientKey")) {
				ScenariosOutputArraysCollection["AllClientsGIBAmountByClientKey"] = AllClientsGIBAmountByClient /* AllClientsGIBAmountByClient */;
			}
			else {
				ScenariosOutputArraysCollection.Add("AllClientsGIBAmountByClientKey", AllClientsGIBAmountByClient /* AllClientsGIBAmountByClient */);
			}
			if (ScenariosOutputArraysCollection.ContainsKey("AllClientsADBAmountByClientKey")) {
				ScenariosOutputArraysCollection["AllClientsADBAmountByClientKey"] = AllClientsADBAmountByClient /* AllClientsADBAmountByClient */;
			}
			else {
				ScenariosOutputArraysCollection.Add("AllClientsADBAmountByClientKey", AllClientsADBAmountByClient /* AllClientsADBAmountByClient */);
			}
			// Like the tax rates, the deposit modality is read from the nested
			// InputArraysCollection, and a null value is stored as an empty string.
			string DepositModality = System.Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection /* InputArraysCollection */, "DepositModalityKey"));
			if (ScenariosOutputArraysCollection.ContainsKey("DepositModalityKey")) {
				ScenariosOutputArraysCollection["DepositModalityKey"] = DepositModality /* DepositModality */;
			}
			else {
				ScenariosOutputArraysCollection.Add("DepositModalityKey", DepositModality /* DepositModality */);
			}
			// Returns the same dictionary instance that was passed in, now carrying every key
			// written above.
			return ScenariosOutputArraysCollection;
		}
	}
}
