/*
 * Builds the common scenario outputs for an illustration by copying selected inputs into
 * ScenariosOutputArraysCollection and totalling coverage amounts per client. Execute first reads
 * scalar and array values from IllustrationInputDataCollection and its nested
 * InputArraysCollection, and writes each one to the output collection under a key. It then walks
 * the policy's segments and keeps those whose PolicyGUID matches the contract. For the five listed
 * product codes, it adds each kept segment's amount to every client linked to that segment through
 * the per-segment role collections. The three per-client dictionaries and the deposit modality are
 * written last, and the caller's own collection is returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// The class keeps no state apart from the shared AsHelper, which is resolved once from the
	/// Ninject kernel when the type is first used.
	/// </summary>
	public static class Function_ULIllustrationGetCommonOutputArrays
	{

		/// <summary>Helper object that provides type support members</summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated functions may have to reference many other objects.")]
		public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection, System.Collections.Generic.Dictionary<string, object> ScenariosOutputArraysCollection)
		{
			// These are product codes compared with each segment's ProductCode by ordinary string
			// equality, so the match depends on the exact text, including leading zeros.
			string VariableBase = System.Convert.ToString("04");
			string VariableWL = System.Convert.ToString("08");
			string VariableGIB = System.Convert.ToString("75");
			string VariableADB = System.Convert.ToString("34");
			string VariableWP = System.Convert.ToString("78");

			Dictionary<string, object> InputArraysCollection = new Dictionary<string, object>();
			// These are empty placeholders: each list is replaced by the list read from the input
			// collections further down.
			List<int?> yearDurationYearlyArray = new List<int?> (AsHelper.ToInt( 0)) ; yearDurationYearlyArray.AddRange(Enumerable.Repeat<int?>(new int?(), AsHelper.ToInt( 0))) ;List<int?> attainedAgeYearlyArray = new List<int?> (AsHelper.ToInt( 0)) ; attainedAgeYearlyArray.AddRange(Enumerable.Repeat<int?>(new int?(), AsHelper.ToInt( 0))) ;List<double?> marginalTaxRateMonthlyArray = new List<double?> (AsHelper.ToInt( 0)) ; marginalTaxRateMonthlyArray.AddRange(Enumerable.Repeat<double?>(new double?(), AsHelper.ToInt( 0))) ;List<double?> marginalTaxRateYearlyArray = new List<double?> (AsHelper.ToInt( 0)) ; marginalTaxRateYearlyArray.AddRange(Enumerable.Repeat<double?>(new double?(), AsHelper.ToInt( 0))) ;int effectiveInsuredIssueAge = new int();
			double effectiveAdditionalCOI = new double();
			double effectivePermTableRating = new double();
			double premiumTaxRate = new double();
			double PrimaryBaseDefaultCOI = new double();
			string PrimaryBaseCoverageID = string.Empty;
			double SecondaryBaseDefaultCOI = new double();
			string SecondaryBaseCoverageID = string.Empty;
			string contractGUID = string.Empty;
			// Each map is keyed by client GUID. The total-coverage map accumulates across
			// segments, while the GIB and ADB maps hold a single amount per client.
			Dictionary<string, object> AllClientsTotalCoverageByClientArray = new Dictionary<string, object> ();
			Dictionary<string, object> AllClientsGIBAmountByClientArray = new Dictionary<string, object> ();
			Dictionary<string, object> AllClientsADBAmountByClientArray = new Dictionary<string, object> ();
			Dictionary<string, object> colOfSegmentsData = new Dictionary<string, object>() ;object OneSegmentObject = null ;string SegmentGUID = string.Empty; string ProductCodeSegmentRefId = string.Empty; string ProductCode = string.Empty; string InputAmountKey = string.Empty; double InputAmountDoubleVar = 0; string SegmentClientGUIDArrayKey= string.Empty; List<string> SegmentClientGUIDArrayColl= new List<string>();  string SegmentClientGUIDDataCollectionKey = string.Empty; Dictionary<string,object> SegmentClientGUIDDataCollection = new Dictionary<string,object>();string DepositModalityRefId = string.Empty;
			// Order matters here. InputArraysCollection must be read before the marginal tax rate
			// lookup, and contractGUID and colOfSegmentsData must be set before the segment loop.
			// Each value is cast or converted as it is read. The yearly tax rate array comes from
			// passing the monthly array to Stride with a step of 12.
			InputArraysCollection = ((Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey"));yearDurationYearlyArray = new List<int?>(AsHelper.ToInt( 0)) ; yearDurationYearlyArray.AddRange(Enumerable.Repeat<int?>(new int?(), AsHelper.ToInt( 0)));yearDurationYearlyArray = ((List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "YearDurationYearlyArrayKey", yearDurationYearlyArray);attainedAgeYearlyArray = new List<int?>(AsHelper.ToInt( 0)) ; attainedAgeYearlyArray.AddRange(Enumerable.Repeat<int?>(new int?(), AsHelper.ToInt( 0)));attainedAgeYearlyArray = ((List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "AttainedAgeYearlyArrayKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "AttainedAgeYearlyArrayKey", attainedAgeYearlyArray);marginalTaxRateMonthlyArray = new List<double?>(AsHelper.ToInt( 0)) ; marginalTaxRateMonthlyArray.AddRange(Enumerable.Repeat<double?>(new double?(), AsHelper.ToInt( 0)));marginalTaxRateMonthlyArray = ((List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "MarginalTaxRateArrayKey"));marginalTaxRateYearlyArray = AsHelper.Stride(marginalTaxRateMonthlyArray, 12);AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "YearlyMarginalTaxRateArrayKey", marginalTaxRateYearlyArray);effectiveInsuredIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffIssueAgeKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "EffIssueAgeKey", effectiveInsuredIssueAge);effectiveAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffAdditionalCOIKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "EffAdditionalCOIKey", effectiveAdditionalCOI);effectivePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffPermTableRatingKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "EffPermTableRatingKey", effectivePermTableRating);premiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PremiumTaxRateKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "PremiumTaxRateKey", premiumTaxRate);PrimaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PrimaryBaseDefaultCOIKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "PrimaryBaseDefaultCOIKey", PrimaryBaseDefaultCOI);PrimaryBaseCoverageID = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PrimaryBaseCoverageIDKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "PrimaryBaseCoverageIDKey", PrimaryBaseCoverageID);SecondaryBaseDefaultCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SecondaryBaseDefaultCOIKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "SecondaryBaseDefaultCOIKey", SecondaryBaseDefaultCOI);SecondaryBaseCoverageID = System.Convert.ToString( AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SecondaryBaseCoverageIDKey"));AsHelper.CollectionSetValue(ScenariosOutputArraysCollection, "SecondaryBaseCoverageIDKey", SecondaryBaseCoverageID);contractGUID = System.Convert.ToString( NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));AllClientsTotalCoverageByClientArray = new Dictionary<string,object>();AllClientsGIBAmountByClientArray = new Dictionary<string, object>();AllClientsADBAmountByClientArray = new Dictionary<string, object>();colOfSegmentsData =((Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey"));
			List<FendeVan.Engine.Library.Dcl.SegmentDcl> listOfSegments = illusCtx.Policy.Segments;
			for (int i=0; i < listOfSegments.Count;i++)
			{
				OneSegmentObject = listOfSegments[i];
				// Only segments that belong to this contract contribute; every other entry in
				// illusCtx.Policy.Segments is skipped.
				if(System.Convert.ToString(AsHelper.GetProperty(OneSegmentObject,"PolicyGUID")) == contractGUID )
				{
					// Each per-segment lookup in colOfSegmentsData uses a key made of a prefix
					// plus the SegmentGUID, for example SegmentAmount_ followed by the GUID.
					SegmentGUID = System.Convert.ToString(AsHelper.GetProperty(OneSegmentObject,"SegmentGUID"));
					ProductCodeSegmentRefId = "SegmentProductCode_"+ SegmentGUID;
					ProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(colOfSegmentsData, ProductCodeSegmentRefId));
					InputAmountKey = "SegmentAmount_"+SegmentGUID;
					InputAmountDoubleVar = AsHelper.ToDouble(AsHelper.ItemAtIndex(colOfSegmentsData, InputAmountKey));
					SegmentClientGUIDArrayKey = "SegmentRolesGUIDArray_"+SegmentGUID;
					SegmentClientGUIDArrayColl = new List<string>(AsHelper.ToInt( 0)) ; SegmentClientGUIDArrayColl.AddRange(Enumerable.Repeat<string>(System.Convert.ToString( ""), AsHelper.ToInt( 0))) ;SegmentClientGUIDArrayColl = ((List<string>)AsHelper.ItemAtIndex(colOfSegmentsData, SegmentClientGUIDArrayKey));
					SegmentClientGUIDDataCollectionKey = "SegmentRolesDataCollection_"+SegmentGUID;
					SegmentClientGUIDDataCollection = ((Dictionary<string, object>)AsHelper.ItemAtIndex(colOfSegmentsData, SegmentClientGUIDDataCollectionKey));
					// A segment with any other product code is ignored entirely and adds nothing
					// to any of the three maps.
					if( ProductCode == VariableBase ||  ProductCode == VariableWL ||  ProductCode == VariableGIB ||  ProductCode == VariableADB ||  ProductCode == VariableWP )
					{
						int clientCount = SegmentClientGUIDArrayColl.Count;
						for (int i1 = 0; i1 < clientCount; i1++)
						{
							//Segment Amount For Match Client GUID
							string ClientGUIDRefId1 = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)SegmentClientGUIDArrayColl,i1));
							// The role array holds role ids. The client GUID itself is looked up
							// in the segment's role data under RoleClientGUID_ plus that id, so
							// two roles that point to one client feed the same total.
							string ClientGUIDRefId2 = "RoleClientGUID_"+ClientGUIDRefId1;
							string ClientGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentClientGUIDDataCollection,ClientGUIDRefId2 ));
							//Specific Client Total Amount Current Dictionary
							double TotalClientAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(AllClientsTotalCoverageByClientArray,ClientGUID ));
							if( ProductCode == VariableBase ||  ProductCode == VariableWL)
							{
								// Base and WL segments add their amount once: a running total of
								// 50000 plus a 100000 segment gives 150000.
								TotalClientAmount = TotalClientAmount + InputAmountDoubleVar;
							}
							if( ProductCode == VariableGIB)
							{
								string EffIssueAgeKey1 = "EffIssueAge_"+SegmentGUID;
								int EffectiveInsuredIssueAge2 = AsHelper.ToInt(AsHelper.ItemAtIndex(colOfSegmentsData,EffIssueAgeKey1));
								// A GIB segment adds twice its amount only when its own effective
								// issue age is at least 10. That age comes from colOfSegmentsData,
								// not from the policy-level effectiveInsuredIssueAge. At age 9 the
								// total is unchanged, but the GIB map is still written.
								if(EffectiveInsuredIssueAge2 >= 10)
								{
									TotalClientAmount = TotalClientAmount + (2 * InputAmountDoubleVar);
								}
								// This overwrites rather than adds, so when one client has several
								// GIB segments, the last one processed is kept.
								AsHelper.CollectionSetValue(AllClientsGIBAmountByClientArray,ClientGUID,InputAmountDoubleVar);
							}
							if( ProductCode == VariableADB)
							{
								// ADB amounts go only to their own map and never change the total
								// coverage.
								AsHelper.CollectionSetValue(AllClientsADBAmountByClientArray,ClientGUID,InputAmountDoubleVar);
							}
							if( ProductCode == VariableWP)
							{
								// WP also adds double its amount: a running total of 100000 with a
								// 5000 segment becomes 110000.
								TotalClientAmount = TotalClientAmount + (2 * InputAmountDoubleVar);
							}
							// The total is written back for every matched client, including
							// ADB-only ones, so such a client still gets an entry in the total
							// map.
							AsHelper.CollectionSetValue(AllClientsTotalCoverageByClientArray,ClientGUID,TotalClientAmount);
						}
					}
				}
			}
			// The maps are stored only after all segments have been processed, so each holds its
			// final values.
			AsHelper.CollectionSetValue(ScenariosOutputArraysCollection,"AllClientsTotalcoverageByClientKey",AllClientsTotalCoverageByClientArray);
			AsHelper.CollectionSetValue(ScenariosOutputArraysCollection,"AllClientsGIBAmountByClientKey",AllClientsGIBAmountByClientArray);
			AsHelper.CollectionSetValue(ScenariosOutputArraysCollection,"AllClientsADBAmountByClientKey",AllClientsADBAmountByClientArray);
			// The deposit modality is read from the nested InputArraysCollection, not the
			// top-level input collection, and is stored as a string.
			DepositModalityRefId = System.Convert.ToString((AsHelper.ItemAtIndex(InputArraysCollection,"DepositModalityKey")) );
			AsHelper.CollectionSetValue(ScenariosOutputArraysCollection,"DepositModalityKey",DepositModalityRefId);
			// Returns the same dictionary the caller passed in, now holding all the added entries.
			return ScenariosOutputArraysCollection;
		}
	}
}
