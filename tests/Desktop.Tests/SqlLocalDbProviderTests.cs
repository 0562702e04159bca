using FendeVan.Desktop.CoreNew.Providers.Databases;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The local databases follow the LocalDb:ServerConnectionString setting (App.config) instead of
    /// a LocalDB file.
    /// </summary>
    public class SqlLocalDbProviderTests
    {
        [Fact]
        public void Connection_string_points_at_the_server_of_the_setting_with_the_main_database_by_default()
        {
            var provider = new SqlLocalDbProvider(null, null);

            Assert.Equal("Data Source=127.0.0.1,14330;User ID=sa;Password=sa;Initial Catalog=FendeVan", provider.GetConnectionString(null));
        }
    }
}
