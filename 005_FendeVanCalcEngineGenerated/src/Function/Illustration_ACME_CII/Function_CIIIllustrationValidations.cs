/*
 * Adds warning message IDs to a premium calculation's validation list. Execute reads the existing
 * message-ID list and the total-premium list from the premiums dictionary, and two trigger values
 * from the segments dictionary. It compares the first total premium against fixed thresholds and
 * appends "W101" and/or "W103" when a threshold is exceeded while the matching trigger equals 1.
 * The updated list is stored back under the same key, and the premiums dictionary passed in is
 * modified in place and returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>
    /// Static with no per-call fields, so calls share nothing except the helper instance below.
    /// </summary>
    public static class Function_CIIIllustrationValidations
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used; every conversion,
        /// lookup and append in Execute goes through this single instance.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Returns the same PremiumsDataCollection instance it receives, after updating its
        /// "ValidationMessageIDArrayKey" entry; SegmentsDataCollection is only read, never written.
        /// </summary>
        public static System.Collections.Generic.Dictionary<System.String, System.Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx,System.Collections.Generic.Dictionary<System.String, System.Object> PremiumsDataCollection,System.Collections.Generic.Dictionary<System.String, System.Object> SegmentsDataCollection)
        {
  // Locals are declared here with empty or zero defaults and given their working values in the
  // assignment block further down.
  System.String strConst1="";
  System.String strConst2="";
  System.String strConst3="";
  System.String strConst4="";
  System.String strConst5="";
  System.String strConst6="";
  System.String strConst7="";
  System.String strConst8="";
  System.String strConst9="";
  System.String strConst10="";
  System.String strConst11="";
  System.String strConst12="";
  System.String strConst13="";
  System.Int32 numConst14=(System.Int32)0;
  System.Int32 numConst15=(System.Int32)0;
  System.Int32 numConst16=(System.Int32)0;
  System.Int32 numConst17=(System.Int32)0;
  System.Int32 numConst18=(System.Int32)0;
  System.Int32 numConst19=(System.Int32)0;
  System.Int32 numConst20=(System.Int32)0;
  System.Int32 numConst21=(System.Int32)0;
  System.Int32 numConst22=(System.Int32)0;
  System.Int32 numConst23=(System.Int32)0;
  System.Double numConst24=(System.Double)0;
  System.Double numConst25=(System.Double)0;
  System.String strConst26="";
  System.String strConst27="";
  System.String strConst28="";
  System.String strConst29="";
  System.String strConst30="";
  System.String strConst31="";
  System.String strConst32="";
  System.String strConst33="";
  System.String strConst34="";
  System.String strConst35="";
  System.String strConst36="";
  System.String strConst37="";
  System.String strConst38="";
  System.String strConst39="";
  System.String strConst40="";
  System.String strConst41="";
  System.String strConst42="";
  System.String strConst43="";
  System.String strConst44="";
  System.String strConst45="";
  System.String strConst46="";
  System.String strConst47="";
  System.String strConst48="";
  System.String strConst49="";
  System.String strConst50="";
  System.String strConst51="";
  System.Double numConst52=(System.Double)0;
  System.Double numConst53=(System.Double)0;
  System.Double numConst54=(System.Double)0;
  System.Double numConst55=(System.Double)0;
  System.Double numConst56=(System.Double)0;
  System.Double numConst57=(System.Double)0;
  System.Double numConst58=(System.Double)0;
  System.Double numConst59=(System.Double)0;
  System.Int32 numConst60=(System.Int32)0;
  System.Int32 numConst61=(System.Int32)0;
  System.String strConst62="";
  System.String strConst63="";
  System.String strConst64="";
  System.String strConst65="";
  System.String strConst66="";
  System.String strConst67="";
  System.Double numConst68=(System.Double)0;
  System.Double numConst69=(System.Double)0;
  System.Double numConst70=(System.Double)0;
  System.Int32 numConst71=(System.Int32)0;
  System.Double numConst72=(System.Double)0;
  System.Double numConst73=(System.Double)0;
  System.Int32 numConst74=(System.Int32)0;
  System.Int32 numConst75=(System.Int32)0;
  System.Double numConst76=(System.Double)0;
  System.String strConst77="";
  System.String strConst78="";
  System.Boolean boolConst79=false;
  System.Boolean boolConst80=false;
  System.String strConst81="";
  System.String strConst82="";
  System.Int32 numConst83=(System.Int32)0;
  System.Int32 numConst84=(System.Int32)0;
  System.String strConst85="";
  System.Double numConst86=(System.Double)0;
  System.Int32 numConst87=(System.Int32)0;
  // Starts as an empty list and is replaced by the list read from PremiumsDataCollection before
  // anything is appended to it.
  List<System.String> lstConst88 = new List<System.String>(AsHelper.ToInt(0));
  lstConst88.AddRange(Enumerable.Repeat<System.String>(null, AsHelper.ToInt(0)));
  System.Int32 numConst89=(System.Int32)0;
  System.Int32 numConst90=(System.Int32)0;
  // Same pattern for the premium list: it is replaced by the stored total-premium list before it
  // is indexed.
  List<System.Nullable<System.Double>> lstConst91 = new List<System.Nullable<System.Double>>(AsHelper.ToInt(0));
  lstConst91.AddRange(Enumerable.Repeat<System.Nullable<System.Double>>(new Nullable<System.Double>(numConst73), AsHelper.ToInt(0)));
  System.Double numConst92=(System.Double)0;
  System.String strConst93="";
  strConst1=System.Convert.ToString("01");
  strConst2=System.Convert.ToString("03");
  strConst3=System.Convert.ToString("01");
  strConst4=System.Convert.ToString("12");
  strConst5=System.Convert.ToString("99");
  strConst6=System.Convert.ToString("01");
  strConst7=System.Convert.ToString("02");
  strConst8=System.Convert.ToString("03");
  strConst9=System.Convert.ToString("01");
  strConst10=System.Convert.ToString("03");
  strConst11=System.Convert.ToString("02");
  strConst12=System.Convert.ToString("04");
  strConst13=System.Convert.ToString("00");
  numConst14=AsHelper.ToInt(100);
  numConst15=AsHelper.ToInt(65);
  numConst16=AsHelper.ToInt(60);
  numConst17=AsHelper.ToInt(60);
  numConst18=AsHelper.ToInt(70);
  numConst19=AsHelper.ToInt(70);
  numConst20=AsHelper.ToInt(25);
  numConst21=AsHelper.ToInt(17);
  numConst22=AsHelper.ToInt(18);
  numConst23=AsHelper.ToInt(16);
  numConst24=AsHelper.ToDouble(0.09);
  numConst25=AsHelper.ToDouble(12d);
  strConst26=System.Convert.ToString("37");
  strConst27=System.Convert.ToString("01");
  strConst28=System.Convert.ToString("35");
  strConst29=System.Convert.ToString("20");
  strConst30=System.Convert.ToString("07");
  strConst31=System.Convert.ToString("00");
  strConst32=System.Convert.ToString("01");
  strConst33=System.Convert.ToString("02");
  strConst34=System.Convert.ToString("00");
  strConst35=System.Convert.ToString("01");
  strConst36=System.Convert.ToString("02");
  strConst37=System.Convert.ToString("01");
  strConst38=System.Convert.ToString("02");
  strConst39=System.Convert.ToString("03");
  strConst40=System.Convert.ToString("04");
  strConst41=System.Convert.ToString("04");
  strConst42=System.Convert.ToString("76");
  strConst43=System.Convert.ToString("77");
  strConst44=System.Convert.ToString("71");
  strConst45=System.Convert.ToString("69");
  strConst46=System.Convert.ToString("72");
  strConst47=System.Convert.ToString("01");
  strConst48=System.Convert.ToString("02");
  strConst49=System.Convert.ToString("03");
  strConst50=System.Convert.ToString("01");
  strConst51=System.Convert.ToString("02");
  // numConst52 and numConst53 are the thresholds the two checks below compare the premium against,
  // both 50000.
  numConst52=AsHelper.ToDouble(50000);
  numConst53=AsHelper.ToDouble(50000);
  numConst54=AsHelper.ToDouble(50000);
  numConst55=AsHelper.ToDouble(100000);
  numConst56=AsHelper.ToDouble(250000);
  numConst57=AsHelper.ToDouble(500000);
  numConst58=AsHelper.ToDouble(50000);
  numConst59=AsHelper.ToDouble(100000);
  numConst60=AsHelper.ToInt(6);
  numConst61=AsHelper.ToInt(4);
  strConst62=System.Convert.ToString("SLF_CII_T10_LIFEPAY");
  strConst63=System.Convert.ToString("SLF_CII_T75_LIFEPAY");
  strConst64=System.Convert.ToString("SLF_CII_T100_LIFEPAY");
  strConst65=System.Convert.ToString("SLF_CII_T75_LIMPAY15");
  strConst66=System.Convert.ToString("SLF_CII_T100_LIMPAY10");
  strConst67=System.Convert.ToString("SLF_CII_T100_LIMPAY15");
  numConst68=AsHelper.ToDouble(-3);
  numConst69=AsHelper.ToDouble(-2);
  numConst70=AsHelper.ToDouble(999999999999L);
  // numConst71 is 1, the only trigger value that enables each warning.
  numConst71=AsHelper.ToInt(1);
  numConst72=AsHelper.ToDouble(1);
  numConst73=AsHelper.ToDouble(0);
  numConst74=AsHelper.ToInt(0);
  numConst75=AsHelper.ToInt(-1);
  numConst76=AsHelper.ToDouble(-1d);
  strConst77=System.Convert.ToString("CHECKED");
  strConst78=System.Convert.ToString("UNCHECKED");
  boolConst79=AsHelper.ToBool(true);
  boolConst80=AsHelper.ToBool(false);
  strConst81=System.Convert.ToString("01");
  strConst82=System.Convert.ToString("00");
  numConst83=AsHelper.ToInt(1);
  numConst84=AsHelper.ToInt(0);
  strConst85=System.Convert.ToString("NA");
  numConst86=AsHelper.ToDouble(3.141592);
  numConst87=AsHelper.ToInt(2);
  // A direct cast, so the stored object must be a List<string> or the cast throws
  // InvalidCastException. Starting from the existing list keeps any message IDs added earlier, and
  // new IDs go after them.
  lstConst88=(List<System.String>)(System.Object)AsHelper.ItemAtIndex(PremiumsDataCollection, "ValidationMessageIDArrayKey");
  // Both trigger values are read as ints; only a value equal to 1 turns on the matching warning
  // below.
  numConst89=(System.Int32)AsHelper.ToInt((System.Object)AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBTriggerKey"));
  numConst90=(System.Int32)AsHelper.ToInt((System.Object)AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBTriggerKey"));
  // The same cast rule applies here: the stored value must be a List<double?>.
  lstConst91=(List<System.Nullable<System.Double>>)(System.Object)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
  // Only the first element, at index 0, of the total-premium list is checked; later entries play
  // no part in either warning.
  numConst92=AsHelper.ToDouble((System.Object)AsHelper.ItemAtIndex((System.Collections.IList)lstConst91, (System.Int32)0));
  // The comparison is strictly greater. With a first total premium of 50000 and the trigger at 1,
  // nothing is added. With 50000.01 and the trigger at 1, "W101" is appended.
  if ((System.Boolean)((numConst92 > numConst52 && numConst89 == numConst71)))
  {
   // strConst93 is reused as a scratch holder for whichever ID is being appended.
   strConst93 = System.Convert.ToString("W101");
   AsHelper.AppendTo(ref lstConst88, (System.Object)strConst93);
  }
  // This check is independent of the first, so both IDs can be added in one call. For example, a
  // premium of 60000 with both triggers at 1 appends "W101" then "W103", in that order; the same
  // premium with only the second trigger at 1 appends just "W103".
  if ((System.Boolean)((numConst92 > numConst53 && numConst90 == numConst71)))
  {
   strConst93 = System.Convert.ToString("W103");
   AsHelper.AppendTo(ref lstConst88, (System.Object)strConst93);
  }
  // AppendTo takes the list by ref, so the variable may refer to a different list afterward.
  // Storing it back keeps the dictionary entry in step with what was appended.
  AsHelper.CollectionSetValue(PremiumsDataCollection, "ValidationMessageIDArrayKey", (object)lstConst88);
  // Callers get back the same dictionary they passed in, so any other reference to it also sees
  // the new message IDs.
  return PremiumsDataCollection;
        }
    }
}
