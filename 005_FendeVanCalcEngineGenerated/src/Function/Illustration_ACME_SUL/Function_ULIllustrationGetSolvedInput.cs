/*
 * Before a solve runs, folds the trial amounts of a solve into the illustration's scheduled input
 * arrays. The target solve type key chosen by the caller picks which array is affected. For the
 * chosen type, the scheduled list and its solve list are summed element by element. The sum
 * replaces the scheduled list, and the solve list is reset to MonthsToIllustrate zeros. For two
 * other type keys, the trial amount is instead written into the segments collection. The
 * dictionaries passed in are changed through the helper rather than copied. The input collection
 * is returned, and the segments collection goes back through the ref parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationGetSolvedInput
 {
  /// <summary>
  /// Resolved once from the Ninject kernel when the type is initialized. All later conversions,
  /// lookups and writes into the dictionaries go through this helper.
  /// </summary>
  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
  public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> InputArraysCollection, Dictionary<string, object> SolveForDataCollection, int MonthsToIllustrate, Dictionary<string, object> SegmentsDataCollection, ref Dictionary<string, object> oSegmentsDataCollection)
  {
   string CHGTYP = string.Empty;
   string ADJTYP = string.Empty;
   string CHGTYPAMT = string.Empty;
   string ADJTYPAMT = string.Empty;
   string CHGTYPMONS = string.Empty;
   string ADJTYPMONS = string.Empty;
   string INCDCTRKEYPAY = string.Empty;
   string INCDCTRKEYOUT = string.Empty;
   string INCDCTRKEYLNS = string.Empty;
   string INCDCTRKEYWTH = string.Empty;
   string INCDCTRKEYAUTO = string.Empty;
   string INCDCTRKEYLP = string.Empty;
   string INCDCTRKEYSP = string.Empty;
   string OUTWDTYPLN = string.Empty;
   string OUTWDTYPIN = string.Empty;
   string OUTWDTYPOUT = string.Empty;
   string OUTWDTYPLNWT = string.Empty;
   string OUTWDTYPWTLN = string.Empty;
   string OUTWDTYPAUTO = string.Empty;
   string POLYRWPMTTYP = string.Empty;
   string POLYRWOUTWDTYP = string.Empty;
   string POLYRWLOANTYP = string.Empty;
   string POLYRWWTHTRUNCTYP = string.Empty;
   string POLYRWRLRTYP = string.Empty;
   string POLYRWSURTYP = string.Empty;
   string WDLNSIDTYP = string.Empty;
   string WDLNSIDTYPXTX = string.Empty;
   string WDLNSIDTYPSPR = string.Empty;
   string WDLNSIDTYP1 = string.Empty;
   string WDLNSIDTYP2 = string.Empty;
   string WDLNSIDTYPDB = string.Empty;
   string POLYRWLFNBLN = string.Empty;
   string POLYRWLFNBRV = string.Empty;
   string CLMAMTTYPDBYLD = string.Empty;
   string TGTSBTY1 = string.Empty;
   string TGTSBTY2 = string.Empty;
   string TGTSBTYLFN = string.Empty;
   string TGTSBTYDB = string.Empty;
   string TRGSBGTGU1 = string.Empty;
   string TRGSBGTGU2 = string.Empty;
   string TRGSBGTGU3 = string.Empty;
   string TRGSBGTGU4 = string.Empty;
   string AGRSBAS0 = string.Empty;
   string AGRSBAS1 = string.Empty;
   string TRGSLVDTYP = string.Empty;
   string TRGSLVDCTR1 = string.Empty;
   string TRGSLVDCTR2 = string.Empty;
   string TRGSLVDCTR3 = string.Empty;
   string TRGSLVDCTR4 = string.Empty;
   string TRGSLVDCTR5 = string.Empty;
   string TRGSLVDCTR6 = string.Empty;
   string TRGSLVDCTR7 = string.Empty;
   string TRGSLVDCTR8 = string.Empty;
   string TRGSLVDCTR9 = string.Empty;
   string TGTSBTRENTLOL = string.Empty;
   string TGTSBTRENTLOR = string.Empty;
   string TGTSBTWTHLOL = string.Empty;
   string TGTSBTWTHLOR = string.Empty;
   string TGTSBTBASSINC = string.Empty;
   string TGTSBTLFNBEN = string.Empty;
   string CHGFLG1 = string.Empty;
   string CHGFLG2 = string.Empty;
   string FLXFLG1 = string.Empty;
   string FLXFLG2 = string.Empty;
   string FLXFLG3 = string.Empty;
   string FLXIND1 = string.Empty;
   string FLXIND2 = string.Empty;
   string IHLKE1 = string.Empty;
   string IHLKE2 = string.Empty;
   string IHLKE3 = string.Empty;
   string IHLKE4 = string.Empty;
   string IHLKE5 = string.Empty;
   string RPKIN1 = string.Empty;
   string RPKIN2 = string.Empty;
   string RPKIN3 = string.Empty;
   string RPKIN4 = string.Empty;
   string WDTYPLNPOL = string.Empty;
   string BASADDCDELP = string.Empty;
   string BASADDCDELR = string.Empty;
   string BASADDCDLHS = string.Empty;
   string BASADDCDLFB = string.Empty;
   string BASADDCDLRB = string.Empty;
   string BASFLGCSTBASE = string.Empty;
   string MCBMC = string.Empty;
   string LRSFLG1 = string.Empty;
   string LRSFLG2 = string.Empty;
   int fAVE = 0;
   int fMIN = 0;
   int fMAX = 0;
   double BIG = 0;
   int LIFE = 0;
   double ONE = 0;
   double ZERO = 0;
   int ZEROINT = 0;
   int MONEGINT = 0;
   double MONE = 0;
   string CHECKED = string.Empty;
   string UNCHECKED = string.Empty;
   bool revtrue = false;
   bool revfalse = false;
   string RWRCALC = string.Empty;
   string RWRCALCZ = string.Empty;
   int REPCNTTRUE = 0;
   int REPCNTFALSE = 0;
   string NAbol = string.Empty;
   double PI = 0;
   int DOB = 0;
   string TargetSolveTypeKey = string.Empty;
   string TargetSolveSubTypeKey = string.Empty;
   bool revbol = false;
   List<double?> ScheduledDepositsAmountArray = new List<double?>();
   List<double?> ScheduledDepositsAmountForSolveArray = new List<double?>();
   List<double?> ntDep = new List<double?>();
   List<double?> ScheduledWithdrawalsAmountArray = new List<double?>();
   List<double?> ScheduledWDLoansAmountForSolveArray = new List<double?>();
   List<double?> nwWD = new List<double?>();
   List<double?> ScheduledLoansAmountArray = new List<double?>();
   List<double?> nwLN = new List<double?>();
   double TrialAmount = 0;
   string TargetSolveBaseSegmentGUID = string.Empty;
   string ssegAmt = string.Empty;
   Dictionary<string, object> myRenDic = new Dictionary<string, object>();
   // Every code below is a string, and later tests use string equality. Leading zeros therefore
   // matter: "01" does not equal "1".
   CHGTYP = Convert.ToString("01");
   ADJTYP = Convert.ToString("02");
   CHGTYPAMT = Convert.ToString("01");
   ADJTYPAMT = Convert.ToString("02");
   CHGTYPMONS = Convert.ToString("01");
   ADJTYPMONS = Convert.ToString("03");
   INCDCTRKEYPAY = Convert.ToString("01");
   INCDCTRKEYOUT = Convert.ToString("12");
   INCDCTRKEYLNS = Convert.ToString("T10");
   INCDCTRKEYWTH = Convert.ToString("T10RPB");
   INCDCTRKEYAUTO = Convert.ToString("T15");
   INCDCTRKEYLP = Convert.ToString("T20");
   INCDCTRKEYSP = Convert.ToString("T30");
   OUTWDTYPLN = Convert.ToString("01");
   OUTWDTYPIN = Convert.ToString("02");
   OUTWDTYPOUT = Convert.ToString("03");
   OUTWDTYPLNWT = Convert.ToString("01");
   OUTWDTYPWTLN = Convert.ToString("03");
   OUTWDTYPAUTO = Convert.ToString("02");
   POLYRWPMTTYP = Convert.ToString("04");
   POLYRWOUTWDTYP = Convert.ToString("37");
   POLYRWLOANTYP = Convert.ToString("01");
   POLYRWWTHTRUNCTYP = Convert.ToString("35");
   POLYRWRLRTYP = Convert.ToString("20");
   POLYRWSURTYP = Convert.ToString("07");
   WDLNSIDTYP = Convert.ToString("00");
   WDLNSIDTYPXTX = Convert.ToString("01");
   WDLNSIDTYPSPR = Convert.ToString("02");
   WDLNSIDTYP1 = Convert.ToString("01");
   WDLNSIDTYP2 = Convert.ToString("02");
   WDLNSIDTYPDB = Convert.ToString("00");
   POLYRWLFNBLN = Convert.ToString("11");
   POLYRWLFNBRV = Convert.ToString("10");
   CLMAMTTYPDBYLD = Convert.ToString("79");
   TGTSBTY1 = Convert.ToString("01");
   TGTSBTY2 = Convert.ToString("04");
   TGTSBTYLFN = Convert.ToString("71");
   TGTSBTYDB = Convert.ToString("34");
   TRGSBGTGU1 = Convert.ToString("01");
   TRGSBGTGU2 = Convert.ToString("02");
   TRGSBGTGU3 = Convert.ToString("03");
   TRGSBGTGU4 = Convert.ToString("04");
   AGRSBAS0 = Convert.ToString("01");
   AGRSBAS1 = Convert.ToString("02");
   TRGSLVDTYP = Convert.ToString("34");
   TRGSLVDCTR1 = Convert.ToString("300");
   TRGSLVDCTR2 = Convert.ToString("341");
   TRGSLVDCTR3 = Convert.ToString("301");
   TRGSLVDCTR4 = Convert.ToString("340");
   TRGSLVDCTR5 = Convert.ToString("701");
   TRGSLVDCTR6 = Convert.ToString("700");
   TRGSLVDCTR7 = Convert.ToString("3401");
   TRGSLVDCTR8 = Convert.ToString("3402");
   TRGSLVDCTR9 = Convert.ToString("3403");
   TGTSBTRENTLOL = Convert.ToString("131");
   TGTSBTRENTLOR = Convert.ToString("137");
   TGTSBTWTHLOL = Convert.ToString("520");
   TGTSBTWTHLOR = Convert.ToString("530");
   TGTSBTBASSINC = Convert.ToString("700");
   TGTSBTLFNBEN = Convert.ToString("701");
   CHGFLG1 = Convert.ToString("01");
   CHGFLG2 = Convert.ToString("02");
   FLXFLG1 = Convert.ToString("01");
   FLXFLG2 = Convert.ToString("02");
   FLXFLG3 = Convert.ToString("03");
   FLXIND1 = Convert.ToString("01");
   FLXIND2 = Convert.ToString("02");
   IHLKE1 = Convert.ToString("01");
   IHLKE2 = Convert.ToString("02");
   IHLKE3 = Convert.ToString("03");
   IHLKE4 = Convert.ToString("04");
   IHLKE5 = Convert.ToString("05");
   RPKIN1 = Convert.ToString("01");
   RPKIN2 = Convert.ToString("02");
   RPKIN3 = Convert.ToString("03");
   RPKIN4 = Convert.ToString("04");
   WDTYPLNPOL = Convert.ToString("22");
   BASADDCDELP = Convert.ToString("34");
   BASADDCDELR = Convert.ToString("75");
   BASADDCDLHS = Convert.ToString("76");
   BASADDCDLFB = Convert.ToString("77");
   BASADDCDLRB = Convert.ToString("78");
   BASFLGCSTBASE = Convert.ToString("08");
   MCBMC = Convert.ToString("80");
   LRSFLG1 = Convert.ToString("01");
   LRSFLG2 = Convert.ToString("02");
   // Numeric and boolean constants are set through the helper's converters rather than as
   // literals.
   fAVE = AsHelper.ToInt(3);
   fMIN = AsHelper.ToInt(1);
   fMAX = AsHelper.ToInt(2);
   BIG = AsHelper.ToDouble(999999999999);
   LIFE = AsHelper.ToInt(1);
   ONE = AsHelper.ToDouble(1);
   ZERO = AsHelper.ToDouble(0);
   ZEROINT = AsHelper.ToInt(0);
   MONEGINT = AsHelper.ToInt(-1);
   MONE = AsHelper.ToDouble(-1);
   CHECKED = Convert.ToString("CHECKED");
   UNCHECKED = Convert.ToString("UNCHECKED");
   revtrue = AsHelper.ToBool(true);
   revfalse = AsHelper.ToBool(false);
   RWRCALC = Convert.ToString("01");
   RWRCALCZ = Convert.ToString("00");
   REPCNTTRUE = AsHelper.ToInt(1);
   REPCNTFALSE = AsHelper.ToInt(0);
   NAbol = Convert.ToString("NA");
   PI = AsHelper.ToDouble(3.141592);
   DOB = AsHelper.ToInt(2);
   // Both keys come from the solve-for collection. If a lookup yields null, Convert.ToString
   // returns an empty string. An empty key matches none of the codes tested below, so none of the
   // update blocks run.
   TargetSolveTypeKey = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
   TargetSolveSubTypeKey = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey"));
   // revbol starts false, and the three tests below can each set it true. A type key of "131" or
   // "137" sets it. A type key of "341" or "301" also sets it. A type key of "340" sets it only
   // when the sub-type key is "3401" or "3403", so "340" with "3402" leaves it false.
   revbol = revfalse;
   if(TargetSolveTypeKey == TGTSBTRENTLOL || TargetSolveTypeKey == TGTSBTRENTLOR)
   {
    revbol = revtrue;
   }
   if(TargetSolveTypeKey == TRGSLVDCTR2 || TargetSolveTypeKey == TRGSLVDCTR3)
   {
    revbol = revtrue;
   }
   if(TargetSolveTypeKey == TRGSLVDCTR4 && (TargetSolveSubTypeKey == TRGSLVDCTR7 || TargetSolveSubTypeKey == TRGSLVDCTR9))
   {
    revbol = revtrue;
   }
   // The type keys tested here and in the later blocks ("520", "530", "700", "701") are all
   // different. As a result, at most one of the four update blocks runs on any call.
   if(revbol == revtrue)
   {
    ScheduledDepositsAmountArray = new List<double?>(AsHelper.ToInt(0));
    ScheduledDepositsAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
    // The direct casts need the stored values under both keys to be List<double?> objects.
    ScheduledDepositsAmountArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledDepositsAmountArrayKey");
    ScheduledDepositsAmountForSolveArray = new List<double?>(AsHelper.ToInt(0));
    ScheduledDepositsAmountForSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
    ScheduledDepositsAmountForSolveArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey");
    // The loop bound is ntDep.Count, so ntDep must be no longer than either source list or the
    // indexing below goes out of range.
    AsHelper.Resize(ref ntDep, AsHelper.GetMinLength(new IList[]{ScheduledDepositsAmountArray, ScheduledDepositsAmountForSolveArray}));
    for(int i1 = 0; i1 < ntDep.Count; i1++)
    {
     // Worked example: deposits [100, 100, 100] plus solve amounts [50, 0, 25] give [150, 100,
     // 125]. Casting double? to double throws if either element at an index is null.
     ntDep[i1] = (double)ScheduledDepositsAmountArray[i1] + (double)ScheduledDepositsAmountForSolveArray[i1];
    }
    // The summed list replaces the scheduled deposits. The solve array is then reset to
    // MonthsToIllustrate zeros. If this block runs again on the same collection, it adds zeros
    // rather than the same trial amounts a second time.
    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountArrayKey", ntDep);
    ScheduledDepositsAmountForSolveArray = new List<double?>(AsHelper.ToInt(MonthsToIllustrate));
    ScheduledDepositsAmountForSolveArray.AddRange(Enumerable.Repeat<double?>(ZERO, AsHelper.ToInt(MonthsToIllustrate)));
    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArray);
   }
   // Type key "520" merges the shared withdrawal/loan solve array into the scheduled withdrawals.
   if(TargetSolveTypeKey == TGTSBTWTHLOL)
   {
    ScheduledWithdrawalsAmountArray = new List<double?>(AsHelper.ToInt(0));
    ScheduledWithdrawalsAmountArray.AddRange(Enumerable.Repeat<double?>(ZERO, AsHelper.ToInt(0)));
    ScheduledWithdrawalsAmountArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey");
    ScheduledWDLoansAmountForSolveArray = new List<double?>(AsHelper.ToInt(0));
    ScheduledWDLoansAmountForSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
    // This solve list is the same one the "530" branch reads. Since only one branch can match a
    // given key, the list is consumed by either withdrawals or loans, never both.
    ScheduledWDLoansAmountForSolveArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey");
    AsHelper.Resize(ref nwWD, AsHelper.GetMinLength(new IList[]{ScheduledWithdrawalsAmountArray, ScheduledWDLoansAmountForSolveArray}));
    for(int i2 = 0; i2 < nwWD.Count; i2++)
    {
     // Same element-wise sum as for deposits. For example, withdrawals [0, 200] plus solve amounts
     // [300, 0] give [300, 200]. A null element in either list throws.
     nwWD[i2] = (double)ScheduledWithdrawalsAmountArray[i2] + (double)ScheduledWDLoansAmountForSolveArray[i2];
    }
    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey", nwWD);
    // The shared solve list is reset to MonthsToIllustrate zeros after being merged, just as in
    // the deposits block.
    ScheduledWDLoansAmountForSolveArray = new List<double?>(AsHelper.ToInt(MonthsToIllustrate));
    ScheduledWDLoansAmountForSolveArray.AddRange(Enumerable.Repeat<double?>(ZERO, AsHelper.ToInt(MonthsToIllustrate)));
    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey", ScheduledWDLoansAmountForSolveArray);
   }
   // Type key "530" uses the same pattern, but adds the shared solve array to the scheduled loans
   // instead.
   if(TargetSolveTypeKey == TGTSBTWTHLOR)
   {
    ScheduledLoansAmountArray = new List<double?>(AsHelper.ToInt(0));
    ScheduledLoansAmountArray.AddRange(Enumerable.Repeat<double?>(ZERO, AsHelper.ToInt(0)));
    ScheduledLoansAmountArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledLoansAmountArrayKey");
    ScheduledWDLoansAmountForSolveArray = new List<double?>(AsHelper.ToInt(0));
    ScheduledWDLoansAmountForSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
    ScheduledWDLoansAmountForSolveArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey");
    AsHelper.Resize(ref nwLN, AsHelper.GetMinLength(new IList[]{ScheduledLoansAmountArray, ScheduledWDLoansAmountForSolveArray}));
    for(int i3 = 0; i3 < nwLN.Count; i3++)
    {
     // Element-wise sum, bounded by nwLN.Count. It needs non-null elements in both lists at every
     // index up to that count.
     nwLN[i3] = (double)ScheduledLoansAmountArray[i3] + (double)ScheduledWDLoansAmountForSolveArray[i3];
    }
    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansAmountArrayKey", nwLN);
    ScheduledWDLoansAmountForSolveArray = new List<double?>(AsHelper.ToInt(MonthsToIllustrate));
    ScheduledWDLoansAmountForSolveArray.AddRange(Enumerable.Repeat<double?>(ZERO, AsHelper.ToInt(MonthsToIllustrate)));
    // The shared solve list is reset to zeros here too, after being added into loans.
    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey", ScheduledWDLoansAmountForSolveArray);
   }
   // Type keys "700" and "701" leave the arrays alone. Instead, they write the trial amount into
   // the segments collection under a key built from the base segment GUID. For GUID "abc", the key
   // is "OriginalSegmentAmount_abc".
   if(TargetSolveTypeKey == TRGSLVDCTR6 || TargetSolveTypeKey == TRGSLVDCTR5)
   {
    // The trial amount goes through the helper's double converter before being stored, so the
    // segments collection holds the converted number.
    TrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
    TargetSolveBaseSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBaseSegmentGUIDKey"));
    ssegAmt = "OriginalSegmentAmount_" + TargetSolveBaseSegmentGUID;
    AsHelper.CollectionSetValue(SegmentsDataCollection, ssegAmt, TrialAmount);
   }
   // The segments collection is put into a one-entry dictionary under "RenameKey" and read back
   // out. The cast needs the value that comes back to be a Dictionary<string, object>. The caller
   // gets it through the ref parameter after any trial amount has been written above.
   myRenDic = new Dictionary<string, object>();
   AsHelper.CollectionSetValue(myRenDic, "RenameKey", SegmentsDataCollection);
   oSegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(myRenDic, "RenameKey");
   // The collection passed in is returned, so the return value and the caller's argument are the
   // same dictionary, with any merged arrays already stored in it.
   return InputArraysCollection;
  }
 }
}
