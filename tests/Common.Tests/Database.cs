using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    // Each test starts on a fresh database made from the schema script that ships with the library.
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete(Path.Combine(folder, "Common.db"));
            Execute(File.ReadAllText(Path.Combine(folder, "DataModel.sql")));
        }

        protected static object Execute(string sql)
        {
            using (var connection = new SQLiteConnection("data source=|DataDirectory|Common.db"))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}
