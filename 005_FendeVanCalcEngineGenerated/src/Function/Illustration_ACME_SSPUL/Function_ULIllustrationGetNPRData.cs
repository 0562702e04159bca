/*
 * Builds the mortality-table lookup that later NPR (net premium reserve) calculations read, and
 * stores it back into the illustration input dictionary under "MortalityDataCollectionKey". It
 * reads the segment data and product rules from the input, fetches one NPR calculation rules map,
 * and walks every base segment and then every term segment. For each segment it loads a mortality
 * table keyed by gender and premium basis. Juvenile segments also get a table for their juvenile
 * tobacco basis. Tables are cached in a local dictionary, so a gender/class pair shared by several
 * segments is fetched only once.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationGetNPRData
	{
	
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());
		
		public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection)
		{
			
			string strnullvalue = System.Convert.ToString("NA");
			string strguaranteedcostriders = System.Convert.ToString("04");
			System.Collections.Generic.Dictionary<string, object> ProductCalculationRulesMap = new System.Collections.Generic.Dictionary<string, object>();
			
			// Both the segment data and the product rules must already be in the input dictionary
			// under these keys, because the casts below assume dictionaries of string to object.
			System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection = (System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey"));
			ProductCalculationRulesMap = (System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey"));
			
			System.Collections.Generic.List<string> strbasesegmentcollection = new System.Collections.Generic.List<string>(AsHelper.ToInt(0)); strbasesegmentcollection.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			strbasesegmentcollection = (System.Collections.Generic.List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey"));
			
			System.Collections.Generic.List<string> strtermsegmentcollection = new System.Collections.Generic.List<string>(AsHelper.ToInt(0)); strtermsegmentcollection.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			strtermsegmentcollection = (System.Collections.Generic.List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, "TermSegmentsGUIDArrayKey"));
			
			// The new list copies the base GUIDs, so appending the term GUIDs extends this copy
			// and not the list held inside SegmentsDataCollection. The loop therefore sees base
			// segments first, then term segments.
			System.Collections.Generic.List<string> strsegmentcollection = new System.Collections.Generic.List<string>((System.Collections.Generic.IEnumerable<string>)strbasesegmentcollection);
			AsHelper.AppendTo(ref strsegmentcollection,strtermsegmentcollection);
			
			// Segments whose effective issue age is strictly below this limit are treated as
			// juvenile and get the extra tobacco-basis table further down.
			int intjuveniletobaccoissueagelimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
			
			//Mortality Table Processing
			System.Collections.Generic.Dictionary<string, object> mortalitytablecollection = new System.Collections.Generic.Dictionary<string, object>();
			System.DateTime? illustrationeffectivedate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
			string productshortname = System.Convert.ToString((AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey")));
			string NPRCalculationRulesMapKey = System.Convert.ToString("Dummy");
			// The rules map is fetched once with a fixed key and shared by every segment. It is
			// also placed into the output collection, so consumers of "MortalityDataCollectionKey"
			// find it next to the tables.
			System.Collections.Generic.Dictionary<string, object> NPRCalculationRulesMap = Function_ULIllustrationGetNPRCalculationRulesMap.Execute(illusCtx,NPRCalculationRulesMapKey);
			AsHelper.CollectionSetValue(mortalitytablecollection, "NPRCalculationRulesMapKey", NPRCalculationRulesMap);
			// Every mortality table fetched below uses this single description and varies only by
			// gender and class.
			string mortalitytabledescription = System.Convert.ToString(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "MortalityTableDescriptionFromMap"));
			
			SegmentsDataCollection = (System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey"));
			
			int intmaxsegmentloop = strsegmentcollection.Count;
			for (int IntCounter = 0; IntCounter < (intmaxsegmentloop); IntCounter++) {
				
				int intsegmentindex = IntCounter;
				// Each GUID is a suffix for the per-segment keys in SegmentsDataCollection, such
				// as "EffIssueAge_" plus the GUID.
				string strloopsegmentguid = System.Convert.ToString(AsHelper.ItemAtIndex(strsegmentcollection, intsegmentindex));
				
				string strissueagekey = string.Concat("EffIssueAge_", strloopsegmentguid);
				int intcurrentissueage = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, strissueagekey));
				
				string strgenderkey = string.Concat("EffGender_", strloopsegmentguid);
				string strcurrentgender = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, strgenderkey));
				
				string struwkey = string.Concat("EffTobaccoPremiumBasis_", strloopsegmentguid);
				string strcurrentunderwritingclass = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, struwkey));
				
				string strcurrentproductcode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, string.Concat("SegmentProductCode_", strloopsegmentguid)));
				
				// The cache key has the form "MortalityTableCollection_{gender}_{class}", so two
				// segments with the same gender and premium basis reuse one entry. Juvenile
				// tobacco codes share this key space too.
				string mortalitytablecollectionkey = string.Concat("MortalityTableCollection_", strcurrentgender, "_", strcurrentunderwritingclass);
				System.Collections.Generic.Dictionary<string, object> mortalitytablecollectiondata = (System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(mortalitytablecollection, mortalitytablecollectionkey));
				// A table is fetched only when the cache lookup comes back empty; otherwise the
				// table already stored for this key is kept.
				if ((AsHelper.IsEmpty(mortalitytablecollectiondata))) {
					mortalitytablecollectiondata = Function.Illustration_ACME_SSPUL.Function_ULIllustrationGetMortalityTable.Execute(illusCtx,mortalitytabledescription, strcurrentgender, strcurrentunderwritingclass);
					AsHelper.CollectionSetValue(mortalitytablecollection, mortalitytablecollectionkey, mortalitytablecollectiondata);
				}
				
				if ((intcurrentissueage < intjuveniletobaccoissueagelimit)) {
					
					string strcurrenttobaccoforrate = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
					// The base-level juvenile tobacco value is kept only when it is not "NA" and
					// the segment product code is "04". Example: product code "01" always takes
					// the value from the segment's own calculation rules map. Product code "04"
					// with a base value of "NA" also falls back to that map.
					if ((strcurrenttobaccoforrate == strnullvalue || strcurrentproductcode != strguaranteedcostriders)) {
						
						string strsummarycalculationrulesmapkey = string.Concat("ULSegmentCalculationRulesMap_", strloopsegmentguid);
						System.Collections.Generic.Dictionary<string, object> summarycalculationrulesmap = (System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(SegmentsDataCollection, strsummarycalculationrulesmapkey));
						
						strcurrenttobaccoforrate = System.Convert.ToString(AsHelper.ItemAtIndex(summarycalculationrulesmap, "JuvenileTobaccoForNPRFromMap"));
						
					}
					
					// The same cache-or-fetch pattern is applied with the juvenile tobacco basis
					// in place of the premium basis. For a given gender, this table may be the one
					// loaded above.
					mortalitytablecollectionkey = string.Concat("MortalityTableCollection_", strcurrentgender, "_", strcurrenttobaccoforrate);
					mortalitytablecollectiondata = (System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(mortalitytablecollection, mortalitytablecollectionkey));
					if ((AsHelper.IsEmpty(mortalitytablecollectiondata))) {
						mortalitytablecollectiondata = Function.Illustration_ACME_SSPUL.Function_ULIllustrationGetMortalityTable.Execute(illusCtx,mortalitytabledescription, strcurrentgender, strcurrenttobaccoforrate);
						AsHelper.CollectionSetValue(mortalitytablecollection, mortalitytablecollectionkey, mortalitytablecollectiondata);
					}
				}
				
			}
			
			// The input dictionary is modified in place and then returned, so the caller's
			// reference and the return value are the same object.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MortalityDataCollectionKey", mortalitytablecollection);
			
			return IllustrationInputDataCollection;
		}
	}
}
