/*
 * Registers database services, then builds the two IPA contexts from a connection string read once
 * while the module loads, so every context resolved later uses that same string.
 */
using System.Data.Entity;
using VALVIVIO.IPA.Desktop.Providers.Databases;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using Ninject;
using Ninject.Modules;
using Ninject.Syntax;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  public class DbContextModule : NinjectModule
  {
    public override void Load()
    {
      Bind<IDatabaseMigrationProvider>().To<DatabaseMigrationProvider>().InSingletonScope();
      Bind<IDatabaseProvider>().To<SqlLocalDbProvider>().InSingletonScope();
      Bind<IFendeVanDbContextFactory>().To<FendeVanDbContextFactory>().InSingletonScope();
      Bind<IFendeVanPortfolioDbContext>().To<FendeVanDbContext>().InSingletonScope();

      // Resolving the provider here depends on the IDatabaseProvider binding above already
      // existing, so these lines must stay after it.
      var dbProvider = KernelInstance.Get<IDatabaseProvider>();
      var connString = dbProvider.GetConnectionString(string.Empty);

      // No scope is given, so each request creates a new context; only the captured connection
      // string is shared between them.
      Bind<ICommonDbContext>().ToMethod(context =>
      {
        var result = new IPAFendeVanDbContext();
        result.Database.Connection.ConnectionString = connString;
        return result;
      });
      Bind<ISnapshotDbContext>().ToMethod(context =>
      {
        var result = new IPASnapshotDbContext();
        result.Database.Connection.ConnectionString = connString;
        return result;
      });
    }
  }
}
