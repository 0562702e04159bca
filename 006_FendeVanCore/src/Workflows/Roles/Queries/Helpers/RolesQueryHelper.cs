/*
 * Answers role lookups by filtering the cached role list in memory and writes info-level log lines
 * about what it read. Unlike the permission by-name lookup, a by-name search here throws when
 * nothing matches, and the full-list method throws on an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using FendeVan.Core.Workflows.Roles.Common;

namespace FendeVan.Core.Workflows.Roles.Queries.Helpers
{
    public class RolesQueryHelper : IRolesQueryHelper
    {
        private readonly IRolesCachingHelper _rolesCachingHelper;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public RolesQueryHelper(IRolesCachingHelper rolesCachingHelper )
        {
            _rolesCachingHelper = rolesCachingHelper;
        }

        public RoleInformation GetById(int roleId)
        {
            _log.InfoFormat("GetById : {0}", roleId);
            var rolesInformation = _rolesCachingHelper.GetRolesInformation();
            var roleInformation = rolesInformation.FirstOrDefault(i => i.RoleId == roleId);
            // Logging fetches the list again from the caching helper instead of reusing the local
            // one. In desktop mode that is a second database load per call, and it writes one line
            // per role.
            LogReturnRolesInformations(_rolesCachingHelper.GetRolesInformation());

            if (roleInformation == null)
            {
                throw new Exception("Error Reading Role");
            }
            return roleInformation;
        }

        public List<RoleInformation> GetAllByNames(ICollection<string> rolesNames)
        {
            var rolesInformation = _rolesCachingHelper.GetRolesInformation();
            var roleInformationList = rolesInformation.Where(r => rolesNames.Contains(r.Name)).ToList();
            LogReturnRolesInformations(_rolesCachingHelper.GetRolesInformation());
            LogReturnRoleNames(rolesNames);

            // For example, names {"Admin","Guest"} where only Admin exists return one role, while
            // {"Guest"} alone throws.
            if (!roleInformationList.Any())
            {
                throw new Exception("Error Reading Role");
            }
            return roleInformationList;
        }
         
        public List<RoleInformation> GetAll()
        {
            // ToList makes a new list, so adding or removing entries in the result does not alter
            // the list the caching helper returned.
            List<RoleInformation> roleInformations = _rolesCachingHelper.GetRolesInformation().ToList();
            if (!roleInformations.Any())
                throw new Exception("Error Reading Roles");

            return roleInformations;
        }

        /// <summary>
        /// Writes one info line per role with its id and name.
        /// </summary>
        private void LogReturnRolesInformations(List<RoleInformation> rolesInformation)
        {
            foreach (RoleInformation roleInformation in rolesInformation)
            {
                _log.InfoFormat("RoleInformation => RoleId : {0}, Name : {1}", roleInformation.RoleId, roleInformation.Name);
            }
        }

        private void LogReturnRoleNames(ICollection<string> rolesNames)
        {
            foreach (string roleName in rolesNames)
            {
                _log.InfoFormat("RoleName : {0}", roleName);
            }
        }
    }
}
