/*
 * Compares the stored source and target calculation results for a pair of requests and reports
 * where they differ. ValidateAsync fetches both result lists through the list-result helper and
 * seeds the mismatch list with the fixed source items. It then walks both lists by index in
 * ValidateSourceVsTargetResults. List items are checked for equal length and then element by
 * element, using a per-column tolerance for decimals. Each failing list adds its source, target
 * and a computed "Diff" item, and counts as one array in error. Scalar items are compared with
 * Equals only, and their mismatches never count as array errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Tools.Queries.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using Ninject.Activation;

namespace FendeVan.Core.Workflows.Tools.Commands.Helpers
{
    [Bind]
    public class CalcToolCompareValidationHelper : ICalcToolCompareValidationHelper
    {
        private readonly ICalcToolGetListResultHelper _calcToolGetListResultHelper;

        public CalcToolCompareValidationHelper(ICalcToolGetListResultHelper calcToolGetListResultHelper)
        {
            _calcToolGetListResultHelper = calcToolGetListResultHelper;
        }

        #region API

        public async Task<CompareValidationInformation> ValidateAsync(List<CalcRequestInformation> calcRequestInformations, Dictionary<string, decimal> columnPrecision, decimal comparePrecision)
        {
            var returnValue = new CompareValidationInformation();

            var calcEngineResults = await _calcToolGetListResultHelper.GetCalcToolCompareResult(calcRequestInformations);
            if (calcEngineResults == null)
            {
                // A null result is returned as constructed, without running any comparison.
                return returnValue;
            }

            // Fixed source items are recorded as mismatches up front, but they survive only if at
            // least one array comparison fails further down.
            var fixedValues = calcEngineResults.SourceResults.Where(x => x.IsFixed);
            foreach (var fixedValue in fixedValues)
            {
                returnValue.MismatchedValues.Add(fixedValue);
            }

            ValidateSourceVsTargetResults(calcEngineResults.SourceResults, calcEngineResults.TargetResults, columnPrecision, comparePrecision, ref returnValue);

            // Scalar mismatches do not increment NumberOfArraysInError, so with zero array errors
            // every collected entry, fixed and scalar ones included, is discarded here and
            // ValuesMatch ends up true.
            if (returnValue.NumberOfArraysInError == 0)
            {
                returnValue.MismatchedValues.Clear();
            }

            // False only when the number of columns with differing lengths equals the number of
            // source items; with 3 source items and 3 such columns it is false, with 2 it is true.
            returnValue.AtLeastOneColumnSameSize = !(returnValue.NamesOfColumnsWithDifferentLengths.Count == calcEngineResults.SourceResults.Count);
            returnValue.ValuesMatch = returnValue.NumberOfArraysInError == 0;

            return returnValue;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Pairs items purely by position, so both lists must be in the same order and
        /// targetResults must have at least as many entries as sourceResults. Results accumulate in
        /// returnValue.
        /// </summary>
        private void ValidateSourceVsTargetResults(List<DataItem> sourceResults, List<DataItem> targetResults, Dictionary<string, decimal> columnPrecision, decimal defaultComparePrecision, ref CompareValidationInformation returnValue)
        {
            for (var i = 0; i < sourceResults.Count; i++)
            {
                var sourceResult = sourceResults[i];
                var targetResult = targetResults[i];

                if (IsDataItemList(sourceResult))
                {
                    // Builds the key used for length reporting and precision lookup, for example
                    // Scenario "Base" and HeaderKey "Premium" give "Base_Premium", while a blank
                    // Scenario gives just "Premium".
                    var columnName = (string.IsNullOrWhiteSpace(sourceResult.Scenario) ? string.Empty : sourceResult.Scenario + "_") + sourceResult.HeaderKey;

                    if (!SourceVsTargetListHasTheSameSize(sourceResult.Value as IList, targetResult.Value as IList))
                    {
                        returnValue.NamesOfColumnsWithDifferentLengths.Add(columnName, string.Format("[{0}, {1}]", (sourceResult.Value as IList).Count, (targetResult.Value as IList).Count));
                        // A longer source list is recorded only as a length difference and its
                        // values are skipped, so it is not an array in error. A longer target list
                        // is still compared, over the source's elements only.
                        if ((sourceResult.Value as IList).Count > (targetResult.Value as IList).Count)
                        {
                            continue;
                        }
                    }

                    // A column listed in columnPrecision uses its own tolerance, for example
                    // {"Base_Premium": 0.01}; every other column, or all columns when the
                    // dictionary is null, uses the default.
                    var comparePrecision = columnPrecision != null && columnPrecision.ContainsKey(columnName) ? columnPrecision[columnName] : defaultComparePrecision;
                    if (!SourceVsTargetListHasTheSameValues(sourceResult.Value as IList, targetResult.Value as IList, sourceResult.TypeOfValue, comparePrecision))
                    {
                        // The tags are written onto the items returned by the helper, so those
                        // objects are changed in place.
                        sourceResult.Source = "Source";
                        targetResult.Source = "Target";
                        returnValue.MismatchedValues.Add(sourceResult);
                        returnValue.MismatchedValues.Add(targetResult);
                        returnValue.MismatchedValues.Add(this.GenerateDiffBetweenValues(sourceResult, targetResult));
                        returnValue.NumberOfArraysInError++;
                    }
                }
                else
                {
                    // Boxed values must match in both type and value, so an int 1 and a long 1
                    // count as different.
                    if (!sourceResult.Value.Equals(targetResult.Value))
                    {
                        returnValue.MismatchedValues.Add(sourceResult);
                        returnValue.MismatchedValues.Add(targetResult);
                    }
                }
            }
        }

        private bool IsDataItemList(DataItem dataItem)
        {
            // Only List<T> counts as a list; arrays and other collections fall through to the
            // scalar Equals check.
            return dataItem.TypeOfValue.IsGenericType && dataItem.TypeOfValue.GetGenericTypeDefinition() == typeof(List<>);
        }

        private bool SourceVsTargetListHasTheSameSize(IList sourceResultList, IList targetResultList)
        {
            return sourceResultList.Count == targetResultList.Count;
        }

        private bool SourceVsTargetListHasTheSameValues(IList sourceResultList, IList targetResultList, Type listType, decimal comparePrecision)
        {
            var listArgumentType = listType.GetGenericArguments().FirstOrDefault();

            // Decimal lists pass when every index differs by no more than the tolerance, for
            // example 10.004 against 10.000 with precision 0.01 gives 0.004, which matches.
            if (listArgumentType != null && listArgumentType == typeof(decimal))
            {
                return !sourceResultList.Cast<decimal>().Where((t, x) => Math.Abs(t - (decimal)targetResultList[x]) > comparePrecision).Any();
            }

            // Every other element type needs exact Equals at each index; extra target elements are
            // never visited.
            return !sourceResultList.Cast<object>().Where((t, x) => !t.Equals(targetResultList[x])).Any();
        }

        private DataItem GenerateDiffBetweenValues(DataItem sourceResult, DataItem targetResult)
        {
            var sourceResultList = sourceResult.Value as IList;
            var targetResultList = targetResult.Value as IList;

            var returnValue = new DataItem
            {
                HeaderKey = sourceResult.HeaderKey,
                HeaderValue = sourceResult.HeaderValue,
                EntityId = sourceResult.EntityId,
                EntityType = sourceResult.EntityType,
                CalcResponseKey = sourceResult.CalcResponseKey,
                Scenario = sourceResult.Scenario,
                TypeOfValue = sourceResult.TypeOfValue,
                Source = "Diff"
            };

            // The diff list has the same concrete List<T> type as the source value.
            var returnValueList = Activator.CreateInstance(sourceResult.TypeOfValue) as IList;

            var listType = sourceResult.TypeOfValue.GetGenericArguments().FirstOrDefault();
            // Only int and decimal elements can be diffed. A mismatching list of any other type,
            // such as List<string>, throws here, and the exception leaves ValidateAsync.
            if (listType == typeof(int))
            {
                this.PopulateDiffList<int>(sourceResultList, targetResultList, ref returnValueList);
            }
            else if (listType == typeof(decimal))
            {
                this.PopulateDiffList<decimal>(sourceResultList, targetResultList, ref returnValueList);
            }
            else
            {
                throw new Exception($"CalcToolCompareValidationHelper, compare type {sourceResult.TypeOfValue} unsupported");
            }

            returnValue.Value = returnValueList;
            return returnValue;
        }

        private void PopulateDiffList<T>(IList sourceResultList, IList targetResultList, ref IList returnValueList) where T : struct
        {
            for (var i = 0; i < sourceResultList.Count; i++)
            {
                var sourceValue = (dynamic)sourceResultList[i];
                var targetValue = (dynamic)targetResultList[i];

                // Subtracts at run time through dynamic and casts back to T, so source 5 and
                // target 3 give 2; the diff has one entry per source element.
                T valueDiff = (T)(sourceValue - targetValue);
                returnValueList.Add(valueDiff);
            }
        }

        #endregion
    }
}
