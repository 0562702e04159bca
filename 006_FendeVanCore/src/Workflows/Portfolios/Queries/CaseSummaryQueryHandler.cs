/*
 * Builds a case summary for one policy. It loads the policy with its coverages, their transactions
 * and insured links, its insureds and its portfolio, then asks the mediator whether an
 * illustration response exists for it. From there it fills a response with premiums, coverage and
 * optional-benefit lists, quick-compare tables, flags and loan and withdrawal totals. Most
 * calc-derived values are read the same way: if the kernel resolves an ICalcKeysProvider for the
 * policy's product group and product code, a data item header is looked up by key name and read
 * through IBaseDataProvider; otherwise an IDataProvider from the kernel is asked by key name
 * directly. The quick-compare product names are fetched once in HandleAsync and passed to both
 * quick-compare builders, which pair them by index with premium arrays.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
  /// <summary>
  /// Answers a CaseSummaryQuery with a CaseSummaryQueryResponse. It is stateless apart from its
  /// injected services, and each call loads its data fresh from a context obtained from the
  /// factory.
  /// </summary>
  [Bind]
  public class CaseSummaryQueryHandler : IAsyncRequestHandler<CaseSummaryQuery, CaseSummaryQueryResponse>
  {
    /// <summary>
    /// The logger is named after the declaring type, found by reflection from the field
    /// initializer.
    /// </summary>
    private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IMediator _mediator;
    private readonly IFendeVanKernel _fendeVanKernel;
    private readonly IDateTool _dateTool;
    private readonly ICovOptionProductManager _covOptionProductManager;
    private readonly ICurrentInformationService _currentInformationService;
    private readonly ICaseSummaryQueryHelper _caseSummaryQueryHelper;
    private readonly ICoverageTransactionHelper _coverageTransactionHelper;
    private readonly IBaseDataProvider _baseDataProvider;

    /// <summary>
    /// Stores each dependency as given; none is checked for null here.
    /// </summary>
    public CaseSummaryQueryHandler(IFendeVanDbContextFactory dbContextFactory,
        IMediator mediator,
        IFendeVanKernel fendeVanKernel,
        IDateTool dateTool,
        ICovOptionProductManager covOptionProductManager,
        ICurrentInformationService currentInformationService,
        ICaseSummaryQueryHelper caseSummaryQueryHelper,
        ICoverageTransactionHelper coverageTransactionHelper,
        IBaseDataProvider baseDataProvider)
    {
      _dbContextFactory = dbContextFactory;
      _mediator = mediator;
      _fendeVanKernel = fendeVanKernel;
      _dateTool = dateTool;
      _covOptionProductManager = covOptionProductManager;
      _currentInformationService = currentInformationService;
      _caseSummaryQueryHelper = caseSummaryQueryHelper;
      _coverageTransactionHelper = coverageTransactionHelper;
      _baseDataProvider = baseDataProvider;
    }

    [Logging]
    public virtual async Task<CaseSummaryQueryResponse> HandleAsync(CaseSummaryQuery query)
    {
      // Obtained from the factory. GetCaseSummaryOptionalBenefits and GetIsQuickComparePossible
      // obtain their own through the same factory.
      var dbContext = _dbContextFactory.Get();
      var queryResponse = new CaseSummaryQueryResponse();

      // A policy matches on its policy id or on its portfolio id. With no ordering, a query that
      // matches several rows takes whichever the database returns first. The includes load the
      // collections read later, such as InsuredCoverages for optional benefits and Insureds for
      // the backdating check.
      var policyEntity = await dbContext.Policies
          .Where(p => (p.PolicyId == query.PolicyId || p.PortfolioId == query.PortfolioId))
          .Include(p => p.Coverages.Select(co => co.Transactions))
          .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
          .Include(p => p.Insureds)
          .Include(p => p.Portfolio)
          .FirstOrDefaultAsync();

      // An unknown policy yields a response with only an error message, and every Information
      // field keeps its default.
      if (policyEntity == null)
      {
        queryResponse.Messages.Add(new Message("ErrorOnCaseSummaryQueryAsync", MessageSeverity.Error, "PolicyEntityNotFound"));
        return queryResponse;
      }

      // Whether a stored illustration response exists decides every calc-dependent value below.
      // When none exists, premiums fall back to zero, flags to false and quick-compare tables to
      // empty.
      var result = await _mediator.RequestAsync(new IllustrationResponseExistsQuery
      {
        PolicyId = policyEntity.PolicyId
      });

      var calcResultsAreAvailable = result.Data.IllustrationResponseExists;

      _log.Debug("Fetching quick compare values");
      // The product group code is cast to a nullable int for the kernel lookup. A null provider
      // means this product has no keyed lookup, so the untyped IDataProvider path is used.
      var fundCalcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int?)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
      DataItem quickCompareProducts;
      if (fundCalcKeysProvider != null)
      {
        // The name array is fetched even when calc results are missing. Both quick-compare
        // builders then return empty on either condition.
        var dataItemHeader = fundCalcKeysProvider.GetDataItemHeader("QuickCompareProductNameArray");
        quickCompareProducts = await _baseDataProvider.GetValueAsync(policyId: policyEntity.PolicyId,
                                                                          dataItemHeader: dataItemHeader);
      }
      else
      {
        // This value may be null, and the quick-compare builders treat null as "no comparison
        // products".
        quickCompareProducts = await _fendeVanKernel.TryGet<IDataProvider>().GetScalarValue(policyEntity.PolicyId, "QuickCompareProductNameArray");
      }
      // Keeps only top-level base coverages: coverage type Coverage, base product code and no
      // parent. The query is deferred and runs again over the loaded collection each time it is
      // enumerated, here by the helper and twice in GetIsQuickComparePossible.
      var coverages = policyEntity.Coverages.Where(c => c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.Base && c.ParentCoverage == null);

      queryResponse.Information.PortfolioId = policyEntity.PortfolioId;
      queryResponse.Information.PolicyId = policyEntity.PolicyId;
      queryResponse.Information.PolicyProductCode = policyEntity.PolicyProductCode;
      queryResponse.Information.YearlyPremium = await GetYearlyPremium(calcResultsAreAvailable, policyEntity);
      queryResponse.Information.MonthlyPremium = await GetMonthlyPremium(calcResultsAreAvailable, policyEntity);
      queryResponse.Information.Coverages = await _caseSummaryQueryHelper.GetCoverageInformationList(coverages, calcResultsAreAvailable, policyEntity);
      queryResponse.Information.OptionalBenefits = await GetCaseSummaryOptionalBenefits(policyEntity, calcResultsAreAvailable);
      queryResponse.Information.PaymentMode = policyEntity.PaymentMode;
      // IsQuickCompareEnabled is computed from the coverages. ShowQuickCompare, on the next line,
      // is the flag stored on the policy.
      queryResponse.Information.IsQuickCompareEnabled = await GetIsQuickComparePossible(coverages);
      queryResponse.Information.ShowQuickCompare = policyEntity.QuickCompareEnabled;
      queryResponse.Information.CalcResultsAreAvailable = calcResultsAreAvailable;
      // CalcResultsAreUpToDate is the policy's stored flag. It is separate from whether results
      // exist at all.
      queryResponse.Information.CalcResultsAreUpToDate = policyEntity.CalcResultsAreUpToDate;
      queryResponse.Information.OwnerWaiverPremiumExceeded = await GetOwnerWaiverPremiumExceeded(calcResultsAreAvailable, policyEntity);
      queryResponse.Information.BackdatingToSaveAge = GetBackdatingToSaveAge(policyEntity);
      queryResponse.Information.CoverageProducts = GetCoverageProducts(policyEntity);
      queryResponse.Information.QuickCompareMonthlyValues = await GetQuickCompareMonthlyValues(calcResultsAreAvailable, policyEntity, quickCompareProducts);
      queryResponse.Information.QuickCompareYearlyValues = await GetQuickCompareYearlyValues(calcResultsAreAvailable, policyEntity, quickCompareProducts);
      // The totals and the single-premium check are looked up by policy id alone, not from the
      // loaded entity graph.
      queryResponse.Information.TotalLoanAmount = await _caseSummaryQueryHelper.GetTotalLoanAmount(policyEntity.PolicyId);
      queryResponse.Information.TotalWithdrawalAmount = await _caseSummaryQueryHelper.GetTotalWithdrawalAmount(policyEntity.PolicyId);
      queryResponse.Information.HasSinglePremiumPlan = await _caseSummaryQueryHelper.HasSinglePremiumCoverage(policyEntity.PolicyId);

      return queryResponse;
    }

    /// <summary>
    /// Flattens the transactions of the given coverages, in coverage order, into one
    /// TransactionInformation each. It reads the Transactions collection that HandleAsync
    /// eager-loads.
    /// </summary>
    internal async Task<List<TransactionInformation>> GetTransactionsList(IEnumerable<Coverage> coverages)
    {
      return coverages
          .SelectMany(c => c.Transactions)
          .Select(t => GetTransactionInformation(t))
          .ToList();
    }

    /// <summary>
    /// Copies five transaction fields into a new TransactionInformation; nothing is computed.
    /// </summary>
    internal TransactionInformation GetTransactionInformation(Transaction transaction)
    {
      var transactionInformation = new TransactionInformation
      {
        CaseTransactionId = transaction.CaseTransactionId,
        Amount = transaction.Amount,
        SubType = transaction.SubType,
        TransactionType = transaction.TransactionType,
        Destination = transaction.Destination,
      };

      return transactionInformation;
    }

    /// <summary>
    /// Lists optional benefits with their insureds, their solved amount and their cost. The cost
    /// comes from calc results only when these are available.
    /// </summary>
    private async Task<List<CaseSummaryCoverageInformation>> GetCaseSummaryOptionalBenefits(Policy policyEntity, bool calcResultsAreAvailable)
    {
      var dbContext = _dbContextFactory.Get();

      // The rider products allowed on a base coverage. A CovOption coverage counts only if its
      // product code is in this set.
      var allCovOptionProducts = _covOptionProductManager.AllAvailableCovOptionProducts(CoverageProductCode.Base);

      // A Coverage with the waiver-specified-premium product code is also treated as an optional
      // benefit, even though its type is Coverage.
      var optionalBenefits =
              policyEntity.Coverages.Where(c => (c.CoverageType == CoverageType.CovOption &&
                                                allCovOptionProducts.Any(ac => ac.ProductCode == c.ProductCode)) || (c.CoverageType == CoverageType.Coverage && c.ProductCode == CoverageProductCode.WaiverSpecifiedPremium))
                  .ToList();

      _log.Debug("Fetching optional benefits");
      var summaryOptionalBenefits = new List<CaseSummaryCoverageInformation>();
      // Benefits with no insured links are dropped, except partner protection. That one is kept
      // with an empty Clients list.
      foreach (var optionalBenefit in optionalBenefits.Where(o => o.InsuredCoverages.Any() || o.ProductCode == CoverageProductCode.PartnerProtection))
      {
        var summaryCoverageInsured = optionalBenefit.InsuredCoverages.Select(insuredCoverage => _caseSummaryQueryHelper.GetInsuredInformation(insuredCoverage.Insured)).ToList();

        // A separate synchronous query for each benefit fetches its first CovOption transaction.
        // With none, SolvedAmount stays null.
        var transaction = dbContext.Transactions.FirstOrDefault(c => c.CoverageId == optionalBenefit.CoverageId && c.TransactionType == TransactionType.CovOption);

        var summaryCoverage = new CaseSummaryCoverageInformation
        {
          ProductCode = optionalBenefit.ProductCode,
          CoverageId = optionalBenefit.CoverageId,
          SolvedAmount = transaction?.Amount,
          Cost = await _caseSummaryQueryHelper.GetOptionalBenefitCost(calcResultsAreAvailable, policyEntity.PolicyId, optionalBenefit),
          Clients = summaryCoverageInsured
        };

        summaryOptionalBenefits.Add(summaryCoverage);
      }

      return summaryOptionalBenefits;
    }

    /// <summary>
    /// Returns false without calc results. Otherwise it reads the owner-waiver flag, preferring the
    /// calc-flag helper when the kernel can resolve one.
    /// </summary>
    private async Task<bool> GetOwnerWaiverPremiumExceeded(bool calcResultsAreAvailable, Policy policyEntity)
    {
      if (!calcResultsAreAvailable)
      {
        return false;
      }

      var calcFlagDataProvider = _fendeVanKernel.TryGet<ICalcFlagDataProviderHelper>();
      if (calcFlagDataProvider != null)
      {
        return await calcFlagDataProvider.GetCalcFlag(policyEntity.PolicyId, "Flag_OwnerWaiverPremiumExceeded");
      }
      return await _fendeVanKernel.TryGet<IDataProvider>().GetCalcFlag(policyEntity.PolicyId, "Flag_OwnerWaiverPremiumExceeded");
    }

    /// <summary>
    /// True only when the policy has an effective date, at least one insured has a date of birth
    /// and no insured counts as retained under the current age calculation method. A policy with
    /// zero insureds passes the All check vacuously and so returns false.
    /// </summary>
    private bool GetBackdatingToSaveAge(Policy policyEntity)
    {
      if (!policyEntity.EffectiveDate.HasValue)
      {
        return false;
      }

      if (policyEntity.Insureds.All(i => !i.Participant.HasDateOfBirth))
      {
        return false;
      }

      // The age calculation method is fetched again for each insured that the lambda visits.
      if (policyEntity.Insureds.Any(i => i.IsRetained(_dateTool, _currentInformationService.GetAgeCalculationMethod())))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// True only when no top-level base coverage is solved by payment and all of them share one
    /// product identifier. Coverages with identifiers A and A give one group; A and B give two, and
    /// so false. An empty set gives zero groups, and so false.
    /// </summary>
    private async Task<bool> GetIsQuickComparePossible(IEnumerable<Coverage> coverages)
    {
      var noCoveragesAreSolvedByPayment = true;
      var dbContext = _dbContextFactory.Get();
      foreach (var coverageEntity in coverages)
      {
        // Stops at the first coverage solved by payment, so later coverages are not queried.
        if (await _coverageTransactionHelper.IsSolveByPaymentAsync(coverageEntity.CoverageId, dbContext))
        {
          noCoveragesAreSolvedByPayment = false;
          break;
        }
      }
      return (noCoveragesAreSolvedByPayment && coverages.GroupBy(c => c.CoverageProductIdentifier()).Count() == 1);
    }

    /// <summary>
    /// Maps each quick-compare product name to its total annual premium from calc results. It
    /// returns empty when results are missing, the names are null or the premium array is null.
    /// </summary>
    private async Task<Dictionary<string, decimal>> GetQuickCompareYearlyValues(bool calcResultsAreAvailable, Policy policyEntity, DataItem quickCompareProducts)
    {
      var quickCompareYearlyValues = new Dictionary<string, decimal>();
      if (!calcResultsAreAvailable || quickCompareProducts == null)
      {
        return quickCompareYearlyValues;
      }

      _log.Debug("Fetching quick compare yearly values");

      DataItem quickCompareProductPremiums;
      var fundCalcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int?)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
      if (fundCalcKeysProvider != null)
      {
        var dataItemHeader = fundCalcKeysProvider.GetDataItemHeader("QuickCompareTotalAnnualPremiumArray");
        quickCompareProductPremiums = await _baseDataProvider.GetValueAsync(policyId: policyEntity.PolicyId,
                                                                                 dataItemHeader: dataItemHeader);
      }
      else
      {
        quickCompareProductPremiums = await _fendeVanKernel.TryGet<IDataProvider>().GetScalarValue(policyEntity.PolicyId, "QuickCompareTotalAnnualPremiumArray");
      }

      if (quickCompareProductPremiums == null)
      {
        return quickCompareYearlyValues;
      }

      // The names value must be a string[] and the premiums value a List<decimal>, read at the
      // same index. For example, names [" T10 ", "T20"] with premiums [1200, 1500] give {"T10":
      // 1200, "T20": 1500}. Two names that match after trimming make Add throw.
      for (var i = 0; i < ((string[])quickCompareProducts.Value).Count(); i++)
      {
        quickCompareYearlyValues.Add(((string[])quickCompareProducts.Value)[i].Trim(), ((List<decimal>)quickCompareProductPremiums.Value)[i]);
      }

      return quickCompareYearlyValues;
    }

    /// <summary>
    /// Has the same shape as the yearly builder, but reads the total modal premium array for the
    /// policy.
    /// </summary>
    private async Task<Dictionary<string, decimal>> GetQuickCompareMonthlyValues(bool calcResultsAreAvailable, Policy policyEntity, DataItem quickCompareProducts)
    {
      var quickCompareMonthlyValues = new Dictionary<string, decimal>();
      if (!calcResultsAreAvailable || quickCompareProducts == null)
      {
        return quickCompareMonthlyValues;
      }

      _log.Debug("Fetching quick compare monthly values");

      DataItem quickCompareProductPremiums;
      var fundCalcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int?)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
      if (fundCalcKeysProvider != null)
      {
        var dataItemHeader = fundCalcKeysProvider.GetDataItemHeader("QuickCompareTotalModalPremiumArray");
        quickCompareProductPremiums = await _baseDataProvider.GetValueAsync(policyId: policyEntity.PolicyId,
                                                                                 dataItemHeader: dataItemHeader);
      }
      else
      {
        quickCompareProductPremiums = await _fendeVanKernel.TryGet<IDataProvider>().GetScalarValue(policyEntity.PolicyId, "QuickCompareTotalModalPremiumArray");
      }

      if (quickCompareProductPremiums == null)
      {
        return quickCompareMonthlyValues;
      }

      // Uses the same index pairing and trimming as the yearly table, so the modal array must line
      // up with the names array.
      for (var i = 0; i < ((string[])quickCompareProducts.Value).Count(); i++)
      {
        quickCompareMonthlyValues.Add(((string[])quickCompareProducts.Value)[i].Trim(), ((List<decimal>)quickCompareProductPremiums.Value)[i]);
      }

      return quickCompareMonthlyValues;
    }

    /// <summary>
    /// Returns the policy monthly premium, or zero when calc results are missing or the value
    /// cannot be read as a decimal. A real zero premium and a missing one therefore look the same.
    /// </summary>
    private async Task<decimal> GetMonthlyPremium(bool calcResultsAreAvailable, Policy policyEntity)
    {
      if (!calcResultsAreAvailable)
      {
        return default(decimal);
      }

      var fundCalcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int?)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
      if (fundCalcKeysProvider != null)
      {
        var dataItemHeader = fundCalcKeysProvider.GetDataItemHeader("Display_PolicyMonthlyPremium");
        var getValue = await _baseDataProvider.GetValueAsync(policyId: policyEntity.PolicyId, 
                                                             dataItemHeader: dataItemHeader);

        if (getValue.TryGetValue(out decimal monthlyPremium))
        {
          return monthlyPremium;
        }
      }
      else
      {
        var monthlyPremium = await _fendeVanKernel.TryGet<IDataProvider>().GetScalarValue(policyEntity.PolicyId, "Display_PolicyMonthlyPremium");
        // In the untyped path the value is turned into a string and parsed with decimal.TryParse
        // under the current culture, so a non-numeric value falls through to zero.
        if (monthlyPremium.Value != null && Decimal.TryParse(monthlyPremium.Value.ToString(), out decimal monthlyPremium2))
        {
          return monthlyPremium2;
        }
      }

      return default(decimal);
    }

    /// <summary>
    /// Mirrors GetMonthlyPremium, using the annual premium key. It also returns zero for missing
    /// calc results or for a value that cannot be read.
    /// </summary>
    private async Task<decimal> GetYearlyPremium(bool calcResultsAreAvailable, Policy policyEntity)
    {
      if (!calcResultsAreAvailable)
      {
        return default(decimal);
      }

      var fundCalcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>((int?)policyEntity.PolicyProductGroupCode, policyEntity.PolicyProductCode);
      if (fundCalcKeysProvider != null)
      {
        var dataItemHeader = fundCalcKeysProvider.GetDataItemHeader("Display_PolicyAnnualPremium");
        var result = await _baseDataProvider.GetValueAsync(policyId: policyEntity.PolicyId, 
                                                           dataItemHeader: dataItemHeader);

        if (result.TryGetValue(out decimal annualPremium))
        {
          return annualPremium;
        }
      }
      else
      {
        var annualPremium = await _fendeVanKernel.TryGet<IDataProvider>().GetScalarValue(policyEntity.PolicyId, "Display_PolicyAnnualPremium");
        if (annualPremium.Value != null && Decimal.TryParse(annualPremium.Value.ToString(), out decimal annualPremium2))
        {
          return annualPremium2;
        }
      }

      return default(decimal);
    }

    /// <summary>
    /// Builds a map from each base-coverage product's short name to its identifier and the policy's
    /// product code, leaving out one short name. ToDictionary throws if two remaining products
    /// share a short name. The helper is resolved with Get rather than TryGet, so there is no
    /// fallback path here.
    /// </summary>
    private Dictionary<string, CoverageProductInfo> GetCoverageProducts(Policy policy)
    {
      var helper = _fendeVanKernel.Get<ICoverageProductHelper>();
      return helper.RetrieveAllAvailableCoverageProducts<CoverageProduct>(CoverageProductCode.Base)
              .Where(c => c.ShortName != "SL_TERM_T10RPBBASE_PREM")
              .ToDictionary(coverageproduct => coverageproduct.ShortName,
                      coverageproduct => new CoverageProductInfo
                      {
                        CoverageProductIdentifier = coverageproduct.CoverageProductIdentifier(),
                        PolicyProductCode = policy.PolicyProductCode
                      });
    }
  }
}
