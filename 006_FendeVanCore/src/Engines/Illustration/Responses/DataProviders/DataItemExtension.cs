/*
 * Reads typed values out of a DataItem's untyped Value, either whole through Convert.ChangeType or
 * as one element when the item's declared TypeOfValue is a list type. The Try variants catch any
 * cast or conversion failure, log it through the shared logger and return false with a default
 * result. The plain variants let those exceptions reach the caller. GroupMessageIdsByTransaction
 * pairs two parallel string arrays held in separate DataItems.
 */
namespace FendeVan.Core.Engines.Illustration.Responses.DataProviders
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using AutoMapper.Configuration.Internal;
    using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
    using log4net;

    public static class DataItemExtension
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Throws when Value cannot be converted to T. A Nullable&lt;T&gt; target is not unwrapped
        /// here, unlike in TryGetValue.
        /// </summary>
        public static T GetValue<T>(this DataItem dataItem)
        {
            return (T)Convert.ChangeType(dataItem.Value, typeof(T));
        }

        public static bool TryGetValue<T>(this DataItem dataItem, out T result)
        {
            if (dataItem == null)
            {
                result = default(T);
                return false;
            }

            try
            {
                // Nullable targets convert to their underlying type. Example: T = int? with a long
                // Value of 5 converts to int 5, which is then returned as int?.
                var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                // Types that implement IEnumerable, string and lists included, are cast rather
                // than converted. Value must therefore already be a T, or the cast fails and false
                // is returned.
                if (targetType.GetInterface(nameof(IEnumerable)) != null)
                {
                    result = (T)dataItem.Value;
                }
                else
                {
                    result = (T)Convert.ChangeType(dataItem.Value, targetType);
                }
                return true;
            }
            catch (Exception ex)
            {
                result = default(T);
                _log.ErrorFormat("Cannot parse the dataItem of type {0} to {1}", dataItem.TypeOfValue == null ? "null" : dataItem.TypeOfValue.FullName, result != null ? result.GetType().FullName : "type unknown");
                return false;
            }
        }


        /// <summary>
        /// Checks the declared TypeOfValue, not the runtime type of Value.
        /// </summary>
        public static bool IsList(this DataItem dataItem)
        {
            return dataItem != null && PrimitiveHelper.IsListType(dataItem.TypeOfValue);
        }

        /// <summary>
        /// A non-list item returns its whole Value cast to T. A list item returns the element at
        /// itemAtIndex and throws when the index is out of range.
        /// </summary>
        public static T GetValueFromList<T>(this DataItem dataItem, int itemAtIndex = 0)
        {
            return IsList(dataItem) ? (T)((IList)dataItem.Value)[itemAtIndex]
                                    : (T)dataItem.Value;
        }

        public static bool TryGetValueFromList<T>(this DataItem dataItem, out T result, int itemAtIndex = 0)
        {
            // A negative index is rejected up front. An index past the end throws inside the try
            // block and also ends in false.
            if (dataItem == null || itemAtIndex < 0)
            {
                result = default(T);
                return false;
            }

            try
            {
                if (IsList(dataItem))
                {
                    object value = ((IList)dataItem.Value)[itemAtIndex];
                    // An element that is already a T is returned as it is; any other element is
                    // converted, so a boxed decimal 2 read as int gives 2.
                    if (value is T)
                    {
                        result = (T)value;
                        return true;
                    }
                    result = (T)Convert.ChangeType(value, typeof(T));
                    return true;
                }
                if (dataItem.Value is T)
                {
                    result = (T)dataItem.Value;
                    return true;
                }
                result = (T)Convert.ChangeType(dataItem.Value, typeof(T));
                return true;
            }
            catch (Exception ex)
            {
                result = default(T);
                _log.ErrorFormat("Cannot parse the dataItem of type {0} to {1}", dataItem.TypeOfValue == null ? "null" : dataItem.TypeOfValue.FullName, result != null ? result.GetType().FullName : "type unknown");
                return false;
            }
        }

        /// <summary>
        /// Returns -1 both when the item is not a list and when value is not in it.
        /// </summary>
        public static int GetIndexOfItemInList(this DataItem dataItem, object value)
        {
            return dataItem.IsList() ? ((IList)dataItem.Value).IndexOf(value) : -1;
        }

        /// <summary>
        /// Groups the calculation's validation message ids by the transaction GUIDs they name (';'
        /// separated). With an identifier given, only that transaction's messages are kept, and the
        /// "N/A" ones too when isElectIncome is set.
        /// </summary>
        public static Dictionary<string, List<string>> GroupMessageIdsByTransaction(this DataItem msgIDs, DataItem guids, string calcUniqueIdentifier, bool isElectIncome)
        {
            var guidFlag = new Dictionary<string, List<string>>();
            if (msgIDs == null) return guidFlag;
            // Both Values must be string arrays, and guids is read at msgIDs' positions.
            var msgIdsFlag = (string[])msgIDs.Value;
            for (var i = 0; i < msgIdsFlag.Length; i++)
            {
                // When guids is null, the empty string splits into no usable identifier, so no
                // message is grouped and the result is empty. Example: message " M1 " with
                // identifiers "g1; g2" is added as "M1" under both "g1" and "g2".
                var guidValue = guids == null ? string.Empty : ((string[])guids.Value)[i];
                foreach (var guid in guidValue.Split(';').Where(guid => !string.IsNullOrWhiteSpace(guid)))
                {
                    var currentGuid = guid.Trim();
                    if (!string.IsNullOrWhiteSpace(calcUniqueIdentifier) && currentGuid != calcUniqueIdentifier && !(isElectIncome && currentGuid == "N/A"))
                    {
                        continue;
                    }
                    if (!guidFlag.ContainsKey(currentGuid))
                    {
                        guidFlag.Add(currentGuid, new List<string>());
                    }
                    guidFlag[currentGuid].Add(msgIdsFlag[i].Trim());
                }
            }
            return guidFlag;
        }
    }
}
