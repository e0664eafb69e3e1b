/*
 * Maps each SQLite connection to the SQLite EF6 provider factory and hands any other connection to
 * the usual DbProviderFactories lookup, by registering a custom resolver with EF6.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Common
{
    // The netstandard build of System.Data.SQLite does not hand EF6 its provider factory.
    public class DataModelConfiguration : DbConfiguration
    {
        public DataModelConfiguration()
        {
            // EF6 applies this configuration when it finds it beside the context, replacing the
            // default factory resolver.
            SetProviderFactoryResolver(new SQLiteFactoryResolver());
        }

        private class SQLiteFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteProviderFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
