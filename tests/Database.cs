using System.IO;
using DataAccess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // One fresh database file for the whole run, made from Schema.sql.
    public static class Database
    {
        static Database()
        {
            File.Delete("Tests.db");
            DalvitiaDSREntities.ConnectionString = "Data Source=Tests.db";
            new DalvitiaDSREntities().Database.ExecuteSqlCommand(File.ReadAllText("Schema.sql"));
        }

        public static void Ready() { }
    }
}
