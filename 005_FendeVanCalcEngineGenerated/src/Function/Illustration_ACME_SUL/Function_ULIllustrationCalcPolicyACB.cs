using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationCalcPolicyACB
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Rolls the policy adjusted cost basis forward by one year and writes the new value back
		/// under PolicyACBKey.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
		{
			Double constMaxSpecAmount = AsHelper.ToDouble(999999999999);
			Int32 constBaseYearlyArrayLength = AsHelper.ToInt(1);
			Double constRateMultiplier = AsHelper.ToDouble(1);
			Double constZero = AsHelper.ToDouble(0);
			Int32 PrimaryInsured = AsHelper.ToInt(0);
			Int32 constNeg1 = AsHelper.ToInt(-1);
			Double constNeg1D = AsHelper.ToDouble(-1);
			String constCHECKED = Convert.ToString("CHECKED");
			String constUNCHECKED = Convert.ToString("UNCHECKED");
			Boolean constsTrue = AsHelper.ToBool(true);
			Boolean constsFalse = AsHelper.ToBool(false);
			String constMonthOne = Convert.ToString("01");
			String constFirstDayOfMonth = Convert.ToString("00");
			Int32 constOne = AsHelper.ToInt(1);
			Int32 constZeroInt = AsHelper.ToInt(0);
			String constNA = Convert.ToString("NA");
			Double constPi = AsHelper.ToDouble(3.141592);
			Int32 constTwo = AsHelper.ToInt(2);
			Int32 IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")); //The monthly duration of the projection being performed.
			Int32 IllustrationMonthIndex = IllustrationMonth - constOne; //The monthly duration of the projection being performed.
			Double PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey")); //Primary level policy accumulated cost of basis value (refund element).
			Double YearlyFundValueDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueDepositKey")); //Annual premium sent to the policy fund.
			Double FullYearBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey")); //A full year of base benefit cost of insurance.
			Double FullYearTermCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey")); //A full year of convertible term rider cost of insurance.
			Double LoanImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey")); //Net loan amount if any.
			Double WithdrawalImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey")); //Net withdrawal amount.
			Double PreTestDumpOutImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutImpactKey")); //Dumps portion of suck-in premium to premium taxes or any other premium liability that is not considered ACB.
			Double NonExemptAmountImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NonExemptAmountImpactKey")); //Dumps portion of suck-in premium that is considered to be the non exempt portion of the cash mac non exempt test.
			Double SuckIn = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SuckInKey")); //Cash suck in portion of the policy resulting from underfunded anniversaries present in the projection.
			Double NCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
			// This snapshot holds the inputs before the update, so the debug entry shows the
			// starting ACB and not the result.
			Dictionary<string, object> ACBCollection = new Dictionary<string, object>();
			AsHelper.CollectionSetValue(ACBCollection, "PolicyACB", PolicyACB);
			AsHelper.CollectionSetValue(ACBCollection, "YearlyFundValueDeposit", YearlyFundValueDeposit);
			AsHelper.CollectionSetValue(ACBCollection, "FullYearBenefitCOI", FullYearBenefitCOI);
			AsHelper.CollectionSetValue(ACBCollection, "FullYearTermCOI", FullYearTermCOI);
			AsHelper.CollectionSetValue(ACBCollection, "LoanImpact", LoanImpact);
			AsHelper.CollectionSetValue(ACBCollection, "WithdrawalImpact", WithdrawalImpact);
			AsHelper.CollectionSetValue(ACBCollection, "PreTestDumpOutImpact", PreTestDumpOutImpact);
			AsHelper.CollectionSetValue(ACBCollection, "NonExemptAmountImpact", NonExemptAmountImpact);
			AsHelper.CollectionSetValue(ACBCollection, "SuckIn", SuckIn);
			AsHelper.CollectionSetValue(ACBCollection, "NCPI", NCPI);
			// Deposits and suck-in raise the basis. Benefit COI net of term COI, loans,
			// withdrawals, dump-outs and NCPI lower it. There is no floor, so the result can go
			// negative. For example: 1000 + 500 - (120 - 20) - 50 = 1350 when the other impacts
			// are zero.
			PolicyACB = PolicyACB + YearlyFundValueDeposit - (FullYearBenefitCOI - FullYearTermCOI) - LoanImpact - WithdrawalImpact - PreTestDumpOutImpact - NonExemptAmountImpact + SuckIn - NCPI;
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyACBKey", PolicyACB);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "DEBUG_ACBCollection", ACBCollection);
			return ScenarioDataCollection;
		}
	}

}
