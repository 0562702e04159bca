/*
 * Adds or updates entities and saves at once, in sync and async forms. By default the set's own
 * context upserts through AddOrUpdate, matching rows by the identifier expression. With
 * identityInsertOn, a new IdentityInsertFendeVanDbContext, using a connection string read from
 * configuration, only inserts the entities. The IdentityInsertInterceptor recognises that context
 * type and lets explicit identity values through.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EntityFramework.Extensions;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Persistence.Extensions
{
    public static class DbSetExtension
    {
        public static void AddOrUpdateAndSave<TEntity>(this IDbSet<TEntity> set, Expression<Func<TEntity, object>> identifierExpression, params TEntity[] entities) where TEntity : class
        {
            // Passes false so the entities go through the upsert path on the set's own context.
            set.AddOrUpdateAndSave(identifierExpression, false, entities);
        }

        public static void AddOrUpdateAndSave<TEntity>(this IDbSet<TEntity> set,
            Expression<Func<TEntity, object>> identifierExpression, bool identityInsertOn = false,
            params TEntity[] entities) where TEntity : class
        {
            if (!identityInsertOn)
            {
                // The set must be a concrete DbSet<TEntity>; the as cast gives null for any other
                // IDbSet implementation.
                var dbSet = set as DbSet<TEntity>;
                var context = dbSet.GetContext();

                // AddOrUpdate looks up existing rows by the identifier properties, updates those
                // it finds and inserts the rest.
                dbSet.AddOrUpdate(identifierExpression, entities);

                context.SaveChanges();
            }
            else
            {
                // This short-lived context is disposed after saving. AddRange marks every entity
                // as new, so rows that already exist are not updated.
                using (var context = new IdentityInsertFendeVanDbContext())
                {
                    // The connection string must be set before the context first touches the
                    // database.
                    context.Database.Connection.ConnectionString = GetConnectionString();

                    context.Set<TEntity>().AddRange(entities);

                    context.SaveChanges();
                }
            }
        }

        public static async Task AddOrUpdateAndSaveAsync<TEntity>(this IDbSet<TEntity> set, Expression<Func<TEntity, object>> identifierExpression, params TEntity[] entities) where TEntity : class
        {
            // Same as the sync overload: false selects the upsert path.
            await set.AddOrUpdateAndSaveAsync(identifierExpression, false, entities);
        }

        public static async Task AddOrUpdateAndSaveAsync<TEntity>(this IDbSet<TEntity> set,
            Expression<Func<TEntity, object>> identifierExpression, bool identityInsertOn = false,
            params TEntity[] entities) where TEntity : class
        {
            if (!identityInsertOn)
            {
                var dbSet = set as DbSet<TEntity>;
                var context = dbSet.GetContext();

                dbSet.AddOrUpdate(identifierExpression, entities);

                // The upsert is saved on the set's own context, so any other pending changes in
                // that context are saved too.
                await context.SaveChangesAsync();
            }
            else
            {
                using (var context = new IdentityInsertFendeVanDbContext())
                {
                    context.Database.Connection.ConnectionString = GetConnectionString();

                    context.Set<TEntity>().AddRange(entities);

                    await context.SaveChangesAsync();
                }
            }
        }

        private static string GetConnectionString()
        {
            string connectionString;
            // Only a case-insensitive "true" selects the LocalDb file under the user's roaming
            // application data folder. Any other value uses the "FendeVan" connection
            // string.
            var desktopMode = ConfigurationManager.AppSettings["DesktopMode"];
            if (!string.IsNullOrEmpty(desktopMode) && desktopMode.ToLowerInvariant() == "true")
            {
                // Example: the roaming application data folder plus the fixed subfolder path and
                // ".mdf" forms the attached file name, and the catalog name is "FendeVan".
                connectionString = string.Format(@"Data Source=(LocalDb)\FendeVan;AttachDBFileName={0}{1}.mdf;Initial Catalog={2};Integrated Security=true",
                                                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"\Equisoft\FendeVan\Database\FendeVan", "FendeVan");
            }
            else
            {
                // A missing "FendeVan" entry gives null here and throws.
                connectionString = ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString;
            }

            return connectionString;
        }
    }
}
