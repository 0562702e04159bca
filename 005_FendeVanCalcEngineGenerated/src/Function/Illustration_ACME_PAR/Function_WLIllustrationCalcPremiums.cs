/*
 * Calculates the premiums for one policy's illustration by running a set of per-product premium
 * functions over three shared dictionaries of segment, role and premium data. When the solve type
 * is "02" it walks the policy's segments and roles, writes per-segment and per-role values under
 * keys ending in each GUID, and sends each segment to its premium or rate function by product
 * code. When the solve type is "01" it reuses what that pass stored to recompute the base premium
 * and any adjusted rider segments. In every case it then runs the triggered rider premiums, the
 * total premium and the death benefit totals, and returns the premium dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR		
{
	public static class Function_WLIllustrationCalcPremiums
	{
		
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call to Execute for all conversions and dictionary reads and writes.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

				
		/// <summary>
		/// Each called premium function returns a dictionary that replaces the local
		/// PremiumsDataCollection, so every later step and the caller work with whatever the most
		/// recent function returned. SegmentsDataCollection and RolesDataCollection are written in
		/// place and carry state from an init-solve call to a later call.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,object> Execute(IllustrationContext illusCtx, 
			string PolicyGUID,
			Nullable<DateTime> IllustrationEffectiveDate,
			System.Collections.Generic.Dictionary<string,object> SegmentsDataCollection,
			System.Collections.Generic.Dictionary<string,object> RolesDataCollection,
			System.Collections.Generic.Dictionary<string,object> PremiumsDataCollection)
		{

			// Codes below are compared with string ==, which is ordinal equality, so "04" matches
			// only "04" and never "4". The product-code branches further down use ten distinct
			// codes, so each segment goes to at most one premium function.
			double CO_MaxNumberLives = AsHelper.ToDouble(999999999999L);
			int CO_One = AsHelper.ToInt(1);
			double CO_One_float = AsHelper.ToDouble(1);
			double	CO_SumTotal = AsHelper.ToDouble(0);
			int	CO_Zero = AsHelper.ToInt(0);
			int	CO_MinusOne = AsHelper.ToInt(-1);
			double	CO_MinusOne_float = AsHelper.ToDouble(-1.0);
			string CO_SummaryRider_IndicatorChecked = System.Convert.ToString("CHECKED");
			string CO_SummaryRider_IndicatorUnChecked = System.Convert.ToString("UNCHECKED");
			bool CO_True = AsHelper.ToBool(true);
			bool CO_False = AsHelper.ToBool(false);
			string CO_ElementType_PrimaryInsured = System.Convert.ToString("01");
			string CO_ElementType_Owner = System.Convert.ToString("00");
			int CO_BaseAmountRecordYES = AsHelper.ToInt(1);
			int CO_BaseAmountRecordNO = AsHelper.ToInt(0);
			string CO_Assumptions_Null = System.Convert.ToString("NA");
			double CO_PI = AsHelper.ToDouble(3.141592);
			int CO_ResultsIllustrationType = AsHelper.ToInt(2);
			string CO_InitFlag_Clear = System.Convert.ToString("01");
			string CO_InitFlag_Initialize = System.Convert.ToString("02");
			string CO_BuildBaseFlag_Yes = System.Convert.ToString("01");
			string CO_BuildBaseFlag_No = System.Convert.ToString("03");
			string CO_UIAction_Yes = System.Convert.ToString("01");
			string CO_UIAction_No = System.Convert.ToString("12");
			string CO_SackName = System.Convert.ToString("99");
			string CO_SegmentType_BaseT10 = System.Convert.ToString("T10");
			string CO_SegmentType_BaseT10RPB = System.Convert.ToString("T10RPB");
			string CO_SegmentType_BaseT15 = System.Convert.ToString("T15");
			string CO_SegmentType_BaseT20 = System.Convert.ToString("T20");
			string CO_SegmentType_BaseT30 = System.Convert.ToString("T30");
			string CO_SolveType_Default = System.Convert.ToString("01");
			string CO_SolveType_InitSolve = System.Convert.ToString("02");
			string CO_SolveType_AdjustableSolve = System.Convert.ToString("03");
			string CO_SolveType_Post = System.Convert.ToString("01");
			string CO_SolveType_Default_PayNoPrem = System.Convert.ToString("03");
			string CO_SolveType_Default_PayPrem = System.Convert.ToString("02");
			string CO_SolveType_Default_NoPayPrem = System.Convert.ToString("04");
			string CO_SolveType_Default_NoPayNoPrem = System.Convert.ToString("00");
			int CO_ManuallyAdjustedCoverageAmountPercentChangeTolerance = AsHelper.ToInt(100);
			int CO_NoLapseVoyage_BaseMinAge_Males_TenOrLess = AsHelper.ToInt(85);
			int CO_NoLapseVoyage_BaseMinAge_Males_FifteenAndHigher = AsHelper.ToInt(70);
			int CO_NoLapseVoyage_BaseMinAge_NonMales = AsHelper.ToInt(70);
			int CO_NoLapseVoyage_BaseMaxAge_AllIssueAges_AllIssueAmount = AsHelper.ToInt(20);
			int CO_NoLapseVoyage_BaseMinAge_NonMales_RPB = AsHelper.ToInt(55);
			int CO_NoLapseVoyage_BaseMinAge_AllLives_RPB = AsHelper.ToInt(10);
			int CO_TermWaiver_BaseMinAge_Males = AsHelper.ToInt(60);
			int CO_TermWaiver_BaseMinAge_NonMales = AsHelper.ToInt(60);
			int CO_TermWaiver_BaseMaxAge = AsHelper.ToInt(70);
			int CO_WholelifeWaiver_BaseMinAge = AsHelper.ToInt(70);
			int CO_WholelifeWaiver_BaseMaxAge = AsHelper.ToInt(25);
			int CO_BaseProduct_T10_MaxIssueAge_MaleNonTobacco = AsHelper.ToInt(17);
			int CO_BaseProduct_T10_MaxIssueAge_NonMaleOr1FTobacco = AsHelper.ToInt(18);
			int CO_BaseProduct_T10_MaxIssueAge_1FNonTobacco = AsHelper.ToInt(16);
			int CO_BaseProduct_T10_MinIssueAge = AsHelper.ToInt(0);
			double CO_RateFactor_Decline = AsHelper.ToDouble(1.035);
			int CO_RateFactor_Limit = AsHelper.ToInt(8);
			double CO_InflationRate_Default = AsHelper.ToDouble(0.09);
			string CO_ProductCode_WL = System.Convert.ToString("37");
			string CO_ProductCode_NLV = System.Convert.ToString("01");
			string CO_ProductCode_TLW = System.Convert.ToString("35");
			string CO_ProductCode_TWC = System.Convert.ToString("20");
			string CO_ProductCode_MPUL = System.Convert.ToString("07");
			string CO_Smoke_Default = System.Convert.ToString("00");
			string CO_Smoke_1FPremTable = System.Convert.ToString("01");
			string CO_Smoke_0FPremTable = System.Convert.ToString("02");
			string CO_Smoke_SmokerNoIncrease = System.Convert.ToString("00");
			string CO_Smoke_SmokerPremimIncrease = System.Convert.ToString("01");
			string CO_Smoke_NonSmokerPremimIncrease = System.Convert.ToString("02");
			string CO_Smoke_SmokerPremimIncreaseFemale = System.Convert.ToString("00");
			string CO_RiderAmortizationFlag_Yes = System.Convert.ToString("04");
			string CO_ProductCode_TDB = System.Convert.ToString("71");
			string CO_ProductCode_CTB = System.Convert.ToString("34");
			string CO_ProductType_RawCoverage = System.Convert.ToString("01");
			string CO_ProductType_EnhancementCoverage = System.Convert.ToString("02");
			string CO_ProductType_SpousalLife = System.Convert.ToString("03");
			string CO_ProductType_ChildLife = System.Convert.ToString("04");
			string CO_Rider_Status_Inforce = System.Convert.ToString("04");
			string CO_ProductCode_ROPD = System.Convert.ToString("22");
			string CO_ProductCode_ADB = System.Convert.ToString("34");
			string CO_ProductCode_PBR = System.Convert.ToString("75");
			string CO_ProductCode_TDBCOIRate = System.Convert.ToString("76");
			string CO_ProductCode_OWBCOIRate = System.Convert.ToString("77");
			string CO_ProductCode_ROPDCOIRate = System.Convert.ToString("78");
			string CO_ProductCode_CTBCOIRate = System.Convert.ToString("08");
			string CO_ProductCode_GIB = System.Convert.ToString("80");
			string CO_ProductCode_BVPB = System.Convert.ToString("71");
			double CO_100Factor = AsHelper.ToDouble(100.0);
			string CO_ProductPremiumType_RegularPremium = System.Convert.ToString("01");
			string CO_ProductPremiumType_SinglePremium = System.Convert.ToString("02");
			string CO_ProductPremiumType_NoLapse = System.Convert.ToString("03");
			string CO_SegmentStatus_Inforce = System.Convert.ToString("01");
			string CO_SegmentStatus_Terminated = System.Convert.ToString("02");
			string CO_SegmentStatus_HaltPayment = System.Convert.ToString("03");
			string CO_SegmentPremiumFlag_PayPremiumNoLapse = System.Convert.ToString("04");
			string CO_SegmentPremiumFlag_Other = System.Convert.ToString("05");
			string CO_Modal_Annual = System.Convert.ToString("52");
			string CO_Modal_Monthly = System.Convert.ToString("53");
			string CO_ModalFactor_PremiumToggle_Annual = System.Convert.ToString("520");
			string CO_ModalFactor_PremiumToggle_Monthly = System.Convert.ToString("530");
			string CO_ModalFactor_NoLapseToggle_Annual_FrequencyCode0_PreferredLives = System.Convert.ToString("161");
			string CO_ModalFactor_NoLapseToggle_Annual_FrequencyCode0_AllOtherLives = System.Convert.ToString("162");
			string CO_ModalFactor_NoLapseToggle_Annual_FrequencyCode1_AllLives = System.Convert.ToString("163");
			string CO_ModalFactor_NoLapseToggle_NoPay_AllLives = System.Convert.ToString("164");
			string CO_ModalFactor_NoLapseToggle_Monthly = System.Convert.ToString("1618");
			string CO_ElementType_Credit = System.Convert.ToString("06");
			string CO_ElementType_Charge = System.Convert.ToString("07");
			string CO_ElementType_Withdrawal = System.Convert.ToString("08");
			string CO_ElementType_Deposit = System.Convert.ToString("09");
			string CO_TransactionType_TransferIn = System.Convert.ToString("01");
			string CO_TransactionType_TransferOut = System.Convert.ToString("02");
			string CO_TransactionType_Withdrawal = System.Convert.ToString("03");
			string CO_TransactionType_Deposit = System.Convert.ToString("04");
			string CO_TransactionType_Other = System.Convert.ToString("05");

			int ADB_Trigger = AsHelper.ToInt(0);
			int GIBTrigger = AsHelper.ToInt(11);
			// Picks the mode: "02" builds all segment and role data from the policy, "01"
			// recomputes from data stored by an earlier "02" call, and any other value skips both
			// branches, leaving all three triggers at zero.
			string SolveTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey"));

			int TDBTrigger = CO_Zero;
			int OWBTrigger = CO_Zero;
			int ROPDTrigger = CO_Zero;

			if (SolveTypeKey == CO_SolveType_InitSolve) {
				// Both lists cover the whole policy and are created once, before the segment loop.
				// Enumerable.Repeat with a count of zero adds nothing, so they start empty.
				List<string> PolicySegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));//The list would be having actual Segments GUIDs
				PolicySegmentsGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
				List<string> ClientsGUIDArray = new List<string>(AsHelper.ToInt(0));
				ClientsGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));

				// Only segments whose PolicyGUID equals the requested one are processed. Every
				// value read from a segment is stored under a name plus "_" plus the SegmentGUID,
				// for example "SegmentAmount_" followed by the GUID.
				foreach (var SegmentData in illusCtx.Policy.Segments)
				{

					string SegmentData_PolicyGUID = System.Convert.ToString(AsHelper.GetProperty(SegmentData, "PolicyGUID"));
					if (SegmentData_PolicyGUID == PolicyGUID)
					{

					
					string SegmentGUID = System.Convert.ToString(AsHelper.GetProperty(SegmentData, "SegmentGUID"));
					AsHelper.AppendTo(ref PolicySegmentsGUIDArray, SegmentGUID);
					string SegmentData_ProductCode = System.Convert.ToString(AsHelper.GetProperty(SegmentData, "ProductCode"));
					string SegmentProductCodeKey = "SegmentProductCode_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentProductCodeKey, SegmentData_ProductCode);
					// The issue date is kept as a nullable local because each role's issue age
					// below is measured against it.
					DateTime? SegmentData_IssueDate1 = AsHelper.ConvertToDateTime(AsHelper.GetProperty(SegmentData, "SegmentIssueDate"));
					string SegmentIssueDateKey1 = "SegmentIssueDate_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentIssueDateKey1, SegmentData_IssueDate1);
					string SegmentData_LivesType = System.Convert.ToString(AsHelper.GetProperty(SegmentData, "LivesType"));
					string SegmentLivesTypeKey = "SegmentLivesType_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentLivesTypeKey, SegmentData_LivesType);
					string SegmentData_ShortName = System.Convert.ToString(AsHelper.GetProperty(SegmentData, "SegmentShortName"));
					string SegmentShortNameKey = "SegmentShortName_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentShortNameKey, SegmentData_ShortName);
					double SegmentData_Amount = AsHelper.ToDouble(AsHelper.GetProperty(SegmentData, "SegmentAmount"));
					string SegmentAmountKey = "SegmentAmount_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmountKey, SegmentData_Amount);
					DateTime? ExpiryDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(SegmentData, "SegmentExpiryDate"));
					string SegmentExpiryDateKey = "SegmentExpiryDate_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentExpiryDateKey, ExpiryDate);

					// Per-segment lists, rebuilt for each segment. The repeat count is zero, so
					// the "''" placeholder is never actually added.
					List<string> SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0));//The list would be having actual Role owners GUIDs
					SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString("''"), AsHelper.ToInt(0)));
					List<string> SegmentRolesGUIDArray = new List<string>(AsHelper.ToInt(0));//The list would be having actual Role GUIDs
					SegmentRolesGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString("''"), AsHelper.ToInt(0)));

					// Every role on the policy is scanned for each segment, so a policy with S
					// segments and R roles makes S×R passes.
					foreach (var roleData in illusCtx.Policy.Roles)
					{
                        Dictionary<string, object> RoleConditions = new Dictionary<string, object>() { { "SegmentGUID", SegmentGUID } };
                        // The condition helper is resolved from the kernel on every role. A role
                        // whose SegmentGUID condition tests false is skipped, and the string
                        // comparison just below checks the same match again.
                        if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(RoleConditions, roleData)) continue;
var RoleData_SegmentGUID = System.Convert.ToString(AsHelper.GetProperty(roleData, "SegmentGUID"));
						if (RoleData_SegmentGUID == SegmentGUID)
						{
						string RoleGUID = System.Convert.ToString(AsHelper.GetProperty(roleData, "RoleGUID"));
						string RoleData_RoleType = System.Convert.ToString(AsHelper.GetProperty(roleData, "RoleCode"));

						string RoleData_ClientGUID = System.Convert.ToString(AsHelper.GetProperty(roleData, "ClientGUID"));
						// Roles with code "01" only add their client GUID to the segment's owner
						// list. Every other role code gets its full data stored and its RoleGUID
						// added to the segment's role list, which later feeds the effective-value
						// and premium functions.
						if ((RoleData_RoleType == CO_ProductCode_NLV))
							AsHelper.AppendTo(ref SegmentOwnersGUIDArray, RoleData_ClientGUID);

						if ((RoleData_RoleType != CO_ProductCode_NLV))
						{
							string RoleClientGUIDKey = "RoleClientGUID_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RoleClientGUIDKey,  RoleData_ClientGUID);
							AsHelper.AppendTo(ref SegmentRolesGUIDArray, RoleGUID);
							DateTime? RoleData_Birthday = AsHelper.ConvertToDateTime(AsHelper.GetProperty(roleData, "DateOfBirth"));

							string DateOfBirthKey = "DateOfBirth_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, DateOfBirthKey, RoleData_Birthday);

							// Issue age is measured from the birth date to this segment's issue
							// date, so the same client can carry different ages on segments issued
							// on different dates.
							int RoleData_Age = Function_CalculateAge.Execute(illusCtx, RoleData_Birthday,  SegmentData_IssueDate1, CO_TransactionType_TransferIn);
							string RoleIssueAgeKey = "RoleIssueAge_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RoleIssueAgeKey, RoleData_Age);

							string RoleData_Gender = System.Convert.ToString(AsHelper.GetProperty(roleData, "Gender"));

                            string RoleGenderKey = "RoleGender_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RoleGenderKey, RoleData_Gender);

							string TobaccoPremiumBasisKey = System.Convert.ToString(AsHelper.GetProperty(roleData, "TobaccoPremiumBasis"));
							string RoleTobaccoPremiumBasisKey = "RoleTobaccoPremiumBasis_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RoleTobaccoPremiumBasisKey, TobaccoPremiumBasisKey);

							string RoleData_UnderwritingClass = System.Convert.ToString(AsHelper.GetProperty(roleData, "UnderwritingClass"));
							string RoleUnderwritingClassKey = "RoleUnderwritingClass_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RoleUnderwritingClassKey, RoleData_UnderwritingClass);

							/*PTP and FE*/
							double PermTableRating = AsHelper.ToDouble(AsHelper.GetProperty(roleData, "PermTableRating"));
							string RolePermTableRatingKey = "RolePermTableRating_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RolePermTableRatingKey, PermTableRating);

							double PermFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(roleData, "PermFlatExtraAmt"));
							string RolePermFlatExtraAmtKey = "RolePermFlatExtraAmt_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RolePermFlatExtraAmtKey, PermFlatExtraAmt);

							double TempFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(roleData, "TempFlatExtraAmt"));

							string RoleTempFlatExtraAmtKey = "RoleTempFlatExtraAmt_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RoleTempFlatExtraAmtKey, TempFlatExtraAmt);

							DateTime? TempFlatExtraStartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(roleData, "TempFlatExtraStartDate"));

							string RoleTempFlatExtraStartDateKey = "RoleTempFlatExtraStartDate_" + RoleGUID;
							AsHelper.CollectionSetValue(RolesDataCollection, RoleTempFlatExtraStartDateKey, TempFlatExtraStartDate);

							DateTime? TempFlatExtraEndDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(roleData, "TempFlatExtraEndDate"));
							string RoleTempFlatExtraEndDateKey = "RoleTempFlatExtraEndDate_" + RoleGUID;

							AsHelper.CollectionSetValue(RolesDataCollection, RoleTempFlatExtraEndDateKey, TempFlatExtraEndDate);

								/*End*/
						}



						// Deduplicates clients across all segments and roles, owners included. The
						// GUID is appended only when the Exists result converts to zero, so a
						// client holding roles on three segments is listed once.
						int ClientGUIDexistBasedOnindex = AsHelper.ToInt(AsHelper.Exists(ClientsGUIDArray, RoleData_ClientGUID));
						if (ClientGUIDexistBasedOnindex == CO_SumTotal)
							AsHelper.AppendTo(ref ClientsGUIDArray, RoleData_ClientGUID);
						}
					}




					// Both policy-wide lists are stored again after each matching segment, so
					// these entries end up holding the lists as they stand after the last matching
					// segment.
					AsHelper.CollectionSetValue(SegmentsDataCollection, "SegmentsGUIDArrayKey", PolicySegmentsGUIDArray);
					AsHelper.CollectionSetValue(SegmentsDataCollection, "ClientsGUIDArrayKey", ClientsGUIDArray);
					string SegmentOwnersGUIDArrayKey = "SegmentOwnersGUIDArray_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentOwnersGUIDArrayKey, SegmentOwnersGUIDArray);
					string SegmentRolesGUIDArrayKey = "SegmentRolesGUIDArray_" + SegmentGUID;

					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentRolesGUIDArrayKey, SegmentRolesGUIDArray);

					// The four effective values are derived from the roles collected just above.
					// They must run after the role loop, because they read the RolesDataCollection
					// entries it wrote. They are stored before the premium functions below receive
					// SegmentsDataCollection.
					double EffectivePermFlatExtraAmt = Function_WLIllustrationCalcEffPermFlatExtraAmt.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection);
					string EffPermFlatExtraAmtKey = "EffPermFlatExtraAmt_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, EffPermFlatExtraAmtKey, EffectivePermFlatExtraAmt);

					string SegmentRolesGenderKey = Function_WLIllustrationCalcEffGender.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection);
					string EffGenderKey = "EffGender_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, EffGenderKey, SegmentRolesGenderKey);

					int SegmentRolesAgeKey = Function_WLIllustrationCalcEffIssueAge.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection, IllustrationEffectiveDate, SegmentData_LivesType);
					string EffIssueAgeKey = "EffIssueAge_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, EffIssueAgeKey, SegmentRolesAgeKey);

					string SegmentRolesTobaccoStatusKey = Function_WLIllustrationCalcEffTobacco.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection);
					string EffTobaccoPremiumBasisKey = "EffTobaccoPremiumBasis_" + SegmentGUID;
					AsHelper.CollectionSetValue(SegmentsDataCollection, EffTobaccoPremiumBasisKey, SegmentRolesTobaccoStatusKey);

					// Product code "04" marks the base segment. Its GUID is saved so a later "01"
					// call can find it again.
					if (SegmentData_ProductCode == CO_Rider_Status_Inforce)
					{
						AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentGUIDKey", SegmentGUID);
						// base segment including any manually adjusted face amounts will be given to the WL function for calculation of the Initial premium
						// change/update total requested coverage in the data collection object

						AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCoverageAmountKey", SegmentData_Amount);



						// Total coverage is recorded before the enhancement is removed. For
						// example, a 500000 segment with a 100000 requested enhancement stores
						// 500000 as TotalCoverageAmountKey, and SegmentAmount_ becomes 400000
						// before the base premium is calculated.
						double CI_RequestedEnhancementAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "RequestedEnhancementAmountKey"));
						SegmentData_Amount = SegmentData_Amount - CI_RequestedEnhancementAmount;
						AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmountKey, SegmentData_Amount);

						// Receives the reduced base amount through SegmentsDataCollection under
						// the same SegmentAmount_ key.
						PremiumsDataCollection = Function_WLIllustrationCalcBasePremium.Execute(illusCtx, SegmentGUID,  SegmentRolesGUIDArray, IllustrationEffectiveDate, RolesDataCollection, PremiumsDataCollection, SegmentsDataCollection);

						// Min and max coverage are written after the base premium returns, so they
						// land on the dictionary that function handed back.
						double WL_MinimumCoverageAmount = AsHelper.ToDouble(AsHelper.GetProperty(SegmentData, "MinCovAmt"));

						double WL_MaximumCoverageAmount = AsHelper.ToDouble(AsHelper.GetProperty(SegmentData, "MaxCovAmt"));

						AsHelper.CollectionSetValue(PremiumsDataCollection, "MinCovAmtKey", WL_MinimumCoverageAmount);

						AsHelper.CollectionSetValue(PremiumsDataCollection, "MaxCovAmtKey", WL_MaximumCoverageAmount);
					}

					// Segments with code "08" or "80" both go to the term premium function.
					if (SegmentData_ProductCode == CO_ProductCode_CTBCOIRate || SegmentData_ProductCode == CO_ProductCode_GIB) {
						PremiumsDataCollection = Function_WLIllustrationCalcTermPremium.Execute(illusCtx, SegmentGUID, SegmentRolesGUIDArray, IllustrationEffectiveDate, RolesDataCollection, PremiumsDataCollection, SegmentsDataCollection);

					}
					if (SegmentData_ProductCode == CO_ProductCode_ADB)
					{

						PremiumsDataCollection = Function_WLIllustrationCalcADBPremium.Execute(illusCtx, SegmentGUID,  SegmentRolesGUIDArray, IllustrationEffectiveDate, RolesDataCollection, PremiumsDataCollection, SegmentsDataCollection);

					}

					if (SegmentData_ProductCode == CO_ProductCode_ROPD)
					{


						// Product code "22" is sent to the CTB premium function, which receives no
						// role list.
						PremiumsDataCollection = Function_WLIllustrationCalcCTBPremium.Execute(illusCtx, SegmentGUID,  IllustrationEffectiveDate, PremiumsDataCollection, SegmentsDataCollection);

					}

					if (SegmentData_ProductCode == CO_ProductCode_PBR)
					{


						PremiumsDataCollection = Function_WLIllustrationCalcGIBPremium.Execute(illusCtx, SegmentGUID,  IllustrationEffectiveDate, PremiumsDataCollection, SegmentsDataCollection);

					}

					if (SegmentData_ProductCode == CO_ProductCode_ROPDCOIRate)
					{


						PremiumsDataCollection = Function_WLIllustrationCalcBVPBPremium.Execute(illusCtx, SegmentGUID,  IllustrationEffectiveDate, PremiumsDataCollection, SegmentsDataCollection);


					}
					/*COI*/

					if ((SegmentData_ProductCode == CO_ProductCode_TDBCOIRate)) {


						// The premium for this rider is computed once after the loop. Here only
						// its rate is calculated and the trigger is raised.
						TDBTrigger = CO_One;

						PremiumsDataCollection = Function_WLIllustrationCalcTDBCOIRate.Execute(illusCtx, SegmentGUID, PremiumsDataCollection, SegmentRolesGUIDArray, IllustrationEffectiveDate,  RolesDataCollection, SegmentsDataCollection);

					}

					if ((SegmentData_ProductCode == CO_ProductCode_OWBCOIRate)) {

						OWBTrigger = CO_One;

						PremiumsDataCollection = Function_WLIllustrationCalcOWBCOIRate.Execute(illusCtx, SegmentGUID, PremiumsDataCollection, SegmentRolesGUIDArray, IllustrationEffectiveDate,  RolesDataCollection, SegmentsDataCollection);

					}

					// Code "71" raises the ROPD trigger. The trigger is written into the premium
					// dictionary first, because the rate function that follows receives only that
					// dictionary and the date.
					if ((SegmentData_ProductCode == CO_ProductCode_BVPB)) {

						ROPDTrigger = CO_One;

						AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDTriggerKey", ROPDTrigger);

						PremiumsDataCollection = Function_WLIllustrationCalcROPDCOIRate.Execute(illusCtx, PremiumsDataCollection, IllustrationEffectiveDate);

					}
					}
				}
				// Persisting the triggers lets a later "01" call reload them and run the same
				// rider premiums without walking the segments again.
				AsHelper.CollectionSetValue(SegmentsDataCollection, "TDBTriggerKey", TDBTrigger);
				AsHelper.CollectionSetValue(SegmentsDataCollection, "OWBTriggerKey", OWBTrigger);
				AsHelper.CollectionSetValue(SegmentsDataCollection, "ROPDTriggerKey", ROPDTrigger);

			}



			//F.Assumption - ODS suppiles adjustable segment amount in $ amount only
			if (SolveTypeKey == CO_SegmentStatus_Inforce) {
				// Mode "01" depends on keys written by an earlier "02" call: the base segment
				// GUID, its role list and the trigger flags. The base premium is always recomputed
				// here, for example after a manual face amount change.
				string BaseSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentGUIDKey"));
				string SegmentRolesGUIDArrayKey = "SegmentRolesGUIDArray_" + BaseSegmentGUID;
				// A direct cast, which throws InvalidCastException if the stored value is not a
				// List<string>.
				List<string> SegmentRolesGUIDArray1 = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesGUIDArrayKey);

				PremiumsDataCollection = Function_WLIllustrationCalcBasePremium.Execute(illusCtx, BaseSegmentGUID,  SegmentRolesGUIDArray1, IllustrationEffectiveDate, RolesDataCollection, PremiumsDataCollection, SegmentsDataCollection);


				// Both flags are read from the dictionary the base premium call just returned. A
				// rider segment is recalculated only when its matching flag is true.
				bool AdbSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(PremiumsDataCollection, "ADBSegmentAmountAdjustedKey"));
				bool GibSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(PremiumsDataCollection, "GIBSegmentAmountAdjustedKey"));
				if ((AdbSegmentAmountAdjusted == CO_True) || (GibSegmentAmountAdjusted == CO_True)) {
					List<string> AdjustableSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
					AdjustableSegmentsGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
					// The empty list built just above is discarded and replaced by the list stored
					// in SegmentsDataCollection.
					AdjustableSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "AdjustableSegmentsGUIDArrayKey");
					int AdjustableSegmentsGUIDArrayCount = AdjustableSegmentsGUIDArray.Count;
					// Runs from index 0 to Count-1, so an empty list means no iterations.
					// BaseSegmentGUID is reused to hold each adjustable segment's GUID in turn.
					for (int i = CO_Zero; i <= AdjustableSegmentsGUIDArrayCount - CO_One; i++) {//For Loop Starts Here
						int Index = i;
						BaseSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(AdjustableSegmentsGUIDArray, Index));
						string SegmentProductCodeKey = "SegmentProductCode_" + BaseSegmentGUID;
						string AdjustableSegmentProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeKey));
						// Only codes "34" and "75" are recalculated here, each only when its own
						// flag is set. A "34" segment with only the GIB flag true is left
						// unchanged.
						if ((AdjustableSegmentProductCode == CO_ProductCode_ADB && AdbSegmentAmountAdjusted == CO_True)) {
							SegmentRolesGUIDArrayKey = "SegmentRolesGUIDArray_" + BaseSegmentGUID;
							List<string> SegmentRolesGUIDArray2 = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRolesGUIDArrayKey);
							PremiumsDataCollection = Function_WLIllustrationCalcADBPremium.Execute(illusCtx, BaseSegmentGUID,  SegmentRolesGUIDArray2, IllustrationEffectiveDate, RolesDataCollection, PremiumsDataCollection, SegmentsDataCollection);

						}

						if ((AdjustableSegmentProductCode == CO_ProductCode_PBR && GibSegmentAmountAdjusted == CO_True)) {

							PremiumsDataCollection = Function_WLIllustrationCalcGIBPremium.Execute(illusCtx, BaseSegmentGUID,  IllustrationEffectiveDate, PremiumsDataCollection, SegmentsDataCollection);

						}

					}//For loop Ends Here
				}

				// Reloads the triggers saved by the init pass, so the rider premium steps below
				// run in "01" mode as well.
				TDBTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBTriggerKey"));
				OWBTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBTriggerKey"));
				ROPDTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPDTriggerKey"));
			}
			// For solve types other than "01" and "02" all three triggers are still zero, so none
			// of these rider premiums run.
			if (TDBTrigger == CO_One) {
				AsHelper.CollectionSetValue(PremiumsDataCollection, "TDBTriggerKey", TDBTrigger);
				// Receives only the premium dictionary, so it relies on the rate stored there
				// earlier and on the trigger key written just above.
				PremiumsDataCollection = Function_WLIllustrationCalcTDBPremium.Execute(illusCtx, PremiumsDataCollection);
			}

			if (OWBTrigger == CO_One) {
				AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBTriggerKey", OWBTrigger);
				PremiumsDataCollection = Function_WLIllustrationCalcOWBPremium.Execute(illusCtx, PremiumsDataCollection);
			}

			// Unlike the other two triggers, no key is written here. ROPDTriggerKey reaches the
			// premium dictionary only in the init pass, before the ROPD rate is computed.
			if (ROPDTrigger == CO_One) {

				PremiumsDataCollection = Function_WLIllustrationCalcROPDPremium.Execute(illusCtx, PremiumsDataCollection);
			}

			// Calc Policy Total Premium after base and every possible riders are calculated
			PremiumsDataCollection = Function_WLIllustrationCalcTotalPremium.Execute(illusCtx, PremiumsDataCollection);
			// The ROPD death benefit runs only after the total premium is computed. The total
			// death benefit always runs last, whatever the triggers are.
			if (ROPDTrigger == CO_One) {
				PremiumsDataCollection = Function_WLIllustrationCalcROPDDeathBenefit.Execute(illusCtx, PremiumsDataCollection);
			}

			PremiumsDataCollection = Function_WLIllustrationCalcTotalDeathBenefit.Execute(illusCtx, PremiumsDataCollection);

			// Returns the dictionary produced by the last function called, which may differ from
			// the object the caller passed in.
			return PremiumsDataCollection;
		}
	}
}
