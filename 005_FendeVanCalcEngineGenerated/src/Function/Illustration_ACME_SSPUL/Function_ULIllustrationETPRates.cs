/*
 * Loads the ETP rate maps for one insured from the AsRate table and stores them in the
 * illustration input collection. Execute reads the rate description, gender, tobacco basis, table
 * rating and first issue age from the nested "ETPsDataCollectionKey" map, and the juvenile issue
 * age limit from "ULProductCalculationRulesMapKey". It then runs one parameterised query for the
 * main tobacco basis and up to two more for the juvenile UL and term bases. Each run writes
 * "ETPRatesCollectionKey", "JuvBaseETPRatesCollectionKey" and "JuvTermETPRatesCollectionKey". The
 * juvenile base map falls back to the main map, and the term map reuses the base map or stays
 * empty.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
   
	/// <summary>
    /// The ETP Rates Calculation Function
	/// </summary>
	public static class Function_ULIllustrationETPRates
	{
		
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, and shared by every
		/// call. If the kernel cannot supply an IAsHelper, the type initializer throws, and every
		/// later use of the class fails with TypeInitializationException.
		/// </summary>
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());
		
		/// <summary>Executes the specified quote executation and context.</summary>
		/// <param name = "illusCtx">The Illustration Context Object.</param>
		/// <param name="IllustrationInputDataCollection">The Illustration Input Data Collection object.</param>
		/// <returns>The updated Illustration Input Data Collection.</returns>
		public static System.Collections.Generic.Dictionary<System.String, System.Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<System.String, System.Object> IllustrationInputDataCollection)
		{
			// Fixed values for conversions and option comparisons. Option codes are compared as
			// text, so every name here that holds "01" matches the same input, and "NA" is the
			// marker this method uses for a juvenile basis that needs no lookup of its own.
			double LV99999999Key =  AsHelper.ToDouble(999999999999l);
			int LInt1Key =  AsHelper.ToInt(1);
			double LNumber1Key =  AsHelper.ToDouble(1.000000d);
			double LNumber0Key =  AsHelper.ToDouble(0.000000d);
			int LInt0Key =  AsHelper.ToInt(0);
			int LIntN1Key =  AsHelper.ToInt(-1);
			double LNumberNegative1Key =  AsHelper.ToDouble(-1.000000d);
			string LOptionCHECKEDKey = System.Convert.ToString("CHECKED");
			string LOptionUNCHECKEDKey = System.Convert.ToString("UNCHECKED");
			bool LBoolTrueKey =  AsHelper.ToBool(true);
			bool LBoolFalseKey =  AsHelper.ToBool(false);
			string LOption01Key = System.Convert.ToString("01");
			string LOption00Key = System.Convert.ToString("00");
			int LInt1YearKey =  AsHelper.ToInt(1);
			int LInt0Month1Key =  AsHelper.ToInt(0);
			string LOptionNAKey = System.Convert.ToString("NA");
			double LNumberPiKey =  AsHelper.ToDouble(3.141592);
			int LInt2Key =  AsHelper.ToInt(2);
			string LOption01MortalityChargesKey = System.Convert.ToString("01");
			string LOption02MortalityRatesKey = System.Convert.ToString("02");
			string LOption01SexMaleKey = System.Convert.ToString("01");
			string LOption02SexFemaleKey = System.Convert.ToString("02");
			string LOption01RiskClassByLifeKey = System.Convert.ToString("01");
			string LOption03RiskClassByProductKey = System.Convert.ToString("03");
			string LOption01SmokerStatusByLifeKey = System.Convert.ToString("01");
			string LOption12SmokerStatusByProductKey = System.Convert.ToString("12");
			string LOptionT10Key = System.Convert.ToString("T10");
			string LOptionT10RPBKey = System.Convert.ToString("T10RPB");
			string LOptionT15Key = System.Convert.ToString("T15");
			string LOptionT20Key = System.Convert.ToString("T20");
			string LOptionT30Key = System.Convert.ToString("T30");
			string LOption01ETPKey = System.Convert.ToString("01");
			string LOption02ETPKey = System.Convert.ToString("02");
			string LOption03ETPKey = System.Convert.ToString("03");
			string LOption01BySegmentKey = System.Convert.ToString("01");
			string LOption03BySpecifiedAmountKey = System.Convert.ToString("03");
			string LOption02RegularETPKey = System.Convert.ToString("02");
			string LOption04DynamicSankofReconcilingETPKey = System.Convert.ToString("04");
			string LOption37DynamicAKEMatch10PayKey = System.Convert.ToString("37");
			string LOption01ScenarioTypeKey = System.Convert.ToString("01");
			string LOption35DMOAtIssueETPKey = System.Convert.ToString("35");
			string LOption20ACCIssuesDocumentedKey = System.Convert.ToString("20");
			string LOption07ETPEvaluationCalendarMonthsKey = System.Convert.ToString("07");
			string LOption00NoKey = System.Convert.ToString("00");
			string LOption01PolicyVersion1Key = System.Convert.ToString("01");
			string LOption02PolicyVersion2Key = System.Convert.ToString("02");
			string LOption01IllustrationModeForceMinimumKey = System.Convert.ToString("01");
			string LOption02IllustrationModeIllustrateCurrentKey = System.Convert.ToString("02");
			string LOption00ETPMNLYKey = System.Convert.ToString("00");
			string LOption11COIMortalityRateTableBasedonSmokerClass4KeepFlatKey = System.Convert.ToString("11");
			string LOption10COIMortalityRateTableBasedonRiskClass2PreferredNonSmokerKey = System.Convert.ToString("10");
			string LOption79ScaleKey = System.Convert.ToString("79");
			string LOption01RecreateAtPortfolioLevelKey = System.Convert.ToString("01");
			string LOption04RecreateAtLifeLevelKey = System.Convert.ToString("04");
			string LOption71MonthofDurationAtIssueKey = System.Convert.ToString("71");
			string LOption34ETStrategyIndicatorKey = System.Convert.ToString("34");
			string LOption01SeparateFundsDesignationKey = System.Convert.ToString("01");
			string LOption02CompositeFundsDesignationKey = System.Convert.ToString("02");
			string LOption03ReinsuranceFundsDesignationKey = System.Convert.ToString("03");
			string LOption04PremiumDepositFundDesignationKey = System.Convert.ToString("04");
			string LOption01ETCalculationRuleKey = System.Convert.ToString("01");
			string LOption02AlwaysRunDefintiveETCalculationKey = System.Convert.ToString("02");
			string LOption34ETPIndicatorKey = System.Convert.ToString("34");
			string LOption300CurrentSalesLoadByProductKey = System.Convert.ToString("300");
			string LOption341CurrentTEFRALoadByProductKey = System.Convert.ToString("341");
			string LOption301MaximumFirstYearSalesLoadByProductKey = System.Convert.ToString("301");
			string LOption340MaximumTEFRALoadByProductKey = System.Convert.ToString("340");
			string LOption701MaximumSalesRenewalLoadByProductKey = System.Convert.ToString("701");
			string LOption700CurrentSalesRenewalLoadByProductKey = System.Convert.ToString("700");
			string LOption3401MaximumTEFRALoadByBaseComponentKey = System.Convert.ToString("3401");
			string LOption3402MaximumTEFRALoadByRiderComponentKey = System.Convert.ToString("3402");
			string LOption3403MaximumTEFRALoadByScheduleKey = System.Convert.ToString("3403");
			string LOption131PremiumTaxRateKey = System.Convert.ToString("131");
			string LOption137CurrentDACTAXForSaleRenewalExpenseKey = System.Convert.ToString("137");
			string LOption520SCOLoadByProductKey = System.Convert.ToString("520");
			string LOption530AdministrationFeeByProductKey = System.Convert.ToString("530");
			string LOption700ETPLevel1Key = System.Convert.ToString("700");
			string LOption701ETPLevel2Key = System.Convert.ToString("701");
			string LOption01ETPEvaluationNumberOnlySpecifiedOncePerIllustrationKey = System.Convert.ToString("01");
			string LOption02ETPEvaluationNumberIncrementsEachTimeETPEvaluatedKey = System.Convert.ToString("02");
			string LOption01STOPRecalcAndBackoutKey = System.Convert.ToString("01");
			string LOption02STOPRecalcOnlyKey = System.Convert.ToString("02");
			string LOption03ETPLEVELAsToleranceKey = System.Convert.ToString("03");
			string LOption01DefaultColaKey = System.Convert.ToString("01");
			string LOption02DefaultFaceAmountKey = System.Convert.ToString("02");
			string LOption01PolicyLevelKey = System.Convert.ToString("01");
			string LOption02BaseComponentKey = System.Convert.ToString("02");
			string LOption03RiderSpecificLevelKey = System.Convert.ToString("03");
			string LOption04CombinedLevelIncludesBaseRidersKey = System.Convert.ToString("04");
			string LOption05FlatLevelNoBaseRidersKey = System.Convert.ToString("05");
			string LOption01CurrentKey = System.Convert.ToString("01");
			string LOption02MaximumKey = System.Convert.ToString("02");
			string LOption03CurrentAsFirstYearRenewalKey = System.Convert.ToString("03");
			string LOption04MaximumAsFirstYearRenewalKey = System.Convert.ToString("04");
			string LOption22IssueKey = System.Convert.ToString("22");
			string LOption34id34Key = System.Convert.ToString("34");
			string LOption75id75Key = System.Convert.ToString("75");
			string LOption76id76Key = System.Convert.ToString("76");
			string LOption77id77Key = System.Convert.ToString("77");
			string LOption78id78Key = System.Convert.ToString("78");
			string LOption08id08Key = System.Convert.ToString("08");
			string LOption80id80Key = System.Convert.ToString("80");
			string LOption01VendorQuoteFunctionalAreaKey = System.Convert.ToString("01");
			string LOption02ETPTrackerFunctionalAreaKey = System.Convert.ToString("02");
			int LModeArrayIndexKey =  AsHelper.ToInt(3);
			int LYearArrayIndexKey =  AsHelper.ToInt(1);
			int LMonthArrayIndexKey =  AsHelper.ToInt(2);
			// The direct cast throws InvalidCastException if this entry holds another type. The
			// reads below index into this map by fixed key names.
			System.Collections.Generic.Dictionary<System.String, System.Object> ETPsDataCollectionKey = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ETPsDataCollectionKey");
			string ETPRateDescriptionKey = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollectionKey, "ETPRateDescriptionKey"));
			string ETP_GenderKey = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollectionKey, "ETP_GenderKey"));
			string ETP_TobaccoPremiumBasisKey = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollectionKey, "ETP_TobaccoPremiumBasisKey"));
			System.Collections.Generic.List<System.Nullable<System.Int32>> ETP_UL_IssueAge_ArrayKey0 = new System.Collections.Generic.List<System.Nullable<System.Int32>>(AsHelper.ToInt(0));
			ETP_UL_IssueAge_ArrayKey0.AddRange(System.Linq.Enumerable.Repeat(default(System.Nullable<System.Int32>), AsHelper.ToInt(0)));
			System.Collections.Generic.List<System.Nullable<System.Int32>> ETP_UL_IssueAge_ArrayKey = (System.Collections.Generic.List<System.Nullable<System.Int32>>)AsHelper.ItemAtIndex(ETPsDataCollectionKey, "ETP_UL_IssueAge_ArrayKey");
			// Only the first entry of the issue age list is used, read at index LInt0Key (0), and
			// that age alone decides both juvenile checks below.
			int ETP_UL_IssueAgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_UL_IssueAge_ArrayKey,LInt0Key));
			System.Collections.Generic.Dictionary<System.String, System.Object> ULProductCalculationRulesMapKey = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ULProductCalculationRulesMapKey");
			// Upper bound for juvenile treatment: an issue age equal to or above this limit counts
			// as not juvenile.
			int LUL_JuvenileIssueAgeLimitKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey,"JuvenileIssueAgeLimitFromMap"));
			string ETP_UL_JuvenileTobaccoKey = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollectionKey, "ETP_UL_JuvenileTobaccoKey"));
			string ETP_TERM_JuvenileTobaccoKey = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollectionKey, "ETP_TERM_JuvenileTobaccoKey"));
			// The juvenile UL basis is replaced by "NA" when the insured is not juvenile, or when
			// it equals the main tobacco basis, because a query with the same parameters would
			// return the same rows as the main query. Example: limit 18 and age 20 give "NA"; age
			// 10 with juvenile basis "A" and main basis "B" keeps "A".
			if(ETP_UL_IssueAgeKey >=  LUL_JuvenileIssueAgeLimitKey || ETP_UL_JuvenileTobaccoKey == ETP_TobaccoPremiumBasisKey)
			{
				ETP_UL_JuvenileTobaccoKey = LOptionNAKey;
			}
			// The same rule is applied to the term juvenile basis on its own, so the UL and term
			// bases can come out differently, one "NA" and the other not.
			if(ETP_UL_IssueAgeKey >=  LUL_JuvenileIssueAgeLimitKey || ETP_TERM_JuvenileTobaccoKey == ETP_TobaccoPremiumBasisKey)
			{
				ETP_TERM_JuvenileTobaccoKey = LOptionNAKey;
			}
			double ETP_TableRatingKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollectionKey, "ETP_TableRatingKey"));
			// Criteria4 is matched as whole-number text of the rating times 100, so a rating of
			// 1.5 becomes 150 and then "150". The exact text depends on AsHelper's ToInteger and
			// ToText.
			string ETP_TableRating_TextKey =  AsHelper.ToText(AsHelper.ToInteger(ETP_TableRatingKey * 100));
			System.Collections.Generic.Dictionary<System.String, System.Object> ETPRatesCollectionKey = new System.Collections.Generic.Dictionary<System.String, System.Object>();
			System.Collections.Generic.Dictionary<System.String, System.Object> JuvBaseETPRatesCollectionKey = new System.Collections.Generic.Dictionary<System.String, System.Object>();
			// The term map is stored as this empty dictionary when the term juvenile basis is
			// "NA". The other two maps are replaced before they are stored.
			System.Collections.Generic.Dictionary<System.String, System.Object> JuvTermETPRatesCollectionKey = new System.Collections.Generic.Dictionary<System.String, System.Object>();
			// Main rate lookup. The first selected column joins RateDescription, Criteria3 and
			// IntegerCriteria with underscores, such as "D_A_45", and the second is Rate. Rows are
			// filtered by description, gender (Criteria1), main tobacco basis (Criteria2) and
			// table rating text (Criteria4). All values are passed as SQL parameters rather than
			// spliced into the text. Under SQL Server's default settings, a NULL Criteria3 makes
			// the joined column NULL.
			ETPRatesCollectionKey = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.ISqlHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate " +
							"WHERE RateDescription = @ETPRateDescription AND Criteria1 = @ETP_Gender AND " +
							"Criteria2 = @ETP_TobaccoPremiumBasis AND Criteria4 = @ETP_TableRating_Text",
							new System.Data.SqlClient.SqlParameter("ETPRateDescription", ETPRateDescriptionKey),
							new System.Data.SqlClient.SqlParameter("ETP_Gender", ETP_GenderKey),
							new System.Data.SqlClient.SqlParameter("ETP_TobaccoPremiumBasis", ETP_TobaccoPremiumBasisKey),
							new System.Data.SqlClient.SqlParameter("ETP_TableRating_Text", ETP_TableRating_TextKey));
			// This is stored before the juvenile steps because the juvenile base map is seeded by
			// reading this entry back.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection,"ETPRatesCollectionKey",ETPRatesCollectionKey);
			// Default for the juvenile base map: whatever was just stored for the main rates. It
			// stays in place when the UL juvenile basis is "NA".
			JuvBaseETPRatesCollectionKey = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ETPRatesCollectionKey");
			// A separate query runs only when a distinct juvenile UL basis survived the checks
			// above. It uses the same key layout and filters as the main query except for
			// Criteria2.
			if(ETP_UL_JuvenileTobaccoKey != LOptionNAKey)
			{
				JuvBaseETPRatesCollectionKey = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.ISqlHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate " +
							"WHERE RateDescription = @ETPRateDescription AND Criteria1 = @ETP_Gender AND " +
							"Criteria2 = @ETP_UL_JuvenileTobaccoPremiumBasis AND Criteria4 = @ETP_TableRating_Text",
							new System.Data.SqlClient.SqlParameter("ETPRateDescription", ETPRateDescriptionKey),
							new System.Data.SqlClient.SqlParameter("ETP_Gender", ETP_GenderKey),
							new System.Data.SqlClient.SqlParameter("ETP_UL_JuvenileTobaccoPremiumBasis", ETP_UL_JuvenileTobaccoKey),
							new System.Data.SqlClient.SqlParameter("ETP_TableRating_Text", ETP_TableRating_TextKey));
			}
			// This is stored before the term step, because that step may reuse this map instead of
			// querying.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection,"JuvBaseETPRatesCollectionKey",JuvBaseETPRatesCollectionKey);
			if(ETP_TERM_JuvenileTobaccoKey != LOptionNAKey)
			{
				// When the term and UL juvenile bases are equal, the stored base map is reused
				// without another query. If the UL basis is "NA" but the term basis is not, they
				// differ and the term query runs.
				if(ETP_TERM_JuvenileTobaccoKey == ETP_UL_JuvenileTobaccoKey)
				{
					JuvTermETPRatesCollectionKey = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"JuvBaseETPRatesCollectionKey");
				}
				if(ETP_TERM_JuvenileTobaccoKey != ETP_UL_JuvenileTobaccoKey)
				{
					// Term juvenile query, with the term basis as Criteria2. The two tests on the
					// bases are complementary, so exactly one of them runs whenever the term basis
					// is not "NA".
					JuvTermETPRatesCollectionKey = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.ISqlHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate " +
					"WHERE RateDescription = @ETPRateDescription AND Criteria1 = @ETP_Gender AND " +
					"Criteria2 = @ETP_TERM_JuvenileTobaccoPremiumBasis AND Criteria4 = @ETP_TableRating_Text",
					new System.Data.SqlClient.SqlParameter("ETPRateDescription", ETPRateDescriptionKey),
					new System.Data.SqlClient.SqlParameter("ETP_Gender", ETP_GenderKey),
					new System.Data.SqlClient.SqlParameter("ETP_TERM_JuvenileTobaccoPremiumBasis", ETP_TERM_JuvenileTobaccoKey),
					new System.Data.SqlClient.SqlParameter("ETP_TableRating_Text", ETP_TableRating_TextKey));
				}
			}
			// Always written, so this key exists even when no term juvenile rates apply; in that
			// case it holds the empty map.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection,"JuvTermETPRatesCollectionKey",JuvTermETPRatesCollectionKey);
			// Returns the same dictionary the caller passed in, now holding the three rate-map
			// entries.
			return IllustrationInputDataCollection;
		}
	}
}
