/*
 * Creates, replaces and deletes desktop tokens in the Common-schema DesktopTokens set, with each
 * operation offered in an async and a sync form that follow the same steps. Creation stamps a hard
 * and a soft expiration from delays, given in minutes, that can be set in app settings, cuts the
 * hard limit to whole seconds, and stores two hashes built from the agent code, the CPU id and the
 * hard-limit ticks. Replacing a token first runs the delete-all method and then stores a copy of
 * the token passed in. The delete methods issue their bulk delete only when the set holds at least
 * one row.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Common.Logging;
using EntityFramework.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers
{
    public class DesktopTokenCommandHelper : IDesktopTokenCommandHelper
    {
        #region Fields

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IHasherTool _hasherTool;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Used when the setting is missing or blank, and the soft limit below works the same way.
        /// </summary>
        private readonly int _expirationDateHardLimitDelayInMinutes = 525949; // 1 year
        private readonly int _expirationDateSoftLimitDelayInMinutes = 18; // default: 18 minutes

        #endregion

        #region Constructor

        public DesktopTokenCommandHelper(IFendeVanDbContextFactory dbContextFactory, IHasherTool hasherTool)
        {
            _dbContextFactory = dbContextFactory;
            _hasherTool = hasherTool;

            if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["DesktopToken:ExpirationDateHardLimitDelayInMinutes"]))
            {
                // If the value is present but not numeric, TryParse writes 0 into the field, so
                // tokens then expire at the moment they are created rather than after the default
                // delay.
                int.TryParse(ConfigurationManager.AppSettings["DesktopToken:ExpirationDateHardLimitDelayInMinutes"], out _expirationDateHardLimitDelayInMinutes);
            }
            if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["DesktopToken:ExpirationDateSoftLimitDelayInMinutes"]))
            {
                int.TryParse(ConfigurationManager.AppSettings["DesktopToken:ExpirationDateSoftLimitDelayInMinutes"], out _expirationDateSoftLimitDelayInMinutes);
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new Desktop Credentials.
        /// </summary>
        /// <returns></returns>
        public async Task<DesktopToken> CreateDesktopTokenAsync(string agentCode, string cpuId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var expirationDateHardLimit = DateTime.UtcNow.AddMinutes(_expirationDateHardLimitDelayInMinutes);
            // The soft limit keeps its fractions of a second and is not part of either hash.
            var expirationDateSoftLimit = DateTime.UtcNow.AddMinutes(_expirationDateSoftLimitDelayInMinutes);

            // we remove the fractions of a second because when we save it to the sql db we loose some info...
            expirationDateHardLimit = expirationDateHardLimit.AddTicks(-(expirationDateHardLimit.Ticks % TimeSpan.TicksPerSecond));

            // Because the hard limit was cut to whole seconds, for example ticks
            // 638000000001234567 becoming 638000000000000000, the ticks hashed here match the
            // value that is stored.
            var hash = _hasherTool.Hash($"{cpuId}{agentCode}{expirationDateHardLimit.Ticks}");
            // Unlike the first hash, this one leaves out cpuId, so it depends only on the agent
            // and the hard limit.
            var expirationDateHash = _hasherTool.Hash($"{agentCode}{expirationDateHardLimit.Ticks}");

            _log.InfoFormat("expiration date : {0}", expirationDateHardLimit.Ticks);

            var newDesktopToken = new DesktopToken { AgentCode = agentCode, Hash = hash, ExpirationDateHardLimit = expirationDateHardLimit, ExpirationDateSoftLimit = expirationDateSoftLimit, ExpirationDateHash = expirationDateHash };
            // AddOrUpdate matches on the entity's key, so a row with the same key is updated
            // instead of duplicated.
            dbContext.DesktopTokens.AddOrUpdate(newDesktopToken);
            await dbContext.SaveChangesAsync();

            return newDesktopToken;
        }

        /// <summary>
        /// Does the same as CreateDesktopTokenAsync, but with a blocking save.
        /// </summary>
        public DesktopToken CreateDesktopToken(string agentCode, string cpuId)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var expirationDateHardLimit = DateTime.UtcNow.AddMinutes(_expirationDateHardLimitDelayInMinutes);
            var expirationDateSoftLimit = DateTime.UtcNow.AddMinutes(_expirationDateSoftLimitDelayInMinutes);

            // we remove the fractions of a second because when we save it to the sql db we loose some info...
            expirationDateHardLimit = expirationDateHardLimit.AddTicks(-(expirationDateHardLimit.Ticks % TimeSpan.TicksPerSecond));

            var hash = _hasherTool.Hash($"{cpuId}{agentCode}{expirationDateHardLimit.Ticks}");
            var expirationDateHash = _hasherTool.Hash($"{agentCode}{expirationDateHardLimit.Ticks}");

            _log.InfoFormat("expiration date : {0}", expirationDateHardLimit.Ticks);

            var newDesktopToken = new DesktopToken { AgentCode = agentCode, Hash = hash, ExpirationDateHardLimit = expirationDateHardLimit, ExpirationDateSoftLimit = expirationDateSoftLimit, ExpirationDateHash = expirationDateHash };
            dbContext.DesktopTokens.AddOrUpdate(newDesktopToken);
            dbContext.SaveChanges();

            return newDesktopToken;
        }

        public async Task CreateOrUpdateTokenFromTokenAsync(DesktopToken desktopToken)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Every stored token is removed before the copy is added, so the table holds only the
            // copy once this method completes.
            await DeleteAllDesktopTokensAsync();

            // Copies the five token fields into a new entity instead of adding the instance the
            // caller passed in.
            var newDesktopToken = new DesktopToken { AgentCode = desktopToken.AgentCode, Hash = desktopToken.Hash, ExpirationDateHardLimit = desktopToken.ExpirationDateHardLimit, ExpirationDateSoftLimit = desktopToken.ExpirationDateSoftLimit, ExpirationDateHash = desktopToken.ExpirationDateHash };
            dbContext.DesktopTokens.AddOrUpdate(newDesktopToken);
            await dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Does the same as CreateOrUpdateTokenFromTokenAsync, using the blocking delete and save.
        /// </summary>
        public void CreateOrUpdateTokenFromToken(DesktopToken desktopToken)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            DeleteAllDesktopTokens();

            var newDesktopToken = new DesktopToken { AgentCode = desktopToken.AgentCode, Hash = desktopToken.Hash, ExpirationDateHardLimit = desktopToken.ExpirationDateHardLimit, ExpirationDateSoftLimit = desktopToken.ExpirationDateSoftLimit, ExpirationDateHash = desktopToken.ExpirationDateHash };
            dbContext.DesktopTokens.AddOrUpdate(newDesktopToken);
            dbContext.SaveChanges();
        }

        public async Task DeleteAllDesktopTokensAsync()
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            // All rows are loaded only to test whether any exist, and an empty set returns without
            // issuing the delete.
            var desktopTokens = await dbContext.DesktopTokens.ToListAsync();
            if (!desktopTokens.Any())
                return;

            // This bulk delete from EntityFramework.Extensions runs as one database statement and
            // does not go through the change tracker or SaveChanges.
            await dbContext.DesktopTokens.DeleteAsync();
        }

        /// <summary>
        /// Does the same as DeleteAllDesktopTokensAsync, using blocking calls.
        /// </summary>
        public void DeleteAllDesktopTokens()
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var desktopTokens = dbContext.DesktopTokens.ToList();
            if (!desktopTokens.Any())
                return;

            dbContext.DesktopTokens.Delete();
        }

        #endregion
    }
}
