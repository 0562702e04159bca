/*
 * Data shape for one admin user as carried by the admin query responses: ID, name, stored hash,
 * email, lock and view-only flags, connection counter and dates.
 */
using System;

namespace FendeVan.Core.Workflows.UserAdmins.Common
{
    public class UserAdminInformation
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Hash { get; set; }
        public string Email { get; set; }
        public bool Lock { get; set; }
        public bool ViewOnly { get; set; }
        public int ConnectionTries { get; set; }
        public DateTime? LastConnection { get; set; }
        public DateTime DateAdded { get; set; }
    }
}
