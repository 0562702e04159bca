/*
 * Runs a raw SQL statistics query against a given database context, binding the user's saved
 * statistics filter as named parameters. When the filter selects all products, or the product
 * resolves to no code, the caller's list of available product codes is sent instead of a single
 * code.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
namespace FendeVan.Core.Workflows.Statistics.Helpers
{
    [Bind]
    public class StatisticsQueryHelper : IStatisticsQueryHelper
    {
        private readonly IProductCodeHelper _productCodeHelper;
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;

        public StatisticsQueryHelper(
            IProductCodeHelper productCodeHelper,
            IStatisticsFilterHelper statisticsFilterHelper)
        {
            _productCodeHelper = productCodeHelper;
            _statisticsFilterHelper = statisticsFilterHelper;
        }

        /// <summary>
        /// The SQL text refers to these parameters by name (productCode, fromDate, toDate, role
        /// and, optionally, CoverageType), so renaming one here means changing every query that
        /// uses it.
        /// </summary>
        public List<T> QueryDatabase<T>(IFendeVanDbContext dbContext, StatisticsFilter filterEntity, string query, string availableProductCodes, CoverageType? coverageType = null)
        {
            var productCode = _statisticsFilterHelper.IsAll(filterEntity.Product) ? null : _productCodeHelper.GetProductCode(filterEntity.Product);

            // availableProductCodes is bound as one string, so its format must be whatever the SQL
            // expects to parse.
            if (string.IsNullOrEmpty(productCode))
                productCode = availableProductCodes;

            // Missing dates and an All role are bound as DBNull, so the SQL receives NULL for them
            // instead of lacking the parameter.
            var parameterList = new List<SqlParameter>
            {
                new SqlParameter("productCode", productCode),
                new SqlParameter("fromDate", filterEntity.DateFrom ?? Convert.DBNull),
                new SqlParameter("toDate", filterEntity.DateTo ?? Convert.DBNull),
                new SqlParameter("role", _statisticsFilterHelper.IsAll(filterEntity.Role) ? Convert.DBNull : filterEntity.Role)
            };

            // Added only when a coverage type is given, bound as the enum's integer value.
            if (coverageType != null)
                parameterList.Add(new SqlParameter("CoverageType", Convert.ToInt32(coverageType)));

            return dbContext.SqlQuery<T>(query, parameterList.ToArray());
        }
    }
}
