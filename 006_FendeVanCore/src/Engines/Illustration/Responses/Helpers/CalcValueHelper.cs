/*
 * Reads a single decimal calculation result for a policy, and returns 0 whenever no usable value
 * is found. Each public overload asks the mediator whether an illustration response exists for the
 * policy and resolves an optional data provider from the kernel. The id overloads also load the
 * policy entity, while the Policy overloads use the entity passed in. GetCalcValue and
 * GetCalcValueSync then read the value through a calc-keys provider if one is bound for the
 * policy's product, and parse the data provider's scalar value if not.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers
{
  [Bind((string)null)]
  public class CalcValueHelper : ICalcValueHelper
  {
    private readonly IMediator _mediator;
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IFendeVanKernel _fendeVanKernel;
    private readonly IBaseDataProvider _baseDataProvider;

    public CalcValueHelper(IMediator mediator, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel, IBaseDataProvider baseDataProvider)
    {
      _mediator = mediator;
      _dbContextFactory = dbContextFactory;
      _fendeVanKernel = fendeVanKernel;
      _baseDataProvider = baseDataProvider;
    }

    /// <summary>
    /// Needs a non-null policyEntity when calcResultsAreAvailable is true, because its codes and id
    /// are read; with no results it returns 0 without touching the kernel or any provider.
    /// </summary>
    private async Task<decimal> GetCalcValue(bool calcResultsAreAvailable, DataProviders.IDataProvider dataProvider, Policy policyEntity, string calcVariable)
    {
      if (!calcResultsAreAvailable)
      {
        return 0;
      }

      decimal returnValue;
      // The lookup is keyed by the product group code cast to int plus the product code, so each
      // product can bind its own keys provider; null means none is bound and the scalar path is
      // used instead.
      var calKeyProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
      if (calKeyProvider != null)
      {
        var cacheKey = calKeyProvider.GetDataItemHeader(calcVariable);
        var calcValue = await _baseDataProvider.GetValueAsync(policyEntity.PolicyId, cacheKey);
        // If the base data provider holds no decimal under this header, the method returns 0 and
        // does not retry through the scalar path.
        if (calcValue.TryGetValue(out returnValue))
        {
          return returnValue;
        }
      }
      else
      {
        var scalarValue = await dataProvider.GetScalarValue(policyEntity.PolicyId, calcVariable);
        // The scalar is turned into text and parsed with the thread's current culture, so "12.50"
        // reads as 12.50 only where '.' is the decimal separator; null or non-numeric text falls
        // through to 0.
        if (scalarValue.Value != null && decimal.TryParse(scalarValue.Value.ToString(), out returnValue))
        {
          return returnValue;
        }
      }
      return 0;
    }

    /// <summary>
    /// Blocking twin of GetCalcValue with the same branches and 0 fallbacks, so any change to the
    /// lookup order has to be made in both.
    /// </summary>
    private decimal GetCalcValueSync(bool calcResultsAreAvailable, DataProviders.IDataProvider dataProvider, Policy policyEntity, string calcVariable)
    {
      if (!calcResultsAreAvailable)
      {
        return 0;
      }

      decimal returnValue;
      var calKeyProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
      if (calKeyProvider != null)
      {
        var cacheKey = calKeyProvider.GetDataItemHeader(calcVariable);
        var calcValue = _baseDataProvider.GetValue(policyEntity.PolicyId, cacheKey);
        if (calcValue.TryGetValue(out returnValue))
        {
          return returnValue;
        }
      }
      else
      {
        var scalarValue = dataProvider.GetScalarValueSync(policyEntity.PolicyId, calcVariable);
        if (scalarValue.Value != null && decimal.TryParse(scalarValue.Value.ToString(), out returnValue))
        {
          return returnValue;
        }
      }
      return 0;
    }

    public async Task<decimal> Retrieve(int policyId, string calcVariable)
    {
      // The existence flag decides whether any provider is consulted at all; false makes the
      // result 0 whatever the variable.
      var apiResult = await _mediator.RequestAsync(new IllustrationResponseExistsQuery() { PolicyId = policyId });
      var illustrationResponseExists = apiResult.Data.IllustrationResponseExists;
      var dataProvider = _fendeVanKernel.TryGet<DataProviders.IDataProvider>();
      // A fresh context comes from the factory; FirstOrDefaultAsync yields null for an unknown id,
      // and that entity is only read when a response exists.
      var policyEntity = await _dbContextFactory.Get().Policies.FirstOrDefaultAsync(p => p.PolicyId == policyId);
      return await GetCalcValue(illustrationResponseExists, dataProvider, policyEntity, calcVariable);
    }

    public decimal RetrieveSync(int policyId, string calcVariable)
    {
      var illustrationResponseExists = _mediator.Request(new IllustrationResponseExistsQuery() { PolicyId = policyId }).Data.IllustrationResponseExists;
      var dataProvider = _fendeVanKernel.TryGet<DataProviders.IDataProvider>();
      var policyEntity = _dbContextFactory.Get().Policies.FirstOrDefault(p => p.PolicyId == policyId);
      return GetCalcValueSync(illustrationResponseExists, dataProvider, policyEntity, calcVariable);
    }

    /// <summary>
    /// Skips the database lookup and uses the caller's entity, whose PolicyId also drives the
    /// existence query.
    /// </summary>
    public async Task<decimal> Retrieve(Policy policy, string calcVariable)
    {
      var apiResult = await _mediator.RequestAsync(new IllustrationResponseExistsQuery() { PolicyId = policy.PolicyId });
      var illustrationResponseExists = apiResult.Data.IllustrationResponseExists;
      var dataProvider = _fendeVanKernel.TryGet<DataProviders.IDataProvider>();
      return await GetCalcValue(illustrationResponseExists, dataProvider, policy, calcVariable);
    }

    public decimal RetrieveSync(Policy policy, string calcVariable)
    {
      var illustrationResponseExists = _mediator.Request(new IllustrationResponseExistsQuery() { PolicyId = policy.PolicyId }).Data.IllustrationResponseExists;
      var dataProvider = _fendeVanKernel.TryGet<DataProviders.IDataProvider>();
      return  GetCalcValueSync(illustrationResponseExists, dataProvider, policy, calcVariable);
    }
  }
}
