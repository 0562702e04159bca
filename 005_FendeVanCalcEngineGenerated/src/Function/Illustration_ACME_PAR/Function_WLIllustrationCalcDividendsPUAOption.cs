/*
 * Advances the PUA balance by one policy year. The year's dividend, net of withdrawals, is scaled
 * by a dividend factor and added to the carried PUA total and a per-year PUA-plus-premium amount.
 * A rated NSP rate then turns that total into a cash value. Results go back into
 * DividendsDataCollection in three forms: per-year arrays at YearIndex, the running TotalPUAKey
 * and PUACashValueKey scalars, and beginning-of-year arrays at YearIndex + 1. TotalPUAKey is read
 * at the start and overwritten at the end, so calls need ascending YearIndex order on the same
 * collection.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	public static  class Function_WLIllustrationCalcDividendsPUAOption
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Returns the same DividendsDataCollection instance it was given. The dividend factor and
		/// NSP rate inputs are read at YearIndex + 1, one position ahead of the dividend,
		/// withdrawal and PUA-plus-premium arrays read at YearIndex.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int YearIndex, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
		{
			double MaxNonPUAAmt;
			int One;
			double Zero1;
			double Zero0;
			int Zero;
			int NegativeOne;
			double NegativeOneBD;
			string CHECKED;
			string UNCHECKED;
			bool True;
			bool False;
			string Issue;
			string Anniversary;
			int ONEINT;
			int ZEROINT;
			string NA;
			double PIVal;
			int TWOINT;
			int iMonth;
			List<double?> TotalDividendAmountArray = new List<double?>();
			double TotalDividendAmount;
			List<double?> PolicyWithdrawalsArray = new List<double?>();
			double PolicyWithdrawals;
			double NetDividendAmount;
			List<double?> DividendFactorArray = new List<double?>();
			double DividendFactor;
			double PUADivAmt;
			double TotalPUA;
			List<double?> pPUAPlusPremiumArray = new List<double?>();
			double pPUAPlusPremium;
			double PUAPlusPremium;
			double CalcPUAPlusPremium;
			List<double?> RatedPUA_NSPRateArray = new List<double?>();
			double RatedPUA_NSPRate;
			double RatedPUA_NSPRateCheckFactor;
			double PUACashValue;
			List<double?> PUADeathBenefitArray = new List<double?>();
			List<double?> PUA_CSVArray = new List<double?>();
			int ProjectionIndex;
			int ProjectionIndexForTotalPUAArray;
			int ProjectionIndexForPUA_CSVArray;
			int YearOfPremiumOffset;
			int YearsToIllustrate;
			double TotalPremium;
			List<double?> TotalPremiumArray = new List<double?>();
			double DividendPremiumOffset;
			List<double?> BOYTotalPUAArray = new List<double?>();
			List<double?> BOY_PUA_CSVArray = new List<double?>();
			MaxNonPUAAmt = AsHelper.ToDouble(999999999999L);
			One = AsHelper.ToInt(1);
			Zero1 = AsHelper.ToDouble(1);
			Zero0 = AsHelper.ToDouble(0);
			Zero = AsHelper.ToInt(0);
			NegativeOne = AsHelper.ToInt(-1);
			NegativeOneBD = AsHelper.ToDouble(-1);
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			True = AsHelper.ToBool(true);
			False = AsHelper.ToBool(false);
			Issue = Convert.ToString("01");
			Anniversary = Convert.ToString("00");
			ONEINT = AsHelper.ToInt(1);
			ZEROINT = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			PIVal = AsHelper.ToDouble(3.141592);
			TWOINT = AsHelper.ToInt(2);
			iMonth=YearIndex+One;
			TotalDividendAmountArray = new List<double?>(AsHelper.ToInt(0));TotalDividendAmountArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			TotalDividendAmountArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "TotalDividendAmountArrayKey");
			TotalDividendAmount =AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalDividendAmountArray, YearIndex));
			PolicyWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));PolicyWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			PolicyWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyWithdrawalsArrayKey");
			PolicyWithdrawals =AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicyWithdrawalsArray, YearIndex));
			NetDividendAmount = (TotalDividendAmount - PolicyWithdrawals);
			DividendFactorArray = new List<double?>(AsHelper.ToInt(0));DividendFactorArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			DividendFactorArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendFactorArrayKey");
			DividendFactor =AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendFactorArray, iMonth));
			// Withdrawals come off before the factor: a dividend of 1000 with 200 withdrawn at
			// factor 0.5 gives 400.
			PUADivAmt= ((NetDividendAmount) * (DividendFactor));
			TotalPUA=AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsDataCollection, "TotalPUAKey"));
			pPUAPlusPremiumArray = new List<double?>(AsHelper.ToInt(0));pPUAPlusPremiumArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			pPUAPlusPremiumArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUAPlusPremiumArrayKey");
			pPUAPlusPremium=AsHelper.ToDouble(AsHelper.ItemAtIndex(pPUAPlusPremiumArray, YearIndex));
			// TotalPUA is what the previous year's call stored under TotalPUAKey, so PUA
			// accumulates. Continuing the example: 5000 carried + 100 from the array + 400 = 5500,
			// rounded with 0 digits.
			PUAPlusPremium=(TotalPUA+pPUAPlusPremium+PUADivAmt);
			CalcPUAPlusPremium=AsHelper.ToDouble(AsHelper.Round(PUAPlusPremium,0));
			RatedPUA_NSPRateArray = new List<double?>(AsHelper.ToInt(0));RatedPUA_NSPRateArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			RatedPUA_NSPRateArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RatedPUA_NSPRateArrayKey");
			RatedPUA_NSPRate =AsHelper.ToDouble(AsHelper.ItemAtIndex(RatedPUA_NSPRateArray, iMonth));
			// The NSP rate is multiplied by 0.001 and passed to MinOf with 1.0. The cash value is
			// the rounded PUA amount times this factor, rounded again.
			RatedPUA_NSPRateCheckFactor=AsHelper.MinOf(Zero1,(0.001 * RatedPUA_NSPRate));
			PUACashValue = ((CalcPUAPlusPremium) * (RatedPUA_NSPRateCheckFactor));

			PUACashValue=AsHelper.ToDouble(AsHelper.Round(PUACashValue,0));

			PUADeathBenefitArray = new List<double?>(AsHelper.ToInt(0));PUADeathBenefitArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			PUADeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUADeathBenefitArrayKey");
// The death benefit and cash value arrays keep the amounts before any premium offset. Each list
// must already hold YearIndex + 1 entries, or the List indexer throws ArgumentOutOfRangeException.
PUADeathBenefitArray[YearIndex]=CalcPUAPlusPremium;
			PUA_CSVArray = new List<double?>(AsHelper.ToInt(0));PUA_CSVArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			PUA_CSVArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUA_CSVArrayKey");
PUA_CSVArray[YearIndex]=PUACashValue;
AsHelper.CollectionSetValue(DividendsDataCollection,"PUA_CSVArrayKey", PUA_CSVArray);
AsHelper.CollectionSetValue(DividendsDataCollection,"PUADeathBenefitArrayKey", PUADeathBenefitArray);
			ProjectionIndex=YearIndex+One;
			ProjectionIndexForTotalPUAArray=YearIndex+One;
			ProjectionIndexForPUA_CSVArray=ProjectionIndexForTotalPUAArray+One;
			YearOfPremiumOffset=AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "YearOfPremiumOffsetKey"));
			YearsToIllustrate=AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			TotalPremium=Zero0;
			// The condition is YearIndex + 2 >= YearOfPremiumOffset and YearIndex + 1 <
			// YearsToIllustrate. For example, YearOfPremiumOffset 3 and YearIndex 1 give 3 >= 3,
			// so next year's premium is read. Otherwise TotalPremium stays 0 and no offset
			// applies.
			if((ProjectionIndexForPUA_CSVArray>=YearOfPremiumOffset && ProjectionIndexForTotalPUAArray<YearsToIllustrate))
			{
TotalPremiumArray = new List<double?>(AsHelper.ToInt(0));TotalPremiumArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			TotalPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
TotalPremium =AsHelper.ToDouble( AsHelper.ItemAtIndex(TotalPremiumArray, ProjectionIndex));
			}
			if(TotalPremium > Zero0)
			{
// A premium of 300 at factor 0.5 removes 150, turning 5500 into 5350, and the cash value is
// recomputed from it.
DividendPremiumOffset=(TotalPremium * DividendFactor);
CalcPUAPlusPremium=AsHelper.ToDouble(AsHelper.Round((PUAPlusPremium - DividendPremiumOffset),0));
PUACashValue=AsHelper.ToDouble(AsHelper.Round((CalcPUAPlusPremium*( RatedPUA_NSPRateCheckFactor)),0));
			}
// Unlike the per-year arrays above, these carry the offset amounts into the next call.
AsHelper.CollectionSetValue(DividendsDataCollection,"TotalPUAKey", CalcPUAPlusPremium);
AsHelper.CollectionSetValue(DividendsDataCollection,"PUACashValueKey", PUACashValue);
			BOYTotalPUAArray = new List<double?>(AsHelper.ToInt(0));BOYTotalPUAArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			BOYTotalPUAArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey");
// Written on every call, so this list needs YearIndex + 2 entries. The cash value counterpart
// below is written only while the next year is inside the illustration.
BOYTotalPUAArray[ProjectionIndex]=CalcPUAPlusPremium;
AsHelper.CollectionSetValue(DividendsDataCollection,"BOYTotalPUAArrayKey", BOYTotalPUAArray);
			if(ProjectionIndexForTotalPUAArray<YearsToIllustrate)
			{
			BOY_PUA_CSVArray = new List<double?>(AsHelper.ToInt(0));BOY_PUA_CSVArray.AddRange(Enumerable.Repeat((double?)0,AsHelper.ToInt(0)));
			BOY_PUA_CSVArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOY_PUA_CSVArrayKey");
BOY_PUA_CSVArray[ProjectionIndex]=PUACashValue;
AsHelper.CollectionSetValue(DividendsDataCollection,"BOY_PUA_CSVArrayKey", BOY_PUA_CSVArray);
			}
return DividendsDataCollection;
		}
	}
}
