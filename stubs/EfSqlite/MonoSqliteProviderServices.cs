// Stand-in: an Entity Framework 6 provider for Mono.Data.Sqlite. SQL Server is not here and no
// served EF6 SQLite provider runs on every CPU, so this one takes the manifest and the SQL of
// System.Data.SQLite.EF6 (whose native part is never loaded) and runs each command through
// Mono.Data.Sqlite instead.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.SQLite.EF6;
using Mono.Data.Sqlite;

namespace Stubs.EfSqlite
{
    public sealed class MonoSqliteProviderServices : DbProviderServices
    {
        public static readonly MonoSqliteProviderServices Instance = new MonoSqliteProviderServices();

        private static readonly DbProviderServices Inner =
            (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        static MonoSqliteProviderServices()
        {
            SqliteFunction.RegisterFunction(typeof(CharIndex));
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand source = Inner.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            // last_rows_affected() is a function that System.Data.SQLite registers itself, and
            // Mono.Data.Sqlite does not have it, so the SQL calls SQLite's built-in changes()
            // instead, which gives the rows changed by the latest INSERT, UPDATE or DELETE on the
            // connection.
            var command = new SqliteCommand(source.CommandText.Replace("last_rows_affected()", "changes()"));
            command.CommandType = source.CommandType;
            foreach (DbParameter parameter in source.Parameters)
            {
                command.Parameters.Add(new SqliteParameter
                {
                    ParameterName = parameter.ParameterName,
                    DbType = parameter.DbType,
                    Direction = parameter.Direction,
                    Value = parameter.Value
                });
            }
            return CreateCommandDefinition(new Command(command));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The connection is ignored and the token is always ISO8601, whereas
            // System.Data.SQLite's services take it from the connection's date-time format.
            return "ISO8601";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return Inner.GetProviderManifest(manifestToken);
        }

        /// <summary>
        /// A SqliteCommand that takes Transaction and Connection in either order, as Entity
        /// Framework sets them.
        /// </summary>
        private sealed class Command : DbCommand, ICloneable
        {
            private readonly SqliteCommand inner;

            public Command(SqliteCommand inner)
            {
                this.inner = inner;
            }

            public override string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }
            public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
            public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
            public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
            public override bool DesignTimeVisible { get; set; }
            protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

            protected override DbConnection DbConnection
            {
                get { return inner.Connection; }
                set { inner.Connection = (SqliteConnection)value; }
            }

            protected override DbTransaction DbTransaction
            {
                get { return inner.Transaction; }
                set
                {
                    if (value != null || inner.Connection != null)
                    {
                        inner.Transaction = (SqliteTransaction)value;
                    }
                }
            }

            public object Clone()
            {
                return new Command((SqliteCommand)inner.Clone());
            }

            public override void Cancel() { inner.Cancel(); }
            public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
            public override object ExecuteScalar() { return inner.ExecuteScalar(); }
            public override void Prepare() { inner.Prepare(); }
            protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    inner.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>CHARINDEX(needle, haystack): 1-based position, 0 when absent.</summary>
        [SqliteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
        public class CharIndex : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] is DBNull || args[1] is DBNull)
                {
                    return null;
                }
                // Unlike SQL Server's CHARINDEX, this takes only two arguments (no start position)
                // and matches ordinally, so it is case-sensitive whatever the collation.
                return Convert.ToString(args[1]).IndexOf(Convert.ToString(args[0]), StringComparison.Ordinal) + 1;
            }
        }
    }
}
