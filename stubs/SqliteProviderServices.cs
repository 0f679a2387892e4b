// Stand-in for an EF6 provider of SQL Server, which cannot run here: EF6 reaches a SQLite file through
// Microsoft.Data.Sqlite. SQL generation is handed to the served System.Data.SQLite.EF6 provider (its managed
// code only); the commands it generates are run as SqliteCommands.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.SQLite.EF6;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public class SqliteProviderServices : DbProviderServices
    {
        public const string InvariantName = "Microsoft.Data.Sqlite";
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();
        static readonly DbProviderServices Generator = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));

        /// <summary>
        /// Ignores the connection and always gives an empty token, whereas the SQL Server provider
        /// derives its token from the server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Generator.GetProviderManifest("");

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
            => new Definition(Generator.CreateCommandDefinition(providerManifest, commandTree).CreateCommand());

        class Definition : DbCommandDefinition
        {
            readonly DbCommand Generated;
            public Definition(DbCommand generated) { Generated = generated; }

            public override DbCommand CreateCommand()
            {
                var command = new SqliteCommand(Generated.CommandText);
                foreach (DbParameter p in Generated.Parameters)
                    command.Parameters.Add(new SqliteParameter { ParameterName = p.ParameterName, DbType = p.DbType, Value = p.Value });
                return command;
            }
        }
    }

    public class SqliteConfiguration : DbConfiguration
    {
        public SqliteConfiguration()
        {
            SetProviderFactory(SqliteProviderServices.InvariantName, SqliteFactory.Instance);
            SetProviderServices(SqliteProviderServices.InvariantName, SqliteProviderServices.Instance);
        }
    }
}
