/*
 * Reads desktop tokens from the Common schema context and tags each one with whether its stored
 * expiration hash still matches. The check hashes the agent code followed by the hard-limit
 * expiry's tick count and compares the result with ExpirationDateHash, so an edited expiry or
 * agent code yields false. The single-token methods take whichever token the unordered query
 * returns first. The agent-code method filters by agent and, unless asked otherwise, drops tokens
 * that are past their hard limit.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.DesktopTokens.Common;

namespace FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers
{
    public class DesktopTokenQueryHelpers : IDesktopTokenQueryHelper
    {

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IHasherTool _hasherTool;

        public DesktopTokenQueryHelpers(IFendeVanDbContextFactory dbContextFactory, IHasherTool hasherTool)
        {
            _dbContextFactory = dbContextFactory;
            _hasherTool = hasherTool;
        }

        public DesktopTokenInformation GetOnlyDesktopToken()
        {
            var dbContext = _dbContextFactory.Get(Models.Constants.SchemaName.Common);
            var desktopToken = dbContext.DesktopTokens.FirstOrDefault();
            if (desktopToken == null) return null;

            return new DesktopTokenInformation { DesktopToken = desktopToken, ExpirationDateHashValid = ExpirationDateHashIsValid(desktopToken) };

        }

        public async Task<DesktopTokenInformation> GetOnlyDesktopTokenAsync()
        {
            var dbContext = _dbContextFactory.Get(Models.Constants.SchemaName.Common);
            var desktopToken = await dbContext.DesktopTokens.FirstOrDefaultAsync();
            if (desktopToken == null) return null;

            // Same check as ExpirationDateHashIsValid, written inline.
            var expirationDateHashValid = _hasherTool.Hash(string.Format("{0}{1}", desktopToken.AgentCode, desktopToken.ExpirationDateHardLimit.Ticks)).Equals(desktopToken.ExpirationDateHash);
            return new DesktopTokenInformation { DesktopToken = desktopToken, ExpirationDateHashValid = expirationDateHashValid };
        }


        public async Task<List<DesktopTokenInformation>> GetDesktopTokensFromAgentCode(string agentCode, bool showExpiredTokens = false)
        {
            var dbContext = _dbContextFactory.Get(Models.Constants.SchemaName.Common);
            var desktopTokens = await dbContext.DesktopTokens.Where(dt => dt.AgentCode == agentCode).ToListAsync();
            // The expiry filter runs in memory after every token for the agent is loaded. A token
            // whose limit equals the current UTC time counts as expired, and expired tokens are
            // kept when showExpiredTokens is true.
            if(!showExpiredTokens)
                desktopTokens = desktopTokens.Where(t => System.DateTime.UtcNow < t.ExpirationDateHardLimit).ToList();

            return desktopTokens.Select(dt => new DesktopTokenInformation {DesktopToken = dt, ExpirationDateHashValid = ExpirationDateHashIsValid(dt) }).ToList();
        }

        private bool ExpirationDateHashIsValid(DesktopToken dt)
        {
            // Example: AgentCode "A1" with 5000 ticks hashes the string "A15000", and the result
            // must Equals the stored hash.
            return _hasherTool.Hash(string.Format("{0}{1}", dt.AgentCode, dt.ExpirationDateHardLimit.Ticks)).Equals(dt.ExpirationDateHash);
        }
    }
}
