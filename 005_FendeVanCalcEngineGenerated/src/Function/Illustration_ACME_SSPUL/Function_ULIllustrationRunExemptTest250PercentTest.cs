/*
 * Caps the exempt-test new fund value held in a scenario dictionary, and adjusts the new UL face
 * amount when needed. It uses two limits: one built from 2.5 times a yearly accumulation fund
 * value, the other from 0.375-weighted blended ETP rates. Execute reads its inputs from the
 * scenario, from the scenario's nested BOY ETP, ETP, input-array and segment dictionaries, and
 * from the yearly accumulation fund output array. It changes nothing when the largest ETP duration
 * is below 10. When the stored fund value exceeds the larger limit, it derives adjusted values and
 * may rerun Function_ULIllustrationRunExemptTestCalculation; it then writes back whichever fund
 * value is larger, and redates ETP layers when the rerun's value wins. The only state shared
 * between calls is the static helper resolved from the Ninject kernel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationRunExemptTest250PercentTest
    {
       /// <summary>
       /// Resolved once from the Ninject kernel when the class is first used, then shared by every
       /// call. The keyed lookups, conversions, MinOf/MaxOf, rounding and collection writes below
       /// all go through it.
       /// </summary>
       private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

            
            /// <summary>
            /// Returns the scenario dictionary, with the exempt-test fund value and face amount
            /// written only when a limit binds. Passing true for AvoidRedatedETPsCalculation skips
            /// the recalculation rerun and the ETP redating, so the locally adjusted values are
            /// written instead.
            /// </summary>
            public 
                static Dictionary<string,object> Execute(IllustrationContext illusCtx, 
                                                    bool AvoidRedatedETPsCalculation, 
                                                    Dictionary<string,object> ScenarioDataCollection, 
                                                    Dictionary<string,object> OutputArraysCollection) 
            {
              // Declarations
              double _pInfinity = 0;
              double _pZeroD = 0;
              int _pZero = 0;
              bool _pBooleanTrue = false;
              bool _pBooleanFalse = false;
              string _pSegmentStatusCode = string.Empty;
              string _pDeathBenefitOptionCode = string.Empty;
              string _pTaxExemptStrategyCode = string.Empty;
              Dictionary<string, object> _dictionaryBOYETPsDataCollectionKey = new Dictionary<string, object>();
              Dictionary<string, object> _dictionaryETPsDataCollectionKey = new Dictionary<string, object>();
              Dictionary<string, object> _dictionaryInputArraysCollectionKey = new Dictionary<string, object>();
              Dictionary<string, object> _dictionarySegmentsDataCollectionKey = new Dictionary<string, object>();
              int _iIllustrationYear = 0;
              int _iIllustrationMonth = 0;
              int _iIllustrationArrayIndexer = 0;
              List<string> _sTaxExemptStrategyArray = new List<string>();
              string _sTaxExemptStrategyCode = string.Empty;
              List<string> _sDeathBenefitOptionArray = new List<string>();
              string _sDeathBenefitOptionCode = string.Empty;
              double _dFaceAmountUL = 0;
              double _dIssueTotalFaceAmountUL = 0;
              double _dIssueTotalFaceAmountULAdjusted = 0;
              List<string> _sBaseSegments = new List<string>();
              int _iBaseSegmentsCount = 0;
              int _iBaseSegmentsIndexer = 0;
              string _sBaseSegmentGUID = String.Empty;
              string _sIndexedLayersStatusCodeKey = String.Empty;
              string _sIndexedLayersStatusCode = String.Empty;
              string _sIndexedLayersFaceAmountKey = string.Empty;
              List<double?> _dIndexedLayersFaceAmountArray = new List<double?>();
              double _dIndexedLayersFaceAmountArraySum = 0;
              double _dGuaranteedCSV = 0;
              double _dNewFaceAmountUlKey = 0;
              double _dNewFundValueUlKey = 0;
              double _dNpRblendedRate = 0;
              double _dfaceAmountTermKey = 0;
              double _dNpRblendedRateTerm = 0;
              double _dFundNprKey = 0;
              double _dETPboyulFaceAmountKey = 0;
              double _dETPboytermFaceAmountKey = 0;
              double _dETPboyfundFaceAmountKey = 0;
              double _dETPboyFundBlendedNpRate = 0;
              List<double?> _dEtpUlFaceAmountArray = new List<double?>();
              double _dEtpUlFaceAmountSum = 0;
              double _dEtpUlBlendedRate = 0;
              double _dEtpUlBlendedRateRounded = 0;
              List<double?> _dEtpTermFaceAmountArray = new List<double?>();
              double _dEtpTermFaceAmountSum = 0;
              double _dETPTermBlendedNpRate = 0;
              double _dETPTermFaceAmountDecreaseKey = 0;
              List<int?> _iULDurationArray = new List<int?>();
              List<int?> _iTermDurationArray = new List<int?>();
              List<int?> _iFundDurationArray = new List<int?>();
              int _iEtPsDataMaxULDuration = 0;
              int _iEtpsDataMaxTermDuration = 0;
              int _iTermDurationCount = 0;
              int _iEtpsDataMaxFundDuration = 0;
              int _iMaxDuration = 0;
              double _dExemptTestNewFundValueKey = 0;
              List<double?> _dYearlyAccumulationFundArray = new List<double?>();
              double _dAccumulationFund = 0;
              double _d250CsvLimit = 0;
              double _d250NprLimit = 0;
              double _d250FundLimit = 0;
              double _d250CsvLimitAlt = 0;
              double _d250FundRateLimit = 0;
              double _d250FundNprLimit = 0;
              double _dEtpExcessFaceAmount = 0;
              double _dEtpTermAdjustment = 0;
              double _d375CsvLimit = 0;
              double _d375NprLimit = 0;
              double _d375CsvLimitExcess = 0;
              double _d375NprLimitExcess = 0;
              double _d375FundLimit = 0;
              double _d375CsvLimitAlt = 0;
              double _d375FundRateLimit = 0;
              double _d375CsvLimitMax = 0;
              double _d375FundLimitMax = 0;
              double _d375CsvLimitFace = 0;
              double _d375FundNprLimitFace = 0;
              double _dNewFaceAmountUlAdjusted = 0;
              double _dNewFundValueUlAdjusted = 0;
              double _dFaceAmountFromCsv = 0;
              double _dFaceAmountFromNpr = 0;
              double _dEtpTermValue = 0;
              double _dFaceCsvLimit = 0;
              double _dFaceRateLimit = 0;
              double _dFaceCsvLimitMax = 0;
              double _dFaceFundLimitMax = 0;
              double _dFaceFundLimit = 0;
              double _dFaceFundLimitAdjusted = 0;
              double _dFaceCsvLimitCurrent = 0;
              double _dFaceNprLimitCurrent = 0;
              double _dFaceAmountFromCsvAlt = 0;
              double _dFaceAmountFromFund = 0;
              double _dRecalculatedFaceAmountUl = 0;
              double _dRecalculatedFundValue = 0;

                      // This large value acts as an "unbounded" sentinel: a limit left at it never
                      // wins a MinOf, and its negation never wins a MaxOf.
                      _pInfinity = AsHelper.ToDouble(999999999999);
                      _pZeroD = AsHelper.ToDouble(0);
                      _pZero = AsHelper.ToInt(0);
                      _pBooleanTrue = AsHelper.ToBool(true);
                      _pBooleanFalse = AsHelper.ToBool(false);
                      // These codes are compared with ordinary string equality further down, so a
                      // stored value such as "5" would not match "05".
                      _pSegmentStatusCode = Convert.ToString("01");
                      _pDeathBenefitOptionCode = Convert.ToString("05");
                      _pTaxExemptStrategyCode = Convert.ToString("03");
                      // Each cast requires the stored entry to be exactly a Dictionary<string,
                      // object>; an entry of any other type throws InvalidCastException here.
                      _dictionaryBOYETPsDataCollectionKey = (Dictionary<string, object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey"));
                      _dictionaryETPsDataCollectionKey = (Dictionary<string, object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey"));
                      _dictionaryInputArraysCollectionKey = (Dictionary<string, object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
                      _dictionarySegmentsDataCollectionKey = (Dictionary<string, object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
                      _iIllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
                      _iIllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                      // Converts the 1-based illustration month to a 0-based index into the
                      // per-month input arrays, so month 1 reads element 0 and month 12 reads
                      // element 11.
                      _iIllustrationArrayIndexer = _iIllustrationMonth - 1;
                      _sTaxExemptStrategyArray = new List<string>(AsHelper.ToInt(0));
                      _sTaxExemptStrategyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                      _sTaxExemptStrategyArray = (List<string>)(AsHelper.ItemAtIndex(_dictionaryInputArraysCollectionKey, "TaxExemptStrategyArrayKey"));
                      // The tax-exempt strategy for the current month is read as a string; it only
                      // matters when compared with the strategy constant inside the adjustment
                      // branch.
                      _sTaxExemptStrategyCode = Convert.ToString(AsHelper.ItemAtIndex(_sTaxExemptStrategyArray, _iIllustrationArrayIndexer));
                      _sDeathBenefitOptionArray = new List<string>(AsHelper.ToInt(0));
                      _sDeathBenefitOptionArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                      _sDeathBenefitOptionArray = (List<string>)(AsHelper.ItemAtIndex(_dictionaryInputArraysCollectionKey, "DeathBenefitOptionArrayKey"));
                      _sDeathBenefitOptionCode = Convert.ToString(AsHelper.ItemAtIndex(_sDeathBenefitOptionArray, _iIllustrationArrayIndexer));
                      // The current UL face amount appears in the NPR-based face formulas. The
                      // issue total face amount serves as a floor on the adjusted face in the
                      // death-benefit-code branch.
                      _dFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionarySegmentsDataCollectionKey, "FaceAmountULKey"));
                      _dIssueTotalFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionarySegmentsDataCollectionKey, "IssueTotalFaceAmountULKey"));
                      // This starts from the issue total and grows by the indexed-layer face sums
                      // of qualifying base segments. It later replaces or floors the new face
                      // amount in the other death-benefit branch.
                      _dIssueTotalFaceAmountULAdjusted = _dIssueTotalFaceAmountUL;
                      _sBaseSegments = new List<string>(AsHelper.ToInt(0));
                      _sBaseSegments.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
                      _sBaseSegments = (List<string>)(AsHelper.ItemAtIndex(_dictionarySegmentsDataCollectionKey, "BaseSegmentsGUIDArrayKey"));
                      _iBaseSegmentsCount = _sBaseSegments.Count;
                      // Walks the base segment GUIDs in order and builds per-segment keys from
                      // each one. For example, an issue total of 100,000 plus matching segments
                      // with layers [10,000, 5,000] and [2,000] gives an adjusted total of
                      // 117,000.
                      for (_iBaseSegmentsIndexer = _pZero; _iBaseSegmentsIndexer < _iBaseSegmentsCount; _iBaseSegmentsIndexer++)
                        {
                          _sBaseSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(_sBaseSegments, _iBaseSegmentsIndexer));
                          _sIndexedLayersStatusCodeKey = "SegmentStatusCode_" + _sBaseSegmentGUID;
                          _sIndexedLayersStatusCode = Convert.ToString(AsHelper.ItemAtIndex(_dictionarySegmentsDataCollectionKey, _sIndexedLayersStatusCodeKey));
                          
                          // Only segments whose status code equals the "01" constant add their
                          // layers; segments with any other status leave the adjusted total
                          // unchanged.
                          if (_sIndexedLayersStatusCode == _pSegmentStatusCode)
                              {
                                _sIndexedLayersFaceAmountKey = "IndexedLayersFaceAmountArray_" + _sBaseSegmentGUID;
                                _dIndexedLayersFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                                _dIndexedLayersFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(0), AsHelper.ToInt(0)));
                                _dIndexedLayersFaceAmountArray = (List<double?>)(AsHelper.ItemAtIndex(_dictionarySegmentsDataCollectionKey, _sIndexedLayersFaceAmountKey));
                                // Sum over a List<double?> skips null entries and yields 0 for an
                                // empty list, so such a segment adds nothing.
                                _dIndexedLayersFaceAmountArraySum = (double)(_dIndexedLayersFaceAmountArray.Sum());
                                _dIssueTotalFaceAmountULAdjusted += _dIndexedLayersFaceAmountArraySum;
                          }
                        }
                      _dGuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
                      // The incoming new face amount and new fund value are the values under test.
                      // At the end they are written back under these same keys.
                      _dNewFaceAmountUlKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
                      _dNewFundValueUlKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
                      _dNpRblendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
                      _dfaceAmountTermKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
                      _dNpRblendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
                      _dFundNprKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
                      // The beginning-of-year ETP face amounts feed the ETP excess amount and the
                      // term adjustment computed below.
                      _dETPboyulFaceAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionaryBOYETPsDataCollectionKey, "BOY_ETP_UL_FAKey"));
                      _dETPboytermFaceAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionaryBOYETPsDataCollectionKey, "BOY_ETP_TERM_FAKey"));
                      _dETPboyfundFaceAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionaryBOYETPsDataCollectionKey, "BOY_ETP_FUND_FAKey"));
                      _dETPboyFundBlendedNpRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionaryBOYETPsDataCollectionKey, "BOY_ETP_FUND_Blended_RateKey"));
                      _dEtpUlFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                      _dEtpUlFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(0), AsHelper.ToInt(0)));
                      _dEtpUlFaceAmountArray = (List<double?>)(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_UL_FA_ArrayKey"));
                      _dEtpUlFaceAmountSum = (double)(_dEtpUlFaceAmountArray.Sum());
                      _dEtpUlBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_UL_Blended_RateKey"));
                      // The rounded rate is used only for the threshold check in the face CSV
                      // limit. Every formula uses the unrounded rate.
                      _dEtpUlBlendedRateRounded = AsHelper.ToDouble(AsHelper.Round(_dEtpUlBlendedRate, 5));
                      _dEtpTermFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                      _dEtpTermFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(0), AsHelper.ToInt(0)));
                      _dEtpTermFaceAmountArray = (List<double?>)(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_TERM_FA_ArrayKey"));
                      _dEtpTermFaceAmountSum = (double)(_dEtpTermFaceAmountArray.Sum());
                      _dETPTermBlendedNpRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_TERM_Blended_RateKey"));
                      _dETPTermFaceAmountDecreaseKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_TERM_FA_DECREASEKey"));
                      _iULDurationArray = new List<int?>(AsHelper.ToInt(0));
                      _iULDurationArray.AddRange(Enumerable.Repeat<int?>(new Nullable<int>(0), AsHelper.ToInt(0)));
                      _iULDurationArray = (List<int?>)(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_UL_Duration_ArrayKey"));
                      _iTermDurationArray = new List<int?>(AsHelper.ToInt(0));
                      _iTermDurationArray.AddRange(Enumerable.Repeat<int?>(new Nullable<int>(0), AsHelper.ToInt(0)));
                      _iTermDurationArray = (List<int?>)(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_TERM_Duration_ArrayKey"));
                      _iFundDurationArray = new List<int?>(AsHelper.ToInt(0));
                      _iFundDurationArray.AddRange(Enumerable.Repeat<int?>(new Nullable<int>(0), AsHelper.ToInt(0)));
                      _iFundDurationArray = (List<int?>)(AsHelper.ItemAtIndex(_dictionaryETPsDataCollectionKey, "ETP_FUND_Duration_ArrayKey"));
                      // Max over a List<int?> returns null for an empty or all-null list, so the
                      // UL and fund duration arrays must hold at least one value for .Value to
                      // succeed.
                      _iEtPsDataMaxULDuration = _iULDurationArray.Max().Value;
                      // The term duration array may be empty. In that case its maximum stays 0 and
                      // cannot raise the overall maximum duration.
                      _iEtpsDataMaxTermDuration = _pZero;
                      _iTermDurationCount = _iTermDurationArray.Count;
                      if (_iTermDurationCount > _pZero)
                          {
                            _iEtpsDataMaxTermDuration = _iTermDurationArray.Max().Value;
                          }
                      _iEtpsDataMaxFundDuration = _iFundDurationArray.Max().Value;
                      // Example: UL durations [3, 12], an empty term array and fund durations [5]
                      // give a maximum duration of 12, which passes the gate below.
                      _iMaxDuration = AsHelper.MaxOf(_iEtPsDataMaxULDuration, AsHelper.MaxOf(_iEtpsDataMaxTermDuration, _iEtpsDataMaxFundDuration));
                      // By default the fund value under test is the incoming one. It is replaced
                      // only inside the duration gate.
                      _dExemptTestNewFundValueKey = _dNewFundValueUlKey;
                      
                      // When the maximum duration is below 10 the whole test is skipped, and the
                      // scenario is returned without any key written.
                      if (!(_iMaxDuration < 10))
                          {
                            _dYearlyAccumulationFundArray = new List<double?>(AsHelper.ToInt(0));
                            _dYearlyAccumulationFundArray.AddRange(Enumerable.Repeat<double?>(new Nullable<double>(0), AsHelper.ToInt(0)));
                            _dYearlyAccumulationFundArray = (List<double?>)(AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey"));
                            // The accumulation fund is taken from the yearly array at index
                            // illustration year minus 4; for example, year 12 reads element 8.
                            _dAccumulationFund = AsHelper.ToDouble(AsHelper.ItemAtIndex(_dYearlyAccumulationFundArray, _iIllustrationYear - 4));
                            
                            // When the death-benefit code matches, the 250 limit is the smaller of
                            // the CSV-based and NPR-based amounts. Example: fund 10,000,
                            // guaranteed CSV 20,000, new face 100,000 at 0.1 and term face 50,000
                            // at 0.05 give 5,000 and 12,500, so 5,000.
                            if (_sDeathBenefitOptionCode == _pDeathBenefitOptionCode)
                              {
                                _d250CsvLimit = (2.5 * _dAccumulationFund) - _dGuaranteedCSV;
                                _d250NprLimit = (2.5 * _dAccumulationFund) - (_dNewFaceAmountUlKey * _dNpRblendedRate) - (_dfaceAmountTermKey * _dNpRblendedRateTerm);
                                _d250FundLimit = AsHelper.MinOf(_d250CsvLimit, _d250NprLimit);
                              }
                            
                            // For any other death-benefit code, the rate-based limit divides by
                            // the fund NPR rate. If the resulting limit does not exceed the new
                            // face amount, the NPR term is rebuilt with (fund NPR rate minus UL
                            // blended rate) as the divisor and the minimum is taken again.
                            if (_sDeathBenefitOptionCode != _pDeathBenefitOptionCode)
                              {
                                _d250CsvLimitAlt = (2.5 * _dAccumulationFund) - _dGuaranteedCSV;
                                _d250FundRateLimit = (2.5 * _dAccumulationFund - _dfaceAmountTermKey * _dNpRblendedRateTerm) / _dFundNprKey;
                                _d250FundLimit = AsHelper.MinOf(_d250CsvLimitAlt, _d250FundRateLimit);
                                if (_d250FundLimit <= _dNewFaceAmountUlKey)
                                  {
                                    _d250FundNprLimit = (2.5 * _dAccumulationFund - _dNewFaceAmountUlKey * _dNpRblendedRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / (_dFundNprKey - _dNpRblendedRate);
                                    _d250FundLimit = AsHelper.MinOf(_d250CsvLimitAlt, _d250FundNprLimit);
                                  }
                              }
                            // Example: BOY UL 100,000, term 50,000 and fund 20,000 give 1.08 ×
                            // 170,000 = 183,600. The smaller of 162,000 and (new face 120,000 +
                            // term sum 50,000) is 162,000, so the excess is 21,600.
                            _dEtpExcessFaceAmount = 1.08 * (_dETPboyulFaceAmountKey + _dETPboytermFaceAmountKey + _dETPboyfundFaceAmountKey) - AsHelper.MinOf(1.08 * (_dETPboyulFaceAmountKey + _dETPboytermFaceAmountKey), _dNewFaceAmountUlKey + _dEtpTermFaceAmountSum);
                            // Example: a BOY term face of 50,000 and a term decrease of 1,000 give
                            // an adjustment of 4,000 + 1,000 = 5,000.
                            _dEtpTermAdjustment = 0.08 * _dETPboytermFaceAmountKey + _dETPTermFaceAmountDecreaseKey;
                            
                            // For the matching death-benefit code, four 0.375-weighted limits are
                            // formed: CSV- and NPR-based, each with and without the excess term.
                            // The smallest of them is the 375 limit. The first two divide by (1 −
                            // 0.375 × BOY fund blended rate).
                            if (_sDeathBenefitOptionCode == _pDeathBenefitOptionCode)
                              {
                                _d375CsvLimit = (0.375 * (_dNewFaceAmountUlKey * _dEtpUlBlendedRate + _dfaceAmountTermKey * _dETPTermBlendedNpRate) - _dGuaranteedCSV) / (1d - 0.375 * _dETPboyFundBlendedNpRate);
                                _d375NprLimit = (0.375 * (_dNewFaceAmountUlKey * _dEtpUlBlendedRate + _dfaceAmountTermKey * _dETPTermBlendedNpRate) - _dNewFaceAmountUlKey * _dNpRblendedRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / (1d - 0.375 * _dETPboyFundBlendedNpRate);
                                _d375CsvLimitExcess = 0.375 * (_dNewFaceAmountUlKey * _dEtpUlBlendedRate + _dfaceAmountTermKey * _dETPTermBlendedNpRate + _dETPboyFundBlendedNpRate * _dEtpExcessFaceAmount) - _dGuaranteedCSV;
                                _d375NprLimitExcess = 0.375 * (_dNewFaceAmountUlKey * _dEtpUlBlendedRate + _dfaceAmountTermKey * _dETPTermBlendedNpRate + _dETPboyFundBlendedNpRate * _dEtpExcessFaceAmount) - _dNewFaceAmountUlKey * _dNpRblendedRate - _dfaceAmountTermKey * _dNpRblendedRateTerm;
                                _d375FundLimit = AsHelper.MinOf(AsHelper.MinOf(_d375CsvLimit, _d375NprLimit), AsHelper.MinOf(_d375CsvLimitExcess, _d375NprLimitExcess));
                              }
                            
                            if (_sDeathBenefitOptionCode != _pDeathBenefitOptionCode)
                              {
                                // For other codes, the term-only CSV limit divides by (1 − 0.375 ×
                                // UL blended rate). The rate limit stays at the sentinel unless
                                // the fund NPR rate exceeds 0.375 × UL blended rate, which keeps
                                // its divisor positive.
                                _d375CsvLimitAlt = (0.375 * (_dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) - _dGuaranteedCSV) / (1d - 0.375 * _dEtpUlBlendedRate);
                                _d375FundRateLimit = _pInfinity;
                                if (_dFundNprKey > 0.375 * _dEtpUlBlendedRate)
                                  {
                                    _d375FundRateLimit = (0.375 * _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / (_dFundNprKey - 0.375 * _dEtpUlBlendedRate);
                                  }
                                // The face used here is the larger of the new face amount and
                                // (1.08 × BOY UL face + term adjustment). Both "Max" limits use
                                // this same face.
                                _d375CsvLimitMax = 0.375 * (_dEtpUlBlendedRate * AsHelper.MaxOf(_dNewFaceAmountUlKey, 1.08 * _dETPboyulFaceAmountKey + _dEtpTermAdjustment) + _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) - _dGuaranteedCSV;
                                _d375FundLimitMax = (0.375 * _dEtpUlBlendedRate * AsHelper.MaxOf(_dNewFaceAmountUlKey, 1.08 * _dETPboyulFaceAmountKey + _dEtpTermAdjustment) + 0.375 * _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / _dFundNprKey;
                                _d375FundLimit = AsHelper.MinOf(AsHelper.MinOf(_d375CsvLimitAlt, _d375FundRateLimit), AsHelper.MinOf(_d375CsvLimitMax, _d375FundLimitMax));
                                // If the combined limit does not exceed the new face amount, it is
                                // replaced by the smaller of the face-based CSV and NPR limits
                                // built on the new face amount.
                                if (_d375FundLimit <= _dNewFaceAmountUlKey)
                                  {
                                    _d375CsvLimitFace = 0.375 * (_dNewFaceAmountUlKey * _dEtpUlBlendedRate + _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) - _dGuaranteedCSV;
                                    _d375FundNprLimitFace = (0.375 * (_dNewFaceAmountUlKey * _dEtpUlBlendedRate + _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) - _dNewFaceAmountUlKey * _dNpRblendedRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / (_dFundNprKey - _dNpRblendedRate);
                                    _d375FundLimit = AsHelper.MinOf(_d375CsvLimitFace, _d375FundNprLimitFace);
                                  }
                              }
                            // The larger of the two limits, floored at zero, becomes the allowed
                            // fund value. For example, 250 = 5,000 and 375 = 7,000 give 7,000,
                            // while two negative limits give 0.
                            _dExemptTestNewFundValueKey = AsHelper.MaxOf(_pZeroD, AsHelper.MaxOf(_d250FundLimit, _d375FundLimit));
                            
                            // Only a fund value strictly above the allowed value triggers any
                            // write. Otherwise the scenario keeps its incoming values.
                            if (_dNewFundValueUlKey > _dExemptTestNewFundValueKey)
                              {
                                // By default the face amount stays as given and the fund value is
                                // cut to the allowed value. The strategy branches below may refine
                                // either one.
                                _dNewFaceAmountUlAdjusted = _dNewFaceAmountUlKey;
                                _dNewFundValueUlAdjusted = _dExemptTestNewFundValueKey;
                                if (_sDeathBenefitOptionCode == _pDeathBenefitOptionCode && _sTaxExemptStrategyCode == _pTaxExemptStrategyCode)
                                  {
                                    // The face is recomputed only when the 250 limit is the larger
                                    // of the two, meaning it set the allowed fund value.
                                    if (_d250FundLimit >= _d375FundLimit)
                                      {
                                        _dFaceAmountFromCsv = (_d250FundLimit * (1d - _dETPboyFundBlendedNpRate) + _dGuaranteedCSV - _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) / _dEtpUlBlendedRate;
                                        _dFaceAmountFromNpr = (_d250FundLimit * (1d - _dETPboyFundBlendedNpRate) + _dFaceAmountUL * _dNpRblendedRate + _dfaceAmountTermKey * _dNpRblendedRateTerm - _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) / _dEtpUlBlendedRate;
                                        _dNewFundValueUlAdjusted = _d250FundLimit;
                                        _dNewFaceAmountUlAdjusted = AsHelper.MaxOf(_dFaceAmountFromCsv, _dFaceAmountFromNpr);
                                        // The face is first floored at the issue total and then
                                        // capped at the incoming new face. Example: computed
                                        // 90,000, issue total 100,000 and new face 120,000 give
                                        // 100,000.
                                        _dNewFaceAmountUlAdjusted = AsHelper.MinOf(_dNewFaceAmountUlKey, AsHelper.MaxOf(_dIssueTotalFaceAmountUL, _dNewFaceAmountUlAdjusted));
                                      }
                                  }
                                if (_sDeathBenefitOptionCode != _pDeathBenefitOptionCode && _sTaxExemptStrategyCode == _pTaxExemptStrategyCode)
                                  {
                                    if (_d250FundLimit >= _d375FundLimit)
                                      {
                                        _dEtpTermValue = _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate;
                                        // The sign of the sentinel follows whether the term value
                                        // covers the guaranteed CSV. It stands in until the
                                        // formula below can be used.
                                        _dFaceCsvLimit = _dEtpTermValue >= _dGuaranteedCSV ? _pInfinity : -1d * _pInfinity;
                                        // A rounded rate below 0.99999 means the unrounded rate is
                                        // below 0.999995, so the divisor (1 − rate) stays above
                                        // 0.000005.
                                        if (_dEtpUlBlendedRateRounded < 0.99999)
                                          {
                                            _dFaceCsvLimit = (_dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dGuaranteedCSV) / (1d - _dEtpUlBlendedRate);
                                          }
                                        _dFaceRateLimit = _pInfinity;
                                        // Below this rate condition the rate limit stays at the
                                        // sentinel, so it cannot bind the minimum taken on the
                                        // face fund limit.
                                        if (_dFundNprKey >= _dEtpUlBlendedRate)
                                          {
                                            _dFaceRateLimit = (_dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / (_dFundNprKey - _dEtpUlBlendedRate);
                                          }
                                        // The face here is the larger of the new face and (1.08 ×
                                        // the summed UL ETP face amounts + term adjustment). This
                                        // uses the ETP array sum, not the BOY UL amount used in
                                        // the 375 limit.
                                        _dFaceCsvLimitMax = AsHelper.MaxOf(_dNewFaceAmountUlKey, 1.08 * _dEtpUlFaceAmountSum + _dEtpTermAdjustment) * _dEtpUlBlendedRate + _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dGuaranteedCSV;
                                        _dFaceFundLimitMax = (AsHelper.MaxOf(_dNewFaceAmountUlKey, 1.08 * _dEtpUlFaceAmountSum + _dEtpTermAdjustment) * _dEtpUlBlendedRate + _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / _dFundNprKey;
                                        _dFaceFundLimit = AsHelper.MinOf(AsHelper.MinOf(_dFaceCsvLimit, _dFaceRateLimit), AsHelper.MinOf(_dFaceCsvLimitMax, _dFaceFundLimitMax));
                                        _dFaceFundLimitAdjusted = _dFaceFundLimit;
                                        // When the face fund limit is at or below the incoming
                                        // fund value, it is rebuilt from current-face CSV and NPR
                                        // limits. The unadjusted limit is kept for the comparison
                                        // with the 250 limit.
                                        if (_dFaceFundLimitAdjusted <= _dNewFundValueUlKey)
                                          {
                                            _dFaceCsvLimitCurrent = _dNewFaceAmountUlKey * _dEtpUlBlendedRate + _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dGuaranteedCSV;
                                            _dFaceNprLimitCurrent = (_dNewFaceAmountUlKey * (_dEtpUlBlendedRate - _dNpRblendedRate) + _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate - _dfaceAmountTermKey * _dNpRblendedRateTerm) / (_dFundNprKey - _dNpRblendedRate);
                                            _dFaceFundLimitAdjusted = AsHelper.MinOf(_dFaceCsvLimitCurrent, _dFaceNprLimitCurrent);
                                          }
                                        // This condition and the next one are complements. Either
                                        // the face reverts to the adjusted issue total, or it is
                                        // derived from the 250 limit.
                                        if (_dFaceFundLimitAdjusted > _dNewFaceAmountUlKey || _d250FundLimit < _dFaceFundLimit)
                                          {
                                            _dNewFaceAmountUlAdjusted = _dIssueTotalFaceAmountULAdjusted;
                                          }
                                        if (_dFaceFundLimitAdjusted <= _dNewFaceAmountUlKey && _d250FundLimit >= _dFaceFundLimit)
                                          {
                                            _dFaceAmountFromCsvAlt = (_d250FundLimit + _dGuaranteedCSV - _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) / _dEtpUlBlendedRate;
                                            _dFaceAmountFromFund = (_d250FundLimit * (_dFundNprKey - _dNpRblendedRate) + _dFaceAmountUL * _dNpRblendedRate + _dfaceAmountTermKey * _dNpRblendedRateTerm - _dEtpTermFaceAmountSum * _dETPTermBlendedNpRate) / _dEtpUlBlendedRate;
                                            _dNewFaceAmountUlAdjusted = AsHelper.MaxOf(_dFaceAmountFromCsvAlt, _dFaceAmountFromFund);
                                            // Unlike the other strategy branch, this face is only
                                            // floored at the adjusted issue total and is never
                                            // capped at the incoming new face.
                                            _dNewFaceAmountUlAdjusted = AsHelper.MaxOf(_dNewFaceAmountUlAdjusted, _dIssueTotalFaceAmountULAdjusted);
                                          }
                                      }
                                  }
                                // When recalculation is avoided, both recalculated values are
                                // zero. The write-back below then always uses the locally adjusted
                                // values.
                                if (AvoidRedatedETPsCalculation == _pBooleanTrue)
                                  {
                                    _dRecalculatedFaceAmountUl = _pZeroD;
                                    _dRecalculatedFundValue = _pZeroD;
                                  }
                                if (AvoidRedatedETPsCalculation == _pBooleanFalse)
                                  {
                                    // Reruns the exempt-test calculation with its flag set to true
                                    // and replaces the scenario reference with the returned
                                    // dictionary. All later reads, writes and the return value use
                                    // that dictionary.
                                    ScenarioDataCollection = (Dictionary<string, object>)Function_ULIllustrationRunExemptTestCalculation.Execute(illusCtx, _pBooleanTrue, ScenarioDataCollection);
                                    _dRecalculatedFaceAmountUl = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
                                    _dRecalculatedFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
                                  }
                                // The rerun wins only with a strictly larger fund value. Its fund
                                // value and face are stored, the ETP layers are redated through
                                // Function_ULIllustrationRedateETPLayers, and the redated
                                // dictionary and the redated flag are saved into the scenario.
                                if (_dRecalculatedFundValue > _dNewFundValueUlAdjusted && AvoidRedatedETPsCalculation == _pBooleanFalse)
                                  {
                                    AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", _dRecalculatedFundValue);
                                    AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", _dRecalculatedFaceAmountUl);
                                    _dictionaryETPsDataCollectionKey = (Dictionary<string, object>)Function_ULIllustrationRedateETPLayers.Execute(illusCtx, _dictionaryETPsDataCollectionKey);
                                    AsHelper.CollectionSetValue(ScenarioDataCollection, "RedatedETPsKey", _pBooleanTrue);
                                    AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", _dictionaryETPsDataCollectionKey);
                                  }
                                // This is the complement of the previous condition, so exactly one
                                // write-back block runs. Here the locally adjusted fund value and
                                // face amount are stored.
                                if (_dRecalculatedFundValue <= _dNewFundValueUlAdjusted || AvoidRedatedETPsCalculation == _pBooleanTrue)
                                  {
                                    AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", _dNewFundValueUlAdjusted);
                                    AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", _dNewFaceAmountUlAdjusted);
                                  }
                              }
                          }

                // On paths where no limit bound, this is the same dictionary the caller passed in,
                // left unchanged.
                return ScenarioDataCollection;
          }
    }
}
