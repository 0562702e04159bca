using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
  /// <summary>
  /// Data Provider helper that reads calc values through the <see cref="IBaseDataProvider" /> into dictionaries.
  /// </summary>
  [Bind((string)null)]
  public class DictionaryDataProviderHelper : IDictionaryDataProviderHelper
  {
    private readonly IFendeVanKernel _fendeVanKernel;
    private readonly IBaseDataProvider _baseDataProvider;


    /// <summary>
    /// Data Provider helper
    /// </summary>
    /// <param name="fendeVanKernel">The fendevan kernel.</param>
    /// <param name="baseDataProvider">The base data provider.</param>
    public DictionaryDataProviderHelper(IFendeVanKernel fendeVanKernel, IBaseDataProvider baseDataProvider)
    {
      _fendeVanKernel = fendeVanKernel;
      _baseDataProvider = baseDataProvider;
    }

    /// <summary>
    /// Gets the dictionary for array.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of the dictionary.</typeparam>
    /// <typeparam name="TValue">The type of the value of the dictionary</typeparam>
    /// <param name="policyId">The policy identifier.</param>
    /// <param name="calcKey">The calc key.</param>
    /// <returns></returns>
    public Dictionary<TKey, TValue> GetDictionaryForArray<TKey, TValue>(int policyId, DataItemHeader calcKey)
    {
      // Parses a calc value stored as one string of key=value pairs. For "{1=2.5, 2=3.0}" the
      // braces and spaces are stripped, and the rest splits on commas into "1=2.5" and "2=3.0".
      // That gives keys 1 and 2 with values 2.5 and 3.0. A null header returns an empty dictionary
      // without calling the provider, and so does a calculation whose response holds no such
      // value (the Quanedor calculation's response has no calc variables).
      var returnValue = new Dictionary<TKey, TValue>();
      if (calcKey == null)
        return returnValue;

      var dataItem = _baseDataProvider.GetValue(policyId, calcKey);
      if (dataItem == null)
        return returnValue;
      var response = dataItem.GetValue<string>();

      var splitArray = SingleStringToArray(response);
      foreach (var keyValue in splitArray)
      {
        var keyValueSplit = keyValue.Split('=');
        // Keys convert with the current culture and values with the invariant culture, so decimal
        // values must use a dot as separator. Every entry needs an '='; an entry without one
        // throws when index 1 is read.
        var key = (TKey) Convert.ChangeType(keyValueSplit[0], typeof (TKey));
        var value = (TValue) Convert.ChangeType(keyValueSplit[1], typeof (TValue), CultureInfo.InvariantCulture);

        // Add throws on a repeated key, so the stored string must not list any key twice.
        returnValue.Add(key, value);
      }

      return returnValue;
    }

    /// <summary>
    /// Gets the dictionary for array asynchronously.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of the dictionary.</typeparam>
    /// <typeparam name="TValue">The type of the value of the dictionary</typeparam>
    /// <param name="policyId">The policy identifier.</param>
    /// <param name="calcKey">The calc key.</param>
    /// <returns></returns>
    public async Task<Dictionary<TKey, TValue>> GetDictionaryForArrayAsync<TKey, TValue>(int policyId, DataItemHeader calcKey)
    {
      var returnValue = new Dictionary<TKey, TValue>();
      if (calcKey == null)
        return returnValue;

      // Must parse exactly as GetDictionaryForArray does; keep the two in step.
      var dataItem = await _baseDataProvider.GetValueAsync(policyId, calcKey);
      if (dataItem == null)
        return returnValue;
      var response = dataItem.GetValue<string>();

      var splitArray = SingleStringToArray(response);
      foreach (var keyValue in splitArray)
      {
        var keyValueSplit = keyValue.Split('=');
        var key = (TKey)Convert.ChangeType(keyValueSplit[0], typeof(TKey));
        var value = (TValue)Convert.ChangeType(keyValueSplit[1], typeof(TValue), CultureInfo.InvariantCulture);

        returnValue.Add(key, value);
      }

      return returnValue;
    }

    /// <summary>
    /// Gets the dictionary for array asynchronously.
    /// </summary>
    /// <typeparam name="TKey">The type of the key of the dictionary.</typeparam>
    /// <typeparam name="TValue">The type of the value of the dictionary</typeparam>
    /// <param name="policyId">The policy identifier.</param>
    /// <param name="calcVariable">The calc key.</param>
    /// <param name="scenario">The scenario.</param>
    /// <returns></returns>
    public async Task<Dictionary<TKey, TValue>> GetDictionaryForArrayAsync<TKey, TValue>(int policyId, string calcVariable, string scenario = null)
    {
      var returnValue = new Dictionary<TKey, TValue>();
      // TryGet yields null when no helper is bound, and the method then returns an empty
      // dictionary instead of throwing.
      var calcKeyProvider = _fendeVanKernel.TryGet<ICalcKeysProviderHelper>();
      if (calcKeyProvider != null)
      {
        var dataItemHeader = calcKeyProvider.GetDataItemHeader(scenario, calcVariable);
        returnValue = await GetDictionaryForArrayAsync<TKey, TValue>(policyId, dataItemHeader);
      }

      return returnValue;
    }

    /// <summary>
    /// Gets the value for keys asynchronously.
    /// </summary>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    /// <param name="policyId">The policy identifier.</param>
    /// <param name="itemAtIndex">The item at index.</param>
    /// <param name="calcVariables">The calc variables.</param>
    /// <param name="scenario">The scenario.</param>
    /// <returns></returns>
    public async Task<Dictionary<string, TValue>> GetValueForKeysAsync<TValue>(int policyId, int itemAtIndex, string[] calcVariables, string scenario = null)
    {
      var returnValue = new Dictionary<string, TValue>();
      // All headers are fetched in one call. Each result adds the element at itemAtIndex under its
      // header key. A repeated header key makes Add throw.
      var cacheKeys = _fendeVanKernel.TryGet<CalcKeysProviders.ICalcKeysProvider>();
      if (cacheKeys != null)
      {
        var cacheValues = cacheKeys.GetAllDataItemHeaders(calcVariables, scenario);
        var response = await _baseDataProvider.GetAllValuesAsync(policyId, cacheValues);
        foreach (var record in response)
        {
          TValue value;
          record.TryGetValueFromList(out value, itemAtIndex);
          returnValue.Add(record.HeaderKey, value);
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Gets the values for keys asynchronously.
    /// </summary>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    /// <param name="policyId">The policy identifier.</param>
    /// <param name="calcVariables">The calc variables.</param>
    /// <param name="scenario">The scenario.</param>
    /// <returns></returns>
    public async Task<Dictionary<string, IList<TValue>>> GetValuesForKeysAsync<TValue>(int policyId, string[] calcVariables, string scenario = null)
    {
      var returnValue = new Dictionary<string, IList<TValue>>();
      var cacheKeys = _fendeVanKernel.TryGet<CalcKeysProviders.ICalcKeysProvider>();
      if (cacheKeys != null)
      {
        var cacheValues = cacheKeys.GetAllDataItemHeaders(calcVariables, scenario);
        var response = await _baseDataProvider.GetAllValuesAsync(policyId, cacheValues);
        foreach (var record in response)
        {
          IList<TValue> value;
          // A header without a readable list still gets an entry, an empty list. Callers can then
          // index by every returned key without null checks.
          if (!record.TryGetValue(out value))
          {
            value = new List<TValue>();
          }
          returnValue.Add(record.HeaderKey, value);
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Every space is removed, including any inside keys or values.
    /// </summary>
    private string[] SingleStringToArray(string value)
    {
      return value.Replace("{", "").Replace("}", "").Replace(" ", "").Split(',');
    }
  }
}
