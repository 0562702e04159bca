/*
 * Bulk inserts an untyped object array. It takes the runtime type of the first element, builds the
 * generic EntitiesBulkInsert for that type through reflection, and lets it cast the array and pass
 * it to the context's EntitiesBulkInsert.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Helpers
{
    public static class DbContextBulkInsertHelper
    {
        public static void EntitiesBulkInsertHeritage(IFendeVanPortfolioDbContext dbContext, object[] insertList, SqlBulkCopyOptions sqlBulkCopyOptions = SqlBulkCopyOptions.Default)
        {
            // Empty input is rejected because the first element is needed to choose the type.
            if (insertList == null || insertList.Count() == 0)
            {
                throw new ArgumentException("argument:entities  null ou vide");
            }

            var methodInfo = typeof(DbContextBulkInsertHelper).GetMethod("EntitiesBulkInsert");
            var generic = methodInfo.MakeGenericMethod(insertList[0].GetType());
            generic.Invoke(null, new object[] {dbContext, insertList, sqlBulkCopyOptions});
        }

        public static void EntitiesBulkInsert<T>(IFendeVanPortfolioDbContext dbContext, object[] entities, SqlBulkCopyOptions sqlBulkCopyOptions) 
        {
           dbContext.EntitiesBulkInsert(entities.Cast<T>(),sqlBulkCopyOptions);
        }

  
    }
}
