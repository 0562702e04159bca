/*
 * Lists product context for all policies in one portfolio, found either from the portfolio id or
 * from any one policy belonging to it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CurrentInformation.Helpers
{
    [Bind(target:null)]
    public class PolicyContextQueryHelper : IPolicyContextQueryHelper
    {
          private readonly IFendeVanDbContextFactory _dbContextFactory;
        
          public PolicyContextQueryHelper(IFendeVanDbContextFactory dbContextFactory)
          {
              _dbContextFactory = dbContextFactory;
          }

          /// <summary>
          /// When both arguments are given, portfolioId wins; when neither is given, an empty list
          /// is returned without querying.
          /// </summary>
          public IList<PolicyContextInformation> GetAllPolicyContextForPortfolio(int? portfolioId = null, int? policyId = null)
          {
              var dbContext =  _dbContextFactory.Get();
              var policyContextForPortfolio = new List<PolicyContextInformation>();
              IQueryable<Models.Policy> policies;
              if (portfolioId.HasValue)
              {
                  policies = dbContext.Policies.Where(p => p.PortfolioId == portfolioId.Value);
              }
              else if (policyId.HasValue)
              {
                  // Goes through the policy's portfolio to all of that portfolio's policies,
                  // including the given one; an unknown policy, or a policy without a portfolio,
                  // yields an empty result.
                  policies = dbContext.Policies.Where(p => p.PolicyId == policyId.Value && p.Portfolio != null).SelectMany(p => p.Portfolio.Policies);
              }
              else
              {
                  return new List<PolicyContextInformation>();
              }
              // The projection runs in the database, so only these five columns are loaded; ToList
              // runs the query once before the results are added to the list.
              policyContextForPortfolio.AddRange(policies.Select(p => new PolicyContextInformation
              {
                  PolicyId = p.PolicyId,
                  PortfolioId = p.PortfolioId,
                  PolicyProductCode = p.PolicyProductCode,
                  PolicyProductType = p.PolicyProductType,
                  PolicyProductGroupCode = p.PolicyProductGroupCode
              }).ToList());
              return policyContextForPortfolio;
          }
    }
}
