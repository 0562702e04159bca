/*
 * Records one illustration month's end values and adds this month's charges onto running full-year
 * totals. Execute first copies twelve scenario values onto the end of matching monthly lists in
 * OutputArraysCollection: deposits, premium tax, interest earned, investment bonus, ACB, fund
 * value and service account. Each list therefore grows by one entry per call. It then walks the
 * base and coverage-option segments, turns each qualifying segment's COI and flat-extra charges
 * into modal amounts, and adds them to per-segment and grouped sums. Those sums, plus the modal
 * policy fee, are added onto the scenario's full-year keys. Every step adds rather than
 * overwrites, so calls must come once per month, in month order.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Holds no state of its own apart from the shared AsHelper; all the work happens inside
	/// Execute.
	/// </summary>
	public static class Function_ULIllustrationCalcEOMValues
	{
		#region Injected Objects Reference

		/// <summary>
		/// Resolved from the Ninject kernel once, when the class is first initialised, and then
		/// shared by every call. The key lookups, numeric conversions, rounding and collection
		/// writes below go through it.
		/// </summary>
		static readonly IAsHelper AsHelper  = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		#endregion
		/// <summary>
		/// Changes its inputs in place. The monthly lists in OutputArraysCollection get one entry
		/// each, SegmentsDataCollection inside the scenario gets updated full-year segment COIs,
		/// and the scenario's full-year keys are increased. It returns the same
		/// ScenarioDataCollection it was given and hands OutputArraysCollection back through
		/// oOutputArraysCollection.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection, ref Dictionary<string, object> oOutputArraysCollection)
		{
			#region "UPVs"

			double UPVBIGNUM = 0;
			int UPVConstant1 = 0;
			double UPVConstant2 = 0;
			double UPVConstant3 = 0;
			int UPVConstant4 = 0;
			int UPVConstant5 = 0;
			double UPVConstant6 = 0;
			string UPVCHECKED = string.Empty;
			string UPVUNCHECKED = string.Empty;
			bool UPVTRUE = false;
			bool UPVFALSE = false;
			string UPVProduct01 = string.Empty;
			string UPVProduct00 = string.Empty;
			int UPVModalPremiumInAdvanceMode = 0;
			int UPVAnnualPremiumInAdvanceMode = 0;
			string UPVBlank;
			double UPVPI;
			int UPVConstant7;
			string UPVRidERO;
			string UPVRidETI;
			string UPVRidWPR;
			string UPVMedTA1;
			string UPVMedTA2;
			string UPVMedPICLN;
			string UPVMedDIS;
			string UPVMedCRL;
			string UPVMedCCF;
			string UPVMedGuar;
			string UPVMedGCL;
			string UPVMedGSV;
			string UPVCOTB;
			string UPVRoleType;
			string UPVCOTC;
			string UPVCOTA;
			string UPVCOTRT;
			string UPVTE;
			string UPVTW;
			string UPVResidenceLocation;
			string UPVNS;
			string UPVS;
			string UPVTobaccoPremBasis;
			string UPVAttainedAgeBasis;
			string UPVIllusBOWithMaxCAB;
			string UPVProdTypeWEDB;
			string UPVProdTypeRGT;
			string UPVCOIDurType;
			string UPVAmntVar_InAdvMode;
			string UPVMonthlyRate;
			string UPVPolPremType;
			string UPVSrvAcInt;
			string UPVPhaseID;
			string UPVSrvAcLapsePer;
			string UPVSrvAcLapseType;
			string UPVGSOOption;
			string UPVFVMODate;
			string UPVBenefitRole;
			string UPVRole01;
			string UPVRoleType508;
			string UPVTxLoads;
			string UPVAge01;
			string UPVRepName;
			string UPVMaturityDate1;
			string UPVResType;
			string UPVPremRefundType;
			string UPVContractualDate;
			string UPVOWB;
			string UPVOWPIns;
			string UPVProdTypeNAR;
			string UPVTypeCode700;
			string UPVTypeCode3401;
			string UPVTypeCode3402;
			string UPVTypeCode3403;
			string UPVTypeCode131;
			string UPVTypeCode137;
			string UPVTypeCode520;
			string UPVTypeCode530;
			string UPVFeatureCode700;
			string UPVFeatureCode701;
			string UPVCodeA01;
			string UPVCodeA02;
			string UPVCodeB01;
			string UPVCodeB02;
			string UPVCodeB03;
			string UPVCodeC01;
			string UPVCodeC02;
			string UPVCodeD01;
			string UPVCodeD02;
			string UPVCodeD03;
			string UPVCodeD04;
			string UPVCodeD05;
			string UPVProdCode01;
			string UPVProdCode02;
			string UPVProdCode03;
			string UPVTERM;
			string UPVCodeE22;
			string UPVCodeE34;
			string UPVCodeE75;
			string UPVCodeE76;
			string UPVCodeE77;
			string UPVCodeE78;
			string UPVRGT;
			string UPVWL;
			string UPVCodeF01;
			string UPVCodeF02;
			int UPVConstant8;
			int UPVConstant9;
			int UPVConstant10;
			Dictionary<string, object> InputArraysDictionaryLocal;
			int Index4;
			string DepositModality;
			double UPVDepositMade;
			List<double?> UPVMDepo;
			double UPVDepPlan;
			List<double?> UPVMDepPlan;
			double UPVDepFV;
			List<double?> UPVMDepFV;
			double UPVDepSrv;
			List<double?> UPVMDepSrv;
			double UPVRemMaxDep;
			List<double?> UPVMRemMaxDep;
			double UPVMPTax;
			List<double?> UPVMMPTax;
			double UPVAVIE;
			List<double?> UPVMAVIE;
			double UPVSrvIE;
			List<double?> UPVMSrvIE;
			double UPVIB;
			List<double?> UPVMIB;
			double UPVACB;
			List<double?> UPVMACBP;
			double UPVFV;
			List<double?> UPVMFV;
			double UPVSV;
			List<double?> UPVMSV;
			Dictionary<string, object> SegmentsDataCollection;
			List<string> SpecAmtGUIDArrayRead;
			List<string> CovOptionsSegmentsGUIDArrayRead;
			List<string> AllSegmentsGUIDArrayRead;
			Dictionary<string, object> ULProductCalculationRulesMap;
			double lvAnnualizeFactorFromMap;
			double lvModalFactorFromMap;
			double lvModalPolicyFee;
			double lvTotalSegments;
			int Index1;
			int Index2;
			string Index;
			string UPVSegmentGuid;
			string UPVSegmentStatus;
			string COISegment;
			double COISegment1;
			double UPVFACOI;
			string UPVFullYearSegmentCOI;
			double UPVFACOI1;
			string SegmentProdCd;
			string UPVProductCode;
			double UPVSACOIVal;
			double UPVTBCOIVal;
			double UPVAccCOI;
			string UPVSegmentPFECOI;
			double UPVPFECOIAmount;
			double Temp2;
			string UPVSegmentTFECOI;
			double UPVTFECOIAmount;
			double UPVTempTFECOIVal;
			double UPVFEOIValue;
			double UPVFullYearPolicyFee;
			double UPVFullYearPolicyCost;
			double UPVFullYearTermCOI;
			double UPVFullYearBenefitCOI;
			double UPVFullYearFlatExtra;
			Dictionary<string, object> MapLocalPass;

			// Of the fixed values set in this region, the code below depends on a few.
			// UPVConstant3 (0.0) seeds the sums. UPVRole01 ("01") is the segment status that
			// qualifies a segment. UPVRGT ("08"), UPVWL ("80") and UPVTERM ("04") are the product
			// codes that decide which sums a segment's COI joins.
			UPVBIGNUM = AsHelper.ToDouble(999999999999L);
			UPVConstant1 = AsHelper.ToInt(1);
			UPVConstant2 = AsHelper.ToDouble(1);
			UPVConstant3 = AsHelper.ToDouble(0);
			UPVConstant4 = AsHelper.ToInt(0);
			UPVConstant5 = AsHelper.ToInt(-1);
			UPVConstant6 = AsHelper.ToDouble(-1);
			UPVCHECKED = Convert.ToString("CHECKED");
			UPVUNCHECKED = Convert.ToString("UNCHECKED");
			UPVTRUE = AsHelper.ToBool(true);
			UPVFALSE = AsHelper.ToBool(false);
			UPVProduct01 = Convert.ToString("01");
			UPVProduct00 = Convert.ToString("00");
			UPVModalPremiumInAdvanceMode = AsHelper.ToInt(1);
			UPVAnnualPremiumInAdvanceMode = AsHelper.ToInt(0);
			UPVBlank = Convert.ToString("NA");
			UPVPI = AsHelper.ToDouble(3.141592);
			UPVConstant7 = AsHelper.ToInt(2);
			UPVRidERO = Convert.ToString("01");
			UPVRidETI = Convert.ToString("02");
			UPVRidWPR = Convert.ToString("01");
			UPVMedTA1 = Convert.ToString("02");
			UPVMedTA2 = Convert.ToString("01");
			UPVMedPICLN = Convert.ToString("03");
			UPVMedDIS = Convert.ToString("01");
			UPVMedCRL = Convert.ToString("12");
			UPVMedCCF = Convert.ToString("T10");
			UPVMedGuar = Convert.ToString("T10RPB");
			UPVMedGCL = Convert.ToString("T15");
			UPVMedGSV = Convert.ToString("T20");
			UPVCOTB = Convert.ToString("T30");
			UPVRoleType = Convert.ToString("01");
			UPVCOTC = Convert.ToString("02");
			UPVCOTA = Convert.ToString("03");
			UPVCOTRT = Convert.ToString("01");
			UPVTE = Convert.ToString("03");
			UPVTW = Convert.ToString("02");
			UPVResidenceLocation = Convert.ToString("04");
			UPVNS = Convert.ToString("37");
			UPVS = Convert.ToString("01");
			UPVTobaccoPremBasis = Convert.ToString("35");
			UPVAttainedAgeBasis = Convert.ToString("20");
			UPVIllusBOWithMaxCAB = Convert.ToString("07");
			UPVProdTypeWEDB = Convert.ToString("00");
			UPVProdTypeRGT = Convert.ToString("01");
			UPVCOIDurType = Convert.ToString("02");
			UPVAmntVar_InAdvMode = Convert.ToString("01");
			UPVMonthlyRate = Convert.ToString("02");
			UPVPolPremType = Convert.ToString("00");
			UPVSrvAcInt = Convert.ToString("11");
			UPVPhaseID = Convert.ToString("10");
			UPVSrvAcLapsePer = Convert.ToString("79");
			UPVSrvAcLapseType = Convert.ToString("01");
			UPVGSOOption = Convert.ToString("04");
			UPVFVMODate = Convert.ToString("71");
			UPVBenefitRole = Convert.ToString("34");
			UPVRole01 = Convert.ToString("01");
			UPVRoleType508 = Convert.ToString("02");
			UPVTxLoads = Convert.ToString("03");
			UPVAge01 = Convert.ToString("04");
			UPVRepName = Convert.ToString("01");
			UPVMaturityDate1 = Convert.ToString("02");
			UPVResType = Convert.ToString("34");
			UPVPremRefundType = Convert.ToString("300");
			UPVContractualDate = Convert.ToString("341");
			UPVOWB = Convert.ToString("301");
			UPVOWPIns = Convert.ToString("340");
			UPVProdTypeNAR = Convert.ToString("701");
			UPVTypeCode700 = Convert.ToString("700");
			UPVTypeCode3401 = Convert.ToString("3401");
			UPVTypeCode3402 = Convert.ToString("3402");
			UPVTypeCode3403 = Convert.ToString("3403");
			UPVTypeCode131 = Convert.ToString("131");
			UPVTypeCode137 = Convert.ToString("137");
			UPVTypeCode520 = Convert.ToString("520");
			UPVTypeCode530 = Convert.ToString("530");
			UPVFeatureCode700 = Convert.ToString("700");
			UPVFeatureCode701 = Convert.ToString("701");
			UPVCodeA01 = Convert.ToString("01");
			UPVCodeA02 = Convert.ToString("02");
			UPVCodeB01 = Convert.ToString("01");
			UPVCodeB02 = Convert.ToString("02");
			UPVCodeB03 = Convert.ToString("03");
			UPVCodeC01 = Convert.ToString("01");
			UPVCodeC02 = Convert.ToString("02");
			UPVCodeD01 = Convert.ToString("01");
			UPVCodeD02 = Convert.ToString("02");
			UPVCodeD03 = Convert.ToString("03");
			UPVCodeD04 = Convert.ToString("04");
			UPVCodeD05 = Convert.ToString("05");
			UPVProdCode01 = Convert.ToString("01");
			UPVProdCode02 = Convert.ToString("02");
			UPVProdCode03 = Convert.ToString("03");
			UPVTERM = Convert.ToString("04");
			UPVCodeE22 = Convert.ToString("22");
			UPVCodeE34 = Convert.ToString("34");
			UPVCodeE75 = Convert.ToString("75");
			UPVCodeE76 = Convert.ToString("76");
			UPVCodeE77 = Convert.ToString("77");
			UPVCodeE78 = Convert.ToString("78");
			UPVRGT = Convert.ToString("08");
			UPVWL = Convert.ToString("80");
			UPVCodeF01 = Convert.ToString("01");
			UPVCodeF02 = Convert.ToString("02");
			UPVConstant8 = AsHelper.ToInt(3);
			UPVConstant9 = AsHelper.ToInt(1);
			UPVConstant10 = AsHelper.ToInt(2);
			#endregion
			InputArraysDictionaryLocal = (Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
			Index4 = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			DepositModality = Convert.ToString(AsHelper.ItemAtIndex(InputArraysDictionaryLocal, "DepositModalityKey"));
			// Each block below follows one pattern: read this month's scalar from the scenario,
			// fetch the list stored under the matching key in OutputArraysCollection, append the
			// scalar, and store the list back. The cast needs a List<double?> under that key, and
			// a null there would make Add throw. Example: if MonthlyTotalDepositsArrayKey held 11
			// entries and TotalDepositKey is 250, the list ends with 12 entries, the last being
			// 250.
			UPVDepositMade = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalDepositKey"));
			UPVMDepo = new List<double?>(AsHelper.ToInt(0));
			UPVMDepo.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMDepo = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyTotalDepositsArrayKey");
			UPVMDepo.Add((double?)UPVDepositMade);
			// Storing the list back under the same key leaves the collection holding the extended
			// series, which the caller reads through oOutputArraysCollection.
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyTotalDepositsArrayKey", UPVMDepo);
			UPVDepPlan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PlannedDepositKey"));
			UPVMDepPlan = new List<double?>(AsHelper.ToInt(0));
			UPVMDepPlan.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMDepPlan = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey");
			UPVMDepPlan.Add((double?)UPVDepPlan);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey", UPVMDepPlan);
			UPVDepFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueDepositKey"));
			UPVMDepFV = new List<double?>(AsHelper.ToInt(0));
			UPVMDepFV.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMDepFV = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueDepositsArrayKey");
			UPVMDepFV.Add((double?)UPVDepFV);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueDepositsArrayKey", UPVMDepFV);
			UPVDepSrv = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountDepositKey"));
			UPVMDepSrv = new List<double?>(AsHelper.ToInt(0));
			UPVMDepSrv.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMDepSrv = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountDepositsArrayKey");
			UPVMDepSrv.Add((double?)UPVDepSrv);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountDepositsArrayKey", UPVMDepSrv);
			UPVRemMaxDep = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RemainingMaxDepositKey"));
			UPVMRemMaxDep = new List<double?>(AsHelper.ToInt(0));
			UPVMRemMaxDep.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMRemMaxDep = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyRemainingMaxDepositsArrayKey");
			UPVMRemMaxDep.Add((double?)UPVRemMaxDep);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyRemainingMaxDepositsArrayKey", UPVMRemMaxDep);
			UPVMPTax = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPremiumTaxKey"));
			UPVMMPTax = new List<double?>(AsHelper.ToInt(0));
			UPVMMPTax.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMMPTax = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey");
			UPVMMPTax.Add((double?)UPVMPTax);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey", UPVMMPTax);
			UPVAVIE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestEarnedKey"));
			UPVMAVIE = new List<double?>(AsHelper.ToInt(0));
			UPVMAVIE.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMAVIE = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey");
			UPVMAVIE.Add((double?)UPVAVIE);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey", UPVMAVIE);
			UPVSrvIE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountInterestEarnedKey"));
			UPVMSrvIE = new List<double?>(AsHelper.ToInt(0));
			UPVMSrvIE.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMSrvIE = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountInterestEarnedArrayKey");
			UPVMSrvIE.Add((double?)UPVSrvIE);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountInterestEarnedArrayKey", UPVMSrvIE);
			UPVIB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "InvestmentBonusKey"));
			UPVMIB = new List<double?>(AsHelper.ToInt(0));
			UPVMIB.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMIB = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey");
			UPVMIB.Add((double?)UPVIB);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey", UPVMIB);
			UPVACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
			UPVMACBP = new List<double?>(AsHelper.ToInt(0));
			UPVMACBP.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMACBP = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPrelimACBArrayKey");
			UPVMACBP.Add((double?)UPVACB);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyPrelimACBArrayKey", UPVMACBP);
			UPVFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
			UPVMFV = new List<double?>(AsHelper.ToInt(0));
			UPVMFV.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMFV = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");
			UPVMFV.Add((double?)UPVFV);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", UPVMFV);
			UPVSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
			UPVMSV = new List<double?>(AsHelper.ToInt(0));
			UPVMSV.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
			UPVMSV = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
			UPVMSV.Add((double?)UPVSV);
			AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountArrayKey", UPVMSV);
			// Segment data is one flat dictionary keyed by field name plus segment GUID, such as
			// "SegmentCOI_" + GUID. The two GUID lists read next say which segments exist.
			SegmentsDataCollection = (Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
			SpecAmtGUIDArrayRead = new List<string>(AsHelper.ToInt(0));
			SpecAmtGUIDArrayRead.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
			SpecAmtGUIDArrayRead = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
			CovOptionsSegmentsGUIDArrayRead = new List<string>(AsHelper.ToInt(0));
			CovOptionsSegmentsGUIDArrayRead.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
			CovOptionsSegmentsGUIDArrayRead = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");
			// Base segment GUIDs come first and coverage-option GUIDs after. Because the base list
			// is copied into a new List first, the append extends that local copy and not the list
			// stored in SegmentsDataCollection.
			AllSegmentsGUIDArrayRead = new List<string>(SpecAmtGUIDArrayRead);
			AsHelper.AppendTo(ref AllSegmentsGUIDArrayRead, CovOptionsSegmentsGUIDArrayRead);
			ULProductCalculationRulesMap = (Dictionary<string, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
			lvAnnualizeFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "AnnualizeFactorFromMap"));
			// Multiplier that turns each segment's COI and flat-extra charges into this mode's
			// amount. Each product with it is rounded to 2 decimals.
			lvModalFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "ModalFactorFromMap"));
			// Added once per call to both the full-year policy fee and the full-year policy cost.
			lvModalPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));
			// The four sums start at zero on every call, so they hold only this month's amounts.
			// UPVSACOIVal takes product codes "08" and "80", UPVTBCOIVal takes every code except
			// "04", UPVAccCOI takes every qualifying segment, and UPVFEOIValue takes flat extras.
			UPVSACOIVal = UPVConstant3;
			UPVTBCOIVal = UPVConstant3;
			UPVAccCOI = UPVConstant3;
			UPVFEOIValue = UPVConstant3;
			// Looping through all segments one at a time
			lvTotalSegments = AllSegmentsGUIDArrayRead.Count;
			Index1 = UPVConstant4;
			// With no segments all four sums stay 0, so only lvModalPolicyFee changes the
			// full-year fee and cost.
			for (Index2 = 0; Index2 < lvTotalSegments; Index2++)
			{
				// Reads the GUID at this position. Its string form builds every per-segment key
				// used in this pass.
				Index = Convert.ToString(AsHelper.ItemAtIndex(AllSegmentsGUIDArrayRead, Index2));
				UPVSegmentGuid = "SegmentStatusCode_" + Index;
				UPVSegmentStatus = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, UPVSegmentGuid));
				// A segment whose status is anything other than "01" adds nothing to any sum or
				// full-year value, and its segment keys are not touched.
				if (UPVSegmentStatus == UPVRole01)
				{
					COISegment = "SegmentCOI_" + Index;
					COISegment1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, COISegment));
					// Rounded per segment before summing, so every total is a sum of rounded
					// amounts. Example: SegmentCOI 120 with a factor of 0.0833 gives 9.996, kept
					// as 10.00.
					UPVFACOI = AsHelper.ToDouble(AsHelper.Round(COISegment1 * lvModalFactorFromMap, 2));
					UPVFullYearSegmentCOI = "FullYearSegmentCOI_" + Index;
					UPVFACOI1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, UPVFullYearSegmentCOI));
					// Adds this month's modal COI to the segment's running full-year COI and
					// writes it back under the same key. Example: 30.00 already held plus 10.00
					// gives 40.00.
					UPVFACOI1 = UPVFACOI1 + UPVFACOI;
					AsHelper.CollectionSetValue(SegmentsDataCollection, UPVFullYearSegmentCOI, UPVFACOI1);
					SegmentProdCd = "SegmentProductCode_" + Index;
					UPVProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProdCd));
					// Product code decides the routing. A segment with code "08" or "80" feeds
					// UPVSACOIVal, UPVTBCOIVal and UPVAccCOI. Code "04" feeds only UPVAccCOI. Any
					// other code feeds UPVTBCOIVal and UPVAccCOI.
					if (UPVProductCode == UPVRGT || UPVProductCode == UPVWL)
					{
						UPVSACOIVal = UPVSACOIVal + UPVFACOI;
					}
					if (UPVProductCode != UPVTERM)
					{
						UPVTBCOIVal = UPVTBCOIVal + UPVFACOI;
					}
					UPVAccCOI = UPVAccCOI + UPVFACOI;
					// Perm Flat Extra
					UPVSegmentPFECOI = "SegmentPermFlatExtraCOI_" + Index;
					UPVPFECOIAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, UPVSegmentPFECOI));
					// The permanent and temporary flat extras are each rounded to 2 decimals on
					// their own before both join UPVFEOIValue. Unlike the COI, neither is written
					// back to a per-segment key.
					Temp2 = AsHelper.ToDouble(AsHelper.Round(UPVPFECOIAmount * lvModalFactorFromMap, 2));
					// Temp Flat Extra
					UPVSegmentTFECOI = "SegmentTempFlatExtraCOI_" + Index;
					UPVTFECOIAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, UPVSegmentTFECOI));
					UPVTempTFECOIVal = AsHelper.ToDouble(AsHelper.Round(UPVTFECOIAmount * lvModalFactorFromMap, 2));
					UPVFEOIValue = UPVFEOIValue + Temp2 + UPVTempTFECOIVal;
				}
			}
			UPVFullYearPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyFeeKey"));
			// Each full-year value is read, increased by this month's amount and stored back.
			// Nothing here resets them, so a second call for the same month would count that month
			// twice.
			UPVFullYearPolicyFee = UPVFullYearPolicyFee + lvModalPolicyFee;
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyFeeKey", UPVFullYearPolicyFee);
			UPVFullYearPolicyCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyCostKey"));
			// Policy cost takes both the month's total COI and the modal fee. Flat extras go only
			// to FullYearFlatExtraKey. Example: cost 300, UPVAccCOI 25 and fee 5 give 330.
			UPVFullYearPolicyCost = UPVFullYearPolicyCost + UPVAccCOI + lvModalPolicyFee;
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyCostKey", UPVFullYearPolicyCost);
			UPVFullYearTermCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey"));
			// FullYearTermCOIKey receives only the sum for product codes "08" and "80".
			UPVFullYearTermCOI = UPVFullYearTermCOI + UPVSACOIVal;
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearTermCOIKey", UPVFullYearTermCOI);
			UPVFullYearBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey"));
			// FullYearBenefitCOIKey receives the COI of every qualifying segment whose product
			// code is not "04".
			UPVFullYearBenefitCOI = UPVFullYearBenefitCOI + UPVTBCOIVal;
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearBenefitCOIKey", UPVFullYearBenefitCOI);
			UPVFullYearFlatExtra = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearFlatExtraKey"));
			UPVFullYearFlatExtra = UPVFullYearFlatExtra + UPVFEOIValue;
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearFlatExtraKey", UPVFullYearFlatExtra);
			// putting the segmentsdatacollection back in scenario
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
			// Update Output Arrays Collection with values from previous step
			MapLocalPass = new Dictionary<string, object>();
			// Passing OutputArraysCollection through a temporary dictionary and reading it back
			// leaves oOutputArraysCollection set to the dictionary whose monthly lists were
			// extended above.
			AsHelper.CollectionSetValue(MapLocalPass, "RenameKey", OutputArraysCollection);
			oOutputArraysCollection = (Dictionary<string, object>) AsHelper.ItemAtIndex(MapLocalPass, "RenameKey");
			// Returns the same scenario instance that came in, now holding the updated full-year
			// keys and segment data.
			return ScenarioDataCollection;
		}
	}
}
