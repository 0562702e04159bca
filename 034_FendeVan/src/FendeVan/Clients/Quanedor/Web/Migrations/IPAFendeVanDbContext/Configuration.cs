using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Data.Entity;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    /// <summary>
    /// Migrations configuration for the IPA database context; migration classes are looked up under
    /// the directory set below.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<Core.Models.DatabaseContext.IPAFendeVanDbContext>
    {
        public Configuration()
        {
            MigrationsDirectory = @"Migrations\IPAFendeVanDbContext";
            // Timeout in seconds per migration command, so 300 allows five minutes for long script
            // migrations.
            CommandTimeout = 300;
        }

        protected override void Seed(Core.Models.DatabaseContext.IPAFendeVanDbContext context)
        {
            AddGuestRole(context);
            AddGuestAgent(context);
            AddPermissionCategory(context);
        }

        /// <summary>
        /// Adds the permission category "Illustration" to a catalog that has none: the first (id 1),
        /// under which the desktop's DesktopClaimsProvider stores the signed-in agent's permissions.
        /// </summary>
        public static void AddPermissionCategory(FendeVanDbContext context)
        {
            if (!context.PermissionCategories.Any())
            {
                context.PermissionCategories.Add(new PermissionCategory { Name = "Illustration" });
            }
        }

        /// <summary>
        /// Adds the agent coded "Guest", whom the desktop signs in while no token is stored and the
        /// local user context reads, when missing: a representative of the head office network
        /// (code 0), with the role "Guest".
        /// </summary>
        public static void AddGuestAgent(Core.Models.DatabaseContext.IPAFendeVanDbContext context)
        {
            var code = "Guest";
            if (!context.Agents.Any(a => a.Code == code))
            {
                var role = context.Roles.Local.FirstOrDefault(r => r.Name == code) ?? context.Roles.First(r => r.Name == code);
                context.IPAAgentEx.Add(new IPAAgentEx
                {
                    Code = code,
                    LastName = code,
                    IsGuest = true,
                    IPA_ReseauId = context.IPAReseau.First(r => r.IPA_CodeReseau == 0).IPA_ReseauId,
                    AgentRoles = new List<AgentRole> { new AgentRole { Role = role } }
                });
            }
        }

        /// <summary>
        /// Adds the role "Guest", which the guest sign-in gives the agents it creates, when missing.
        /// </summary>
        public static void AddGuestRole(FendeVanDbContext context)
        {
            var name = "Guest";
            if (!context.Roles.Any(r => r.Name == name))
            {
                context.Roles.Add(new Role { Name = name });
            }
        }
    }
}
