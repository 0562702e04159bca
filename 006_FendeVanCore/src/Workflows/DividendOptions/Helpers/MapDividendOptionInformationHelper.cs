/*
 * Turns dividend option entities into DividendOptionInformation objects. AutoMapper first copies
 * the fields. Then payment solving is derived from the coverage's transactions. Optional helpers
 * resolved from the kernel can clear change to cash, fill the enhanced-insurance fields and supply
 * the applicable option types. Any helper the kernel cannot provide leaves its step skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.DividendOptions.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    [Bind]
    public class MapDividendOptionInformationHelper : IMapDividendOptionInformationHelper
    {
        private IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public MapDividendOptionInformationHelper(
            IFendeVanKernel fendeVanKernel, 
            IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<IEnumerable<DividendOptionInformation>> Map(IEnumerable<DividendOption> dividendOptionEntity, IFendeVanDbContext dbContext = null)
        {
            // A caller that passes no context gets a fresh one from the factory, and that one
            // context is shared by every item.
            dbContext = dbContext ?? _dbContextFactory.Get();

            // Items are mapped concurrently on the shared context. Task.WhenAll returns the
            // results in the same order as the input.
            return await Task.WhenAll(dividendOptionEntity.Select(d => Map(d, dbContext)));
        }

        public async Task<DividendOptionInformation> Map(DividendOption dividendOptionEntity, IFendeVanDbContext dbContext)
        {


            var dividendOptionInformation = Mapper.Map<DividendOption, DividendOptionInformation>(dividendOptionEntity);

            // True when any transaction on the coverage is a specified premium amount. Coverage
            // and its Transactions must be reachable from the entity.
            dividendOptionInformation.SolveByPayment = dividendOptionEntity.Coverage.Transactions.Any(
                    t => t.TransactionType == TransactionType.PremiumAmount && t.SubType ==
                        TransactionSubType.PremiumAmountSpecified);

            // TryGet yields null when no helper is bound. In that case the mapped ChangeToCash
            // value is kept as it is.
            var dividendOptionChangeToCashAvailableHelper = _fendeVanKernel.TryGet<IDividendOptionChangeToCashAvailableHelper>();

            // ChangeToCash is cleared only when a helper exists and reports that change to cash is
            // not available.
            if (dividendOptionChangeToCashAvailableHelper != null && !dividendOptionChangeToCashAvailableHelper.IsChangeToCashAvailable(dividendOptionEntity))
            {
                dividendOptionInformation.ChangeToCash = null;
            }

            if (dividendOptionEntity.DividendOptionType == DividendOptionType.EnhancedInsurance)
            {
                var getEnhancedDividendOptionFieldsHelper = _fendeVanKernel.TryGet<IGetEnhancedDividendOptionFieldsHelper>();

                if (getEnhancedDividendOptionFieldsHelper != null)
                {
                    // The helper returns the object to use from here on, which may replace the
                    // mapped one.
                    dividendOptionInformation = await getEnhancedDividendOptionFieldsHelper.GetEnhancedDividendOptionFields(dividendOptionInformation, dividendOptionEntity, dbContext);
                }

            }

            var getApplicableDividendOptionTypesHelper = _fendeVanKernel.TryGet<IGetApplicableDividendOptionTypesHelper>();

            if (getApplicableDividendOptionTypesHelper != null)
            {
                // Without a bound helper, ApplicableDividendOptionTypes keeps whatever value the
                // mapper gave it.
                dividendOptionInformation.ApplicableDividendOptionTypes = getApplicableDividendOptionTypesHelper.GetApplicableDividendOptionTypes();
            }

            return dividendOptionInformation;
        }
    }
}
