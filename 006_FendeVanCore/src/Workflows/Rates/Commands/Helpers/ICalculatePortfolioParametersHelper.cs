/*
 * Declares two portfolio-level rate figures, total allocation and average rate, each in two forms.
 * One form takes a policy id and a database context. The other takes the rates themselves: an
 * IQueryable for the allocation and an IList for the average.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Rates.Common;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{

    public interface ICalculatePortfolioParametersHelper
    {
        decimal GetTotalAllocation(int policyId,  IFendeVanDbContext dbContext);

        decimal CalculateTotalAllocation(IQueryable<Rate> rates);


        decimal GetAverageRate(int policyId, IFendeVanDbContext dbContext);

        decimal CalculateAverageRate(IList<Rate> rates);
    }
}
