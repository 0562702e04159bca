/*
 * Applies per-segment cost-of-insurance overrides to an illustration's input data. Execute takes
 * the segment data and input-array dictionaries out of the illustration input and walks the base
 * segment suffix list. For each segment whose override type is not NA, it either scales every
 * entry of the segment's adult and juvenile COI rate arrays by the override value or writes the
 * override value flat over their leading entries. The arrays of each such segment are then stored
 * back under their working keys and under Original-prefixed keys. The segment dictionary is put
 * back into the input dictionary, and that dictionary is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ie = FendeVan;
using DT = System.DateTime;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcCOIOverride
    {
    /// <summary>
    /// Resolved once from the Ninject kernel when the class is initialized, then shared by every
    /// call to Execute.
    /// </summary>
    private static readonly global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
    /// <summary>
    /// Reads and updates IllustrationInputDataCollection and returns that same dictionary; illusCtx
    /// is not read. The SegmentsDataCollectionKey and InputArraysCollectionKey entries must hold
    /// Dictionary&lt;string, object&gt; values, because the casts below throw InvalidCastException
    /// for any other non-null type.
    /// </summary>
    public static Dictionary<string, object> Execute(global::FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection)
    {
    double InfinityValue = 0;
int One = 0;
double OneValue = 0;
double ZeroValue = 0;
int Zero = 0;
int NegativeOne = 0;
double NegativeOneValue = 0;
string CHECKED = String.Empty;
string UNCHECKED = String.Empty;
bool TRUE = false;
bool FALSE = false;
string ONE = String.Empty;
string ZERO = String.Empty;
int OneInt = 0;
int ZeroInt = 0;
string NA = String.Empty;
double PiValue = 0;
int Two = 0;
string COIOverrideCodeValue_ACMESPCL = String.Empty;
string COIOverrideCodeValue_SPCL = String.Empty;
string COIOverrideCodeValue_ULB = String.Empty;
string COIOverrideCodeValue_ULC = String.Empty;
string COIOverrideCodeValue_ULG = String.Empty;
string AdditionalCodeValue1 = String.Empty;
string AdditionalCodeValue2 = String.Empty;
string COIOverrideCodeValue_ULCAccum = String.Empty;
string COIOverrideCodeValue_ULGAccum = String.Empty;
string COIOverrideCodeValue_ULP = String.Empty;
string COIOverrideCodeValue_SPULP = String.Empty;
string COIOverrideCodeValue_ULPBOY = String.Empty;
string COIOverrideCodeValue_87CVATINDTERM = String.Empty;
string COIOverrideCodeValue_87CVATGROUPTERM = String.Empty;
string COIOverrideCodeValue_ULPT = String.Empty;
string COIOverrideCodeValue_ULT = String.Empty;
string COIOverrideCodeValue_SPULT = String.Empty;
string COIOverrideCodeValue_SPULT30 = String.Empty;
string COIOverrideCodeValue_ULPSA = String.Empty;
string COIOverrideCodeValue_ULTG = String.Empty;
string COIOverrideCodeValue_87CVATSGROUPTERM = String.Empty;
string COIOverrideCodeValue_SPULTG = String.Empty;
string COIOverrideCodeValue_ULPPP = String.Empty;
string COIOverrideCodeValue_ULPSS = String.Empty;
string COIOverrideCodeValue_ULPL = String.Empty;
string COIOverrideCodeValue_ULCLIQ = String.Empty;
string COIOverrideCodeValue_ULCMDA = String.Empty;
string COIOverrideCodeValue_ULGLIQ = String.Empty;
string COIOverrideCodeValue_LIQ = String.Empty;
string COIOverrideCodeValue_SPLIQ = String.Empty;
string COIOverrideCodeValue_ULSTEP = String.Empty;
string COIOverrideCodeValue_STEP = String.Empty;
string COIOverrideCodeValue_SPSTEP = String.Empty;
string AdditionalCodeValue3 = String.Empty;
string AdditionalCodeValue4 = String.Empty;
string AdditionalCodeValue5 = String.Empty;
string AdditionalCodeValue6 = String.Empty;
string AdditionalCodeValue7 = String.Empty;
string COIOverrideTypeCodeValue_COIPercentageOverride = String.Empty;
string COIOverrideTypeCodeValue_COIRateOverride = String.Empty;
string COIOverrideTypeCodeValue_NoOverride = String.Empty;
string AdditionalCodeValue8 = String.Empty;
string ExchangeTypeACMEULS07CVR = String.Empty;
string ExchangeTypeACMEULSCVR = String.Empty;
string ExchangeType87CVR = String.Empty;
string ExchangeTypeSeriatimSS = String.Empty;
string ExchangeTypeStdCVRRiders = String.Empty;
string ExchangeTypeSLAICVR = String.Empty;
string ExchangeTypeSimultSS = String.Empty;
string ExchangeTypeSunJLCVR = String.Empty;
string ExchangeTypeSunJLNVCVR = String.Empty;
string ExchangeTypeSIMULTANEOUSSS = String.Empty;
string ExchangeTypeSEQUENTIALSS = String.Empty;
string ExchangeTypeSTDCVR = String.Empty;
string ExchangeTypeSTDCVRRIDERS = String.Empty;
string ExchangeTypeSTDCVRANDDI = String.Empty;
string ExchangeTypeSLAI1587CVR = String.Empty;
string ExchangeTypeSLNJACMECVR = String.Empty;
string ExchangeTypeSUNJL = String.Empty;
string ExchangeTypeSUNJLNV = String.Empty;
string PolicyFormNumber_ULS07CVR = String.Empty;
string PolicyFormNumber_NLS07CVR = String.Empty;
string PolicyFormNumber_ACMEULS07CVR = String.Empty;
string PolicyFormNumber_ACMEULSCVR = String.Empty;
string PolicyFormNumber_1587CVR = String.Empty;
string PolicyFormNumber_SLAI_1587CVR = String.Empty;
string PolicyFormNumber_SLNJACMECVR = String.Empty;
string PolicyFormNumber_SJLICVR = String.Empty;
string PolicyFormNumber_SJLNYCVR = String.Empty;
string AdditionalCodeValue9 = String.Empty;
string AdditionalCodeValue10 = String.Empty;
string AdditionalCodeValue11 = String.Empty;
string RelationshipIndOwnerNo_SC = String.Empty;
string RelationshipIndOwnerNo_SO = String.Empty;
string RelationshipIndOwnerYes_SC = String.Empty;
string RelationshipIndOwnerYes_SO = String.Empty;
string AdditionalCodeValue12 = String.Empty;
string AdditionalCodeValue13 = String.Empty;
string AdditionalCodeValue14 = String.Empty;
string AdditionalCodeValue15 = String.Empty;
string AdditionalCodeValue16 = String.Empty;
string AdditionalCodeValue17 = String.Empty;
string AdditionalCodeValue18 = String.Empty;
string AdditionalCodeValue19 = String.Empty;
string AdditionalCodeValue20 = String.Empty;
string AdditionalCodeValue21 = String.Empty;
int One1 = 0;
int Two1 = 0;
int Three = 0;
int NoOfMonths = 0;
Dictionary<string,object> SegmentsDataCollection = new Dictionary<string,object>();
Dictionary<string,object> InputArraysCollection = new Dictionary<string,object>();
List<string> BaseSegmentsGUIDArray = new List<string>();
int SegmentArrayLength = 0;
int SegmentIndex = 0;
string BaseSegmentSuffix = String.Empty;
string COIOverrideTypeKey = String.Empty;
string COIOverrideTypeCode = String.Empty;
string COIOverrideRateKey = String.Empty;
double COIOverrideRate = 0;
string COIRateArrayKey = String.Empty;
int COIRateArrayLength = 0;
string JuvenileCOIRateArrayKey = String.Empty;
int JuvenileArrayLength = 0;
string ULSegmentCalculationRulesMapKey = String.Empty;
Dictionary<string,object> SegmentCalculationRulesMap = new Dictionary<string,object>();
int COIDurationDesignFromMap = 0;
int LoopTo = 0;
int StatLoopVal = 0;
List<double?> COIRateArray = new List<double?>();
int JuvenileLoopTo = 0;
int JuvenileArrayStatLoopVal = 0;
List<double?> JuvenileCOIRateArray = new List<double?>();
string OriginalCOIRateArrayKy = String.Empty;
string OriginalJuvenileArrayKy = String.Empty;
// Fixed values set on every call. Of these, NA is the one the segment loop tests. The branch
// choice further down matches the override type by its text name, not by the numbered type codes
// set here.
InfinityValue = AsHelper.ToDouble(999999999999);
One = AsHelper.ToInt(1);
OneValue = AsHelper.ToDouble(1);
ZeroValue = AsHelper.ToDouble(0);
Zero = AsHelper.ToInt(0);
NegativeOne = AsHelper.ToInt(-1);
NegativeOneValue = AsHelper.ToDouble(-1d);
CHECKED = System.Convert.ToString("CHECKED");
UNCHECKED = System.Convert.ToString("UNCHECKED");
TRUE = AsHelper.ToBool(true);
FALSE = AsHelper.ToBool(false);
ONE = System.Convert.ToString("01");
ZERO = System.Convert.ToString("00");
OneInt = AsHelper.ToInt(1);
ZeroInt = AsHelper.ToInt(0);
NA = System.Convert.ToString("NA");
PiValue = AsHelper.ToDouble(3.141592);
Two = AsHelper.ToInt(2);
COIOverrideCodeValue_ACMESPCL = System.Convert.ToString("01");
COIOverrideCodeValue_SPCL = System.Convert.ToString("02");
COIOverrideCodeValue_ULB = System.Convert.ToString("01");
COIOverrideCodeValue_ULC = System.Convert.ToString("02");
COIOverrideCodeValue_ULG = System.Convert.ToString("01");
AdditionalCodeValue1 = System.Convert.ToString("03");
AdditionalCodeValue2 = System.Convert.ToString("01");
COIOverrideCodeValue_ULCAccum = System.Convert.ToString("12");
COIOverrideCodeValue_ULGAccum = System.Convert.ToString("T10");
COIOverrideCodeValue_ULP = System.Convert.ToString("T10RPB");
COIOverrideCodeValue_SPULP = System.Convert.ToString("T15");
COIOverrideCodeValue_ULPBOY = System.Convert.ToString("T20");
COIOverrideCodeValue_87CVATINDTERM = System.Convert.ToString("T30");
COIOverrideCodeValue_87CVATGROUPTERM = System.Convert.ToString("01");
COIOverrideCodeValue_ULPT = System.Convert.ToString("02");
COIOverrideCodeValue_ULT = System.Convert.ToString("03");
COIOverrideCodeValue_SPULT = System.Convert.ToString("01");
COIOverrideCodeValue_SPULT30 = System.Convert.ToString("03");
COIOverrideCodeValue_ULPSA = System.Convert.ToString("02");
COIOverrideCodeValue_ULTG = System.Convert.ToString("04");
COIOverrideCodeValue_87CVATSGROUPTERM = System.Convert.ToString("37");
COIOverrideCodeValue_SPULTG = System.Convert.ToString("01");
COIOverrideCodeValue_ULPPP = System.Convert.ToString("35");
COIOverrideCodeValue_ULPSS = System.Convert.ToString("20");
COIOverrideCodeValue_ULPL = System.Convert.ToString("07");
COIOverrideCodeValue_ULCLIQ = System.Convert.ToString("00");
COIOverrideCodeValue_ULCMDA = System.Convert.ToString("01");
COIOverrideCodeValue_ULGLIQ = System.Convert.ToString("02");
COIOverrideCodeValue_LIQ = System.Convert.ToString("01");
COIOverrideCodeValue_SPLIQ = System.Convert.ToString("02");
COIOverrideCodeValue_ULSTEP = System.Convert.ToString("00");
COIOverrideCodeValue_STEP = System.Convert.ToString("11");
COIOverrideCodeValue_SPSTEP = System.Convert.ToString("10");
AdditionalCodeValue3 = System.Convert.ToString("79");
AdditionalCodeValue4 = System.Convert.ToString("01");
AdditionalCodeValue5 = System.Convert.ToString("04");
AdditionalCodeValue6 = System.Convert.ToString("71");
AdditionalCodeValue7 = System.Convert.ToString("34");
COIOverrideTypeCodeValue_COIPercentageOverride = System.Convert.ToString("01");
COIOverrideTypeCodeValue_COIRateOverride = System.Convert.ToString("02");
COIOverrideTypeCodeValue_NoOverride = System.Convert.ToString("03");
AdditionalCodeValue8 = System.Convert.ToString("04");
ExchangeTypeACMEULS07CVR = System.Convert.ToString("01");
ExchangeTypeACMEULSCVR = System.Convert.ToString("02");
ExchangeType87CVR = System.Convert.ToString("34");
ExchangeTypeSeriatimSS = System.Convert.ToString("300");
ExchangeTypeStdCVRRiders = System.Convert.ToString("341");
ExchangeTypeSLAICVR = System.Convert.ToString("301");
ExchangeTypeSimultSS = System.Convert.ToString("340");
ExchangeTypeSunJLCVR = System.Convert.ToString("701");
ExchangeTypeSunJLNVCVR = System.Convert.ToString("700");
ExchangeTypeSIMULTANEOUSSS = System.Convert.ToString("3401");
ExchangeTypeSEQUENTIALSS = System.Convert.ToString("3402");
ExchangeTypeSTDCVR = System.Convert.ToString("3403");
ExchangeTypeSTDCVRRIDERS = System.Convert.ToString("131");
ExchangeTypeSTDCVRANDDI = System.Convert.ToString("137");
ExchangeTypeSLAI1587CVR = System.Convert.ToString("520");
ExchangeTypeSLNJACMECVR = System.Convert.ToString("530");
ExchangeTypeSUNJL = System.Convert.ToString("700");
ExchangeTypeSUNJLNV = System.Convert.ToString("701");
PolicyFormNumber_ULS07CVR = System.Convert.ToString("01");
PolicyFormNumber_NLS07CVR = System.Convert.ToString("02");
PolicyFormNumber_ACMEULS07CVR = System.Convert.ToString("01");
PolicyFormNumber_ACMEULSCVR = System.Convert.ToString("02");
PolicyFormNumber_1587CVR = System.Convert.ToString("03");
PolicyFormNumber_SLAI_1587CVR = System.Convert.ToString("01");
PolicyFormNumber_SLNJACMECVR = System.Convert.ToString("02");
PolicyFormNumber_SJLICVR = System.Convert.ToString("01");
PolicyFormNumber_SJLNYCVR = System.Convert.ToString("02");
AdditionalCodeValue9 = System.Convert.ToString("03");
AdditionalCodeValue10 = System.Convert.ToString("04");
AdditionalCodeValue11 = System.Convert.ToString("05");
RelationshipIndOwnerNo_SC = System.Convert.ToString("01");
RelationshipIndOwnerNo_SO = System.Convert.ToString("02");
RelationshipIndOwnerYes_SC = System.Convert.ToString("03");
RelationshipIndOwnerYes_SO = System.Convert.ToString("04");
AdditionalCodeValue12 = System.Convert.ToString("22");
AdditionalCodeValue13 = System.Convert.ToString("34");
AdditionalCodeValue14 = System.Convert.ToString("75");
AdditionalCodeValue15 = System.Convert.ToString("76");
AdditionalCodeValue16 = System.Convert.ToString("77");
AdditionalCodeValue17 = System.Convert.ToString("78");
AdditionalCodeValue18 = System.Convert.ToString("08");
AdditionalCodeValue19 = System.Convert.ToString("80");
AdditionalCodeValue20 = System.Convert.ToString("01");
AdditionalCodeValue21 = System.Convert.ToString("02");
Three = AsHelper.ToInt(3);
One1 = AsHelper.ToInt(1);
Two1 = AsHelper.ToInt(2);
NoOfMonths = AsHelper.ToInt(((AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"))));
// Segment data holds the rate arrays, the suffix list and the rules maps. The input arrays
// collection holds the per-segment override type and rate.
SegmentsDataCollection = (Dictionary<string,object>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey"));
InputArraysCollection = (Dictionary<string,object>)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey"));
BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString("''"), AsHelper.ToInt(0)));
// Each entry is a segment suffix, joined after an underscore to form the per-segment keys below.
// For example, suffix S1 gives COIOverrideType_S1, COIOverrideRate_S1, COIRateArray_S1 and
// JuvenileCOIRateArray_S1.
BaseSegmentsGUIDArray = ((List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey")));
// Taken once before the loop. With an empty suffix list no segment is touched, the write-back at
// the end of the loop never runs, and the input comes back as it went in.
SegmentArrayLength = BaseSegmentsGUIDArray.Count;
for (int itr_SegmentIndex = 0; itr_SegmentIndex < (SegmentArrayLength); itr_SegmentIndex++)
{
	SegmentIndex = itr_SegmentIndex;
	// Suffixes are read by position, so segments are handled in list order.
	BaseSegmentSuffix = System.Convert.ToString((AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, SegmentIndex)));
	COIOverrideTypeKey = String.Concat("COIOverrideType_", BaseSegmentSuffix);
	// Convert.ToString turns a null lookup result into an empty string. An empty string is not NA,
	// so it still enters the override block below.
	COIOverrideTypeCode = System.Convert.ToString((AsHelper.ItemAtIndex(InputArraysCollection, COIOverrideTypeKey)));
	// Segments marked NA are skipped entirely: their arrays stay as they are and no
	// Original-prefixed copies are written for them.
	if (COIOverrideTypeCode != NA)
	{
		COIOverrideRateKey = String.Concat("COIOverrideRate_", BaseSegmentSuffix);
		// How this value is used depends on the branch. It is a multiplier for the percentage
		// override and a flat rate for the rate override.
		COIOverrideRate = AsHelper.ToDouble(((AsHelper.ItemAtIndex(InputArraysCollection, COIOverrideRateKey))));
		COIRateArray = new List<double?>(AsHelper.ToInt(0));
		COIRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
		COIRateArrayKey = String.Concat("COIRateArray_", BaseSegmentSuffix);
		// Both rate arrays must be present in the segment data as List<double?>. Their counts are
		// taken before either branch changes them, and only the rate-override branch uses those
		// counts to bound its writes.
		COIRateArray = ((List<double?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, COIRateArrayKey)));
		COIRateArrayLength = COIRateArray.Count;
		JuvenileCOIRateArray = new List<double?>(AsHelper.ToInt(0));
		JuvenileCOIRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
		JuvenileCOIRateArrayKey = String.Concat("JuvenileCOIRateArray_", BaseSegmentSuffix);
		JuvenileCOIRateArray = ((List<double?>)(AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileCOIRateArrayKey)));
		JuvenileArrayLength = JuvenileCOIRateArray.Count;
		// Compared with the literal text of the override name, so the match is exact and
		// case-sensitive.
		if ((COIOverrideTypeCode == "COIPercentageOverride"))
		{
			// The array goes through Resize with GetMinLength before scaling, and the loop then
			// covers the resulting count. Each entry becomes the override times its old value: an
			// override of 1.25 turns 0.004 into 0.005, and an override of 0 zeroes the array.
			// Every entry must be non-null, because .Value on an empty double? throws
			// InvalidOperationException.
			AsHelper.Resize<double?>(ref COIRateArray, AsHelper.GetMinLength(COIRateArray));
			for (int itr_StatLoop = 0; itr_StatLoop < (COIRateArray.Count); itr_StatLoop++)
			{
				COIRateArray[itr_StatLoop] = COIOverrideRate * COIRateArray[itr_StatLoop].Value;
			}
			// The juvenile array is resized and scaled the same way, with the same multiplier and
			// the same non-null requirement.
			AsHelper.Resize<double?>(ref JuvenileCOIRateArray, AsHelper.GetMinLength(JuvenileCOIRateArray));
			for (int itr_JuvenileArrayStatLoopVal = 0; itr_JuvenileArrayStatLoopVal < (JuvenileCOIRateArray.Count); itr_JuvenileArrayStatLoopVal++)
			{
				JuvenileCOIRateArray[itr_JuvenileArrayStatLoopVal] = COIOverrideRate * JuvenileCOIRateArray[itr_JuvenileArrayStatLoopVal].Value;
			}
		}
		else if ((COIOverrideTypeCode == "COIRateOverride"))
		{
			// The rate override needs the segment's rules map, stored under
			// ULSegmentCalculationRulesMap_<suffix>. The design duration is read from that map.
			ULSegmentCalculationRulesMapKey = String.Concat("ULSegmentCalculationRulesMap", "_", BaseSegmentSuffix);
			SegmentCalculationRulesMap = (Dictionary<string,object>)(AsHelper.ItemAtIndex(SegmentsDataCollection, ULSegmentCalculationRulesMapKey));
			COIDurationDesignFromMap = AsHelper.ToInt(((AsHelper.ItemAtIndex(SegmentCalculationRulesMap, "COIDurationDesignFromMap"))));
			// LoopTo is MinOf the design duration and the adult array length taken earlier. Only
			// the first LoopTo entries take the flat rate and later entries keep their table
			// values. If LoopTo is 20 on a 100-entry array, entries 0 through 19 become the
			// override rate and entries 20 through 99 are unchanged.
			LoopTo = AsHelper.MinOf(COIDurationDesignFromMap, COIRateArrayLength);
			for (int itr_StatLoopValue = 0; itr_StatLoopValue < (LoopTo); itr_StatLoopValue++)
			{
				StatLoopVal = itr_StatLoopValue;
				COIRateArray[StatLoopVal] = COIOverrideRate;
			}
			// The juvenile bound uses the juvenile array's own length, so the two arrays can be
			// overwritten to different depths when their lengths differ.
			JuvenileLoopTo = AsHelper.MinOf(COIDurationDesignFromMap, JuvenileArrayLength);
			for (int itr_JuvenileArrayStatLoopValue = 0; itr_JuvenileArrayStatLoopValue < (JuvenileLoopTo); itr_JuvenileArrayStatLoopValue++)
			{
				JuvenileArrayStatLoopVal = itr_JuvenileArrayStatLoopValue;
				JuvenileCOIRateArray[JuvenileArrayStatLoopVal] = COIOverrideRate;
			}
		}
		// Reached by every non-NA type. A type that matches neither override name runs no branch,
		// so its arrays are still stored back and copied under the Original-prefixed keys with
		// their values unchanged.
		OriginalCOIRateArrayKy = String.Concat("OriginalCOIRateArray", "_", BaseSegmentSuffix);
		OriginalJuvenileArrayKy = String.Concat("OriginalJuvenileCOIRateArray", "_", BaseSegmentSuffix);
		// The same list variable is stored under the working key and under the Original-prefixed
		// key for each array. Later code therefore finds the overridden rates under both names.
		AsHelper.CollectionSetValue(SegmentsDataCollection, COIRateArrayKey, COIRateArray);
		AsHelper.CollectionSetValue(SegmentsDataCollection, JuvenileCOIRateArrayKey, JuvenileCOIRateArray);
		AsHelper.CollectionSetValue(SegmentsDataCollection, (OriginalCOIRateArrayKy), COIRateArray);
		AsHelper.CollectionSetValue(SegmentsDataCollection, (OriginalJuvenileArrayKy), JuvenileCOIRateArray);
		// Puts the segment dictionary back into the input under SegmentsDataCollectionKey after
		// each segment that is not NA. The returned input then carries the updated arrays.
		AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
	}
}
    // Returns the same dictionary instance that was passed in, with any overridden segments
    // applied.
    return (Dictionary<string, object>)IllustrationInputDataCollection;
    }
    }
}
