/*
 * Decides whether a case authority has timed out and whether an agent may claim it, and builds the
 * queries used by the affirm sweep. Timeouts are read from the CaseAuthorityTimeoutMinutes and
 * CaseAuthorityWarningMinutes app settings on every call; a missing or invalid value becomes 0
 * minutes. The current time comes from IDateTimeHelper, resolved through the static kernel.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.CaseAuthorities.Extensions
{
	// The model, not the sibling CaseAuthority workflows namespace.
	using CaseAuthority = FendeVan.Core.Models.CaseAuthority;

	public static class CaseAuthorityExtension
	{
		/// <summary>
		/// Lead time before the timeout at which a row already counts as expired, and also the
		/// width of the warning window.
		/// </summary>
		private const int TIMEOUTBUFFER_SECONDS = 70;

		public static bool HasExpired(this CaseAuthority caseAuthorityEntity)
		{
			// A null entity counts as expired.
			return caseAuthorityEntity == null || HasExpired(caseAuthorityEntity.LastActionDate);
		}

		private static bool HasExpired(DateTime? lastActionDate)
		{
			var expirationMinutes = 0;
			int.TryParse(ConfigurationManager.AppSettings["CaseAuthorityTimeoutMinutes"], out expirationMinutes);
			var dateTimeHelper = FendeVanStaticKernel.GetInstance<IDateTimeHelper>();

			// Example: with a 30-minute timeout and a last action at 10:00, the authority is
			// expired once now passes 10:30. A null date is always expired.
			return lastActionDate == null || lastActionDate.Value.AddMinutes(expirationMinutes) < dateTimeHelper.GetUtcNow();
		}

		public static bool CanBeClaimed(this CaseAuthority caseAuthorityEntity, int agentId)
		{
			// The current holder may always re-claim; any other agent may claim only after expiry.
			return caseAuthorityEntity == null || caseAuthorityEntity.AgentId == agentId || HasExpired(caseAuthorityEntity);
		}

		public static bool CanBeClaimed(int? caseAuthorityAgentId, int? agentId, DateTime? lastActionDate)
		{
			// A missing holder or a missing requesting agent allows the claim outright.
			if (caseAuthorityAgentId == null || agentId == null) { return true; }
			return (caseAuthorityAgentId == agentId) || HasExpired(lastActionDate);
		}

		public static IQueryable<CaseAuthority> GetExpiredCaseAuthorities(this IQueryable<CaseAuthority> list)
		{	
			var caseAuthorityExpirationMinutes = 0;
			int.TryParse(ConfigurationManager.AppSettings["CaseAuthorityTimeoutMinutes"], out caseAuthorityExpirationMinutes);
			var dateTimeHelper = FendeVanStaticKernel.GetInstance<IDateTimeHelper>();
			// Now is captured once and sent as a query parameter, so every row is compared against
			// the same instant.
			var getUtcNow = dateTimeHelper.GetUtcNow();

			// Example with a 30-minute timeout and now at 10:00:00. A last action at 09:29 gives
			// expiry at 09:59, matched. A last action at 09:30:30 gives expiry 30 s ahead, matched
			// by the buffer. A last action at 09:32 is 120 s ahead, not matched. A null
			// LastActionDate makes every comparison null, so that row is never matched.
			return list.Where(c =>
				//Case is expired
				(DbFunctions.AddMinutes(c.LastActionDate, caseAuthorityExpirationMinutes) < getUtcNow)
				//Case will expire within 70 seconds (that's our timeout buffer)
				|| (
					DbFunctions.DiffSeconds(getUtcNow, DbFunctions.AddMinutes(c.LastActionDate, caseAuthorityExpirationMinutes)) > 0
					&& DbFunctions.DiffSeconds(getUtcNow, DbFunctions.AddMinutes(c.LastActionDate, caseAuthorityExpirationMinutes)) < TIMEOUTBUFFER_SECONDS
				)
			);
		}

		public static IQueryable<CaseAuthority> GetInactiveCaseAuthorities(this IQueryable<CaseAuthority> list)
		{	
			var caseAuthorityWarningMinutes = 0;
			int.TryParse(ConfigurationManager.AppSettings["CaseAuthorityWarningMinutes"], out caseAuthorityWarningMinutes);
			var dateTimeHelper = FendeVanStaticKernel.GetInstance<IDateTimeHelper>();
			var getUtcNow = dateTimeHelper.GetUtcNow();

			// Example with a 25-minute warning and now at 10:00:00. A last action at 09:34:30 puts
			// the warning point 30 s ago, matched. A last action at 09:33 puts it 120 s ago, not
			// matched.
			return list.Where(c =>
				//Warning period has passed
				(DbFunctions.AddMinutes(c.LastActionDate, caseAuthorityWarningMinutes) < getUtcNow)
				//Warning period passed within the last 70 seconds (that's our timeout buffer)
				&& (
					DbFunctions.DiffSeconds(DbFunctions.AddMinutes(c.LastActionDate, caseAuthorityWarningMinutes), getUtcNow) < TIMEOUTBUFFER_SECONDS
				)
			);
		}
	}
}
