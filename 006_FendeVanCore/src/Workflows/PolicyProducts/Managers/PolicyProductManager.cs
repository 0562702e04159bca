/*
 * Holds a database context factory together with one of two optional sources of information. A
 * current-information service is kept by one constructor, and a fixed PolicyProduct is kept by the
 * other. Whichever field the chosen constructor does not set stays null.
 */
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers
{
    public class PolicyProductManager : IPolicyProductManager
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Null when the instance is built with the current-information service constructor.
        /// </summary>
        private readonly PolicyProduct _overridePolicyProduct;

        public PolicyProductManager(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Builds with a fixed PolicyProduct and no current-information service, which stays null.
        /// </summary>
        public PolicyProductManager(IFendeVanDbContextFactory dbContextFactory, PolicyProduct overridePolicyProduct)
        {
            _dbContextFactory = dbContextFactory;
            _overridePolicyProduct = overridePolicyProduct;
        }
    }
}
