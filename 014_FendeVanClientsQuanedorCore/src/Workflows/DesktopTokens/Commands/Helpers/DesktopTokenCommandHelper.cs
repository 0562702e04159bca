/*
 * Creates, replaces and deletes DesktopToken rows, with a synchronous and an asynchronous form of
 * each operation doing the same steps. Creation sets hard and soft expiry times from minute delays
 * that app settings may override, truncates the hard limit to whole seconds, and stores two hashes
 * built from the CPU id, agent code and hard-limit ticks. Replacement first deletes every stored
 * token and then adds a copy of the given one. Each method asks the factory for a context itself.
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

namespace FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands.Helpers
{
    public class DesktopTokenCommandHelper : IDesktopTokenCommandHelper
    {
	    private readonly IFendeVanDbContextFactory _dbContextFactory;
	    private readonly IHasherTool _hasherTool;

	    private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

	    /// <summary>
	    /// Default delays: 28800 minutes is 20 days for the hard limit, 21600 minutes is 15 days
	    /// for the soft limit.
	    /// </summary>
	    private readonly int _expirationDateHardLimitDelayInMinutes = 28800;
	    private readonly int _expirationDateSoftLimitDelayInMinutes = 21600;

	    public DesktopTokenCommandHelper(IFendeVanDbContextFactory dbContextFactory, IHasherTool hasherTool)
	    {
		    _dbContextFactory = dbContextFactory;
		    _hasherTool = hasherTool;
		    // A missing or blank setting keeps the default delay.
		    if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["ExpirationDateHardLimitDelayInMinutes"]))
		    {
				int.TryParse(ConfigurationManager.AppSettings["ExpirationDateHardLimitDelayInMinutes"], out _expirationDateHardLimitDelayInMinutes);
		    }
		    if (!string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["ExpirationDateSoftLimitDelayInMinutes"]))
		    {
			    int.TryParse(ConfigurationManager.AppSettings["ExpirationDateSoftLimitDelayInMinutes"], out _expirationDateSoftLimitDelayInMinutes);
		    }
	    }

	    public async Task<DesktopToken> CreateDesktopTokenAsync(string agentCode, string cpuId)
	    {
		    var dbContext = _dbContextFactory.Get(SchemaName.None);

		    // Each limit reads UtcNow separately, and only the hard limit is truncated below, so
		    // the soft limit keeps its sub-second part.
		    var expirationDateHardLimit = DateTime.UtcNow.AddMinutes(_expirationDateHardLimitDelayInMinutes);
		    var expirationDateSoftLimit = DateTime.UtcNow.AddMinutes(_expirationDateSoftLimitDelayInMinutes);

		     // We need to remove ms so hash is the same when we obtain it from the database
			expirationDateHardLimit = expirationDateHardLimit.AddTicks(-(expirationDateHardLimit.Ticks % TimeSpan.TicksPerSecond));

		    // Both hashes embed the truncated tick count, so recomputing them from the stored
		    // ExpirationDateHardLimit gives the same input string; for cpu "C9", agent "A1" and
		    // ticks T the first input is "C9A1" followed by T.
		    var hash = _hasherTool.Hash($"{cpuId}{agentCode}{expirationDateHardLimit.Ticks}");
		    var expirationDateHash = _hasherTool.Hash($"{agentCode}{expirationDateHardLimit.Ticks}");

		    _log.InfoFormat("expiration date : {0}", expirationDateHardLimit.Ticks);

		    var token = new DesktopToken
		    {
			    AgentCode = agentCode,
			    Hash = hash,
			    ExpirationDateHardLimit = expirationDateHardLimit,
			    ExpirationDateSoftLimit = expirationDateSoftLimit,
			    ExpirationDateHash = expirationDateHash
		    };

		    dbContext.DesktopTokens.Add(token);

		    await dbContext.SaveChangesAsync();

			return token;
	    }

	    /// <summary>
	    /// Same steps as CreateDesktopTokenAsync, saving with a blocking SaveChanges.
	    /// </summary>
	    public DesktopToken CreateDesktopToken(string agentCode, string cpuId)
	    {
		    var dbContext = _dbContextFactory.Get(SchemaName.None);

		    var expirationDateHardLimit = DateTime.UtcNow.AddMinutes(_expirationDateHardLimitDelayInMinutes);
		    var expirationDateSoftLimit = DateTime.UtcNow.AddMinutes(_expirationDateSoftLimitDelayInMinutes);
		   
		    // We need to remove ms so hash is the same when we obtain it from the database
		    expirationDateHardLimit = expirationDateHardLimit.AddTicks(-(expirationDateHardLimit.Ticks % TimeSpan.TicksPerSecond));

		    var hash = _hasherTool.Hash($"{cpuId}{agentCode}{expirationDateHardLimit.Ticks}");
		    var expirationDateHash = _hasherTool.Hash($"{agentCode}{expirationDateHardLimit.Ticks}");

		    _log.InfoFormat("expiration date : {0}", expirationDateHardLimit.Ticks);

		    var token = new DesktopToken
		    {
			    AgentCode = agentCode,
			    Hash = hash,
			    ExpirationDateHardLimit = expirationDateHardLimit,
			    ExpirationDateSoftLimit = expirationDateSoftLimit,
			    ExpirationDateHash = expirationDateHash
		    };

		    dbContext.DesktopTokens.Add(token);
			
		    dbContext.SaveChanges();

		    return token;
	    }


	    public async Task CreateOrUpdateTokenFromTokenAsync(DesktopToken desktopToken)
	    {
		    var dbContext = _dbContextFactory.Get(SchemaName.None);

		    // Every existing token is removed before the new one is added, so this replaces rather
		    // than merges.
		    await DeleteAllDesktopTokensAsync();

		    // Only these five properties are copied into a fresh entity; the passed instance
		    // itself is never attached.
		    var newDesktopToken = new DesktopToken
		    {
			    AgentCode = desktopToken.AgentCode,
			    Hash = desktopToken.Hash,
			    ExpirationDateHardLimit = desktopToken.ExpirationDateHardLimit,
			    ExpirationDateSoftLimit = desktopToken.ExpirationDateSoftLimit,
			    ExpirationDateHash = desktopToken.ExpirationDateHash
		    };

		    // AddOrUpdate matches on the entity key, inserting when no row matches.
		    dbContext.DesktopTokens.AddOrUpdate(newDesktopToken);

		    await dbContext.SaveChangesAsync();
	    }

	    /// <summary>
	    /// Same steps as CreateOrUpdateTokenFromTokenAsync, using the blocking delete and save.
	    /// </summary>
	    public void CreateOrUpdateTokenFromToken(DesktopToken desktopToken)
	    {
		    var dbContext = _dbContextFactory.Get(SchemaName.None);

		    DeleteAllDesktopTokens();

		    var newDesktopToken = new DesktopToken
		    {
			    AgentCode = desktopToken.AgentCode,
			    Hash = desktopToken.Hash,
			    ExpirationDateHardLimit = desktopToken.ExpirationDateHardLimit,
			    ExpirationDateSoftLimit = desktopToken.ExpirationDateSoftLimit,
			    ExpirationDateHash = desktopToken.ExpirationDateHash
		    };

		    dbContext.DesktopTokens.AddOrUpdate(newDesktopToken);

		    dbContext.SaveChanges();
	    }

		public async Task DeleteAllDesktopTokensAsync()
	    {
		    var dbContext = _dbContextFactory.Get(SchemaName.None);

		    // All tokens are loaded only to test for emptiness; with none stored the method
		    // returns before the bulk delete.
		    var desktopTokens = await dbContext.DesktopTokens.ToListAsync();

		    if (!desktopTokens.Any()) return;

		    // The EntityFramework.Extensions bulk delete issues one delete statement for the whole
		    // set, without SaveChanges or tracked entities.
		    await dbContext.DesktopTokens.DeleteAsync();
	    }

		/// <summary>
		/// Blocking form of DeleteAllDesktopTokensAsync with the same empty-table early return.
		/// </summary>
		public void DeleteAllDesktopTokens()
		{
			var dbContext = _dbContextFactory.Get(SchemaName.None);

			var desktopTokens = dbContext.DesktopTokens.ToList();

			if (!desktopTokens.Any()) return;

			dbContext.DesktopTokens.Delete();
		}
	}
}
