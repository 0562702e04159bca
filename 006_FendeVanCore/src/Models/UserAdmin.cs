/*
 * Holds an administrative user's name, hash, email, lock and view-only flags, connection try
 * count, optional last connection time and the date the user was added.
 */
using System;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Internal representation of the Illustration Server's User object.
    /// </summary>
    public class UserAdmin
    {
        public int UserId { get; set; }

        public string Username { get; set; }

        public string Hash { get; set; }

        public string Email { get; set; }

        public bool Lock { get; set; }

        public bool ViewOnly { get; set; }

        public int ConnectionTries { get; set; }

        public DateTime? LastConnection { get; set; }

        public DateTime DateAdded { get; set; }
    }
}
