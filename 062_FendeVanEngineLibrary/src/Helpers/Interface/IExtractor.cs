/*
 * Contract for copying named tables between two SQL connection strings and extracting copybooks
 * from a source database into the given copybook and function paths.
 */
namespace FendeVan.Engine.Library.Helpers.Interface
{
    public interface IExtractor
    {
        void CopyTables(string sourceSqlConnectionString, string destSqlConnectionString, string[] nameOfTablesList);
        void ExtractCopyBooks(string sourceSqlConnectionString, string copybookPath, string functionPath);
    }
}
