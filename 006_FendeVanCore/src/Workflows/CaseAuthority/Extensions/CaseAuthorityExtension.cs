/*
 * Holds the expiry rules for case authorities: in-memory checks on a single authority, and query
 * filters that pick authorities whose timeout or warning deadline passed within the last 70
 * seconds. The timeout and warning minutes are read from app settings on every call.
 */
using System;
using System.Configuration;
using System.Data.Entity;
using System.Linq;

namespace FendeVan.Core.Workflows.CaseAuthority.Extensions
{
    public static class CaseAuthorityExtension
    {
        private const int TIMEOUTBUFFER_SECONDS = 70;

        public static bool HasExpired(this Models.CaseAuthority caseAuthorityEntity)
        {
            if (caseAuthorityEntity == null) return true;

            return HasExpired(caseAuthorityEntity.LastActionDate);
        }

        /// <summary>
        /// A missing or non-numeric CaseAuthorityTimeoutMinutes leaves 0 minutes, so any last
        /// action in the past counts as expired. A missing last-action date also counts as expired.
        /// </summary>
        private static bool HasExpired(DateTime? lastActionDate)
        {
            var caseAuthorityExpirationMinutes = 0;
            int.TryParse(ConfigurationManager.AppSettings["CaseAuthorityTimeoutMinutes"], out caseAuthorityExpirationMinutes);

            return !lastActionDate.HasValue || lastActionDate.Value.AddMinutes(caseAuthorityExpirationMinutes) < DateTime.UtcNow;
        }

        public static bool CanBeClaimed(this Models.CaseAuthority caseAuthorityEntity, int agentId)
        {
            return caseAuthorityEntity == null || caseAuthorityEntity.AgentId == agentId || HasExpired(caseAuthorityEntity);
        }

        /// <summary>
        /// A missing id on either side makes the case claimable; otherwise the same rule as the
        /// entity overload applies (same agent, or expired).
        /// </summary>
        public static bool CanBeClaimed(int? caseAuthorityAgentId, int? agentId, DateTime? lastActionDate)
        {
            return !caseAuthorityAgentId.HasValue || !agentId.HasValue || caseAuthorityAgentId.Value == agentId.Value ||
                   HasExpired(lastActionDate);
        }

        public static IQueryable<Models.CaseAuthority> GetExpiredCaseAuthorities(this IQueryable<Models.CaseAuthority> list)
        {
            var caseAuthorityExpirationMinutes = 0;
            int.TryParse(ConfigurationManager.AppSettings["CaseAuthorityTimeoutMinutes"], out caseAuthorityExpirationMinutes);

            // Window example: with a timeout of 30 and a last action at 10:00:00 UTC, the row
            // matches only while now is past 10:30:00 and DiffSeconds from that deadline is under
            // 70, so until about 10:31:10. Rows with a null LastActionDate never match, because a
            // comparison with NULL is not true in SQL.
            return
                list.Where(
                    c =>
                        DbFunctions.AddMinutes(c.LastActionDate.Value, caseAuthorityExpirationMinutes).Value < DateTime.UtcNow &&
                        (DbFunctions.DiffSeconds(DbFunctions.AddMinutes(c.LastActionDate.Value, caseAuthorityExpirationMinutes).Value, DateTime.UtcNow) < TIMEOUTBUFFER_SECONDS));
        }

        public static IQueryable<Models.CaseAuthority> GetInactiveCaseAuthorities(this IQueryable<Models.CaseAuthority> list)
        {
            var caseAuthorityWarningMinutes = 0;
            int.TryParse(ConfigurationManager.AppSettings["CaseAuthorityWarningMinutes"], out caseAuthorityWarningMinutes);

            // Uses the same 70-second window as GetExpiredCaseAuthorities, but measured from
            // CaseAuthorityWarningMinutes; a missing setting means 0 minutes.
            return
                list.Where(
                    c =>
                        DbFunctions.AddMinutes(c.LastActionDate.Value, caseAuthorityWarningMinutes).Value < DateTime.UtcNow &&
                        (DbFunctions.DiffSeconds(DbFunctions.AddMinutes(c.LastActionDate.Value, caseAuthorityWarningMinutes).Value, DateTime.UtcNow) < TIMEOUTBUFFER_SECONDS
                        ));
        }

    }
}
