/*
 * Declares three statistics members: filter creation per agent id, the available products as
 * string pairs, and a yes-or-no IsAll test on one item string.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Statistics.Helpers
{
    public interface IStatisticsFilterHelper
    {
        StatisticsFilter CreateStatisticsFilter(int agentId);

        Dictionary<string, string> GetAvailableProducts();

        bool IsAll(string item);
    }
}
