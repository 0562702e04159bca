/*
 * Finds the position of a given age in a policy's yearly calendar age series from an illustration
 * calculation. Both methods ask the calc-keys helper for the header of the age array and read that
 * series from the base data provider. They then pass the series to the data provider helper for
 * the index search. The async method differs only in awaiting the read.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
    /// <summary>
    /// Finds an age in the calculation's yearly age array (OUTPUT_YearlyCalendarAgeArray, as the
    /// data providers read it): its index, or -1 when the age is not in it.
    /// </summary>
    [Bind]
    public class AnnuityDataProviderHelper : IAnnuityDataProviderHelper
    {
        private readonly IBaseDataProvider _baseDataProvider;
        private readonly ICalcKeysProviderHelper _calcKeysProviderHelper;
        private readonly IDataProviderHelper _dataProviderHelper;

        public AnnuityDataProviderHelper(IBaseDataProvider baseDataProvider, ICalcKeysProviderHelper calcKeysProviderHelper, IDataProviderHelper dataProviderHelper)
        {
            _baseDataProvider = baseDataProvider;
            _calcKeysProviderHelper = calcKeysProviderHelper;
            _dataProviderHelper = dataProviderHelper;
        }

        /// <summary>
        /// A null calcResponseKey is passed unchanged to the base data provider, which decides
        /// which calculation response it means.
        /// </summary>
        public int AnnuityIndexOfAgeFromAge(int policyId, int age, string calcResponseKey = null)
        {
            var ages = _baseDataProvider.GetValue(policyId, _calcKeysProviderHelper.GetDataItemHeader("OUTPUT_YearlyCalendarAgeArray"), calcResponseKey);
            return _dataProviderHelper.GetIndexOfItemInList(ages, age);
        }

        public async Task<int> AnnuityIndexOfAgeFromAgeAsync(int policyId, int age, string calcResponseKey = null)
        {
            var ages = await _baseDataProvider.GetValueAsync(policyId, _calcKeysProviderHelper.GetDataItemHeader("OUTPUT_YearlyCalendarAgeArray"), calcResponseKey);
            // Only the read is awaited; the search over the returned series runs synchronously
            // afterwards.
            return _dataProviderHelper.GetIndexOfItemInList(ages, age);
        }
    }
}
