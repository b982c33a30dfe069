// Stand-in for SQL Server, which cannot be had here: an ADO.NET provider (factory, connection, command,
// transaction) and an Entity Framework 6 provider that take the SQL written for SQL Server, by Entity
// Framework's SqlProviderServices or by hand as "EXEC name @a, ...", rewrite it for PostgreSQL (see
// SqlRewriter) and hand it on to Npgsql.
namespace SqlServerOnPostgres
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.SqlServer;
    using System.Data.SqlClient;
    using System.Linq;
    using Npgsql;

    public sealed class PgProviderFactory : DbProviderFactory
    {
        public static readonly PgProviderFactory Instance = new PgProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new PgConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new PgCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqlParameter();
        }
    }

    /// <summary>
    /// SQL Server's manifest (token 2008) and SQL generation, with commands that run on PostgreSQL.
    /// </summary>
    public sealed class PgProviderServices : DbProviderServices
    {
        public static readonly PgProviderServices Instance = new PgProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // SqlProviderServices reads the server's version to choose the token, but this stub
            // never opens the connection and always answers 2008, so Entity Framework writes SQL
            // for SQL Server 2008 whatever server is behind it.
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            var command = new PgCommand { CommandText = sqlCommand.CommandText, CommandType = sqlCommand.CommandType };
            foreach (DbParameter parameter in sqlCommand.Parameters)
                command.Parameters.Add(((ICloneable)parameter).Clone());
            return new PgCommandDefinition(command);
        }
    }

    /// <summary>
    /// Hands Entity Framework a copy of the prototype command for each execution.
    /// </summary>
    internal sealed class PgCommandDefinition : DbCommandDefinition
    {
        private readonly PgCommand prototype;

        public PgCommandDefinition(PgCommand prototype)
        {
            this.prototype = prototype;
        }

        public override DbCommand CreateCommand()
        {
            return (DbCommand)this.prototype.Clone();
        }
    }

    public sealed class PgConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();

        public PgConnection()
        {
            this.Inner.StateChange += (sender, e) => this.OnStateChange(e);
        }

        public override string ConnectionString
        {
            get { return this.Inner.ConnectionString; }
            set { this.Inner.ConnectionString = value; }
        }

        public override string Database
        {
            get { return this.Inner.Database; }
        }

        public override string DataSource
        {
            get { return this.Inner.DataSource; }
        }

        public override string ServerVersion
        {
            get { return this.Inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return this.Inner.State; }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return PgProviderFactory.Instance; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            this.Inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            this.Inner.Open();
        }

        public override void Close()
        {
            this.Inner.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new PgTransaction(this, this.Inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new PgCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class PgTransaction : DbTransaction
    {
        private readonly PgConnection connection;
        internal readonly NpgsqlTransaction Inner;

        internal PgTransaction(PgConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            this.Inner = inner;
        }

        public override IsolationLevel IsolationLevel
        {
            get { return this.Inner.IsolationLevel; }
        }

        protected override DbConnection DbConnection
        {
            get { return this.connection; }
        }

        public override void Commit()
        {
            this.Inner.Commit();
        }

        public override void Rollback()
        {
            this.Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Holds SQL Server's text and parameters (SqlParameter or any other DbParameter); each execution
    /// runs the rewritten text as an Npgsql command.
    /// </summary>
    public sealed class PgCommand : DbCommand, ICloneable
    {
        private readonly PgParameterCollection parameters = new PgParameterCollection();

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return this.parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public object Clone()
        {
            var clone = new PgCommand { CommandText = this.CommandText, CommandTimeout = this.CommandTimeout, CommandType = this.CommandType, Connection = this.Connection, Transaction = this.Transaction };
            foreach (DbParameter parameter in this.parameters)
                clone.Parameters.Add(((ICloneable)parameter).Clone());
            return clone;
        }

        /// <summary>
        /// This does nothing, whereas SqlCommand.Cancel asks the server to stop a command that is
        /// running.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// This does nothing, whereas SqlCommand.Prepare creates a prepared statement on the
        /// server; here every execution builds and sends a new Npgsql command.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (NpgsqlCommand command = this.ToNpgsql())
                return command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (NpgsqlCommand command = this.ToNpgsql())
                return command.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return this.ToNpgsql().ExecuteReader(behavior);
        }

        private NpgsqlCommand ToNpgsql()
        {
            var connection = (PgConnection)this.Connection;
            var transaction = (PgTransaction)this.Transaction;
            var command = new NpgsqlCommand(SqlRewriter.Rewrite(this.CommandText), connection.Inner, transaction == null ? null : transaction.Inner);
            command.CommandTimeout = this.CommandTimeout;
            foreach (DbParameter parameter in this.parameters)
                command.Parameters.Add(ToNpgsql(parameter));
            return command;
        }

        /// <summary>
        /// A table-valued parameter (a DataTable) becomes an array of its first column's values.
        /// </summary>
        private static NpgsqlParameter ToNpgsql(DbParameter parameter)
        {
            var result = new NpgsqlParameter { ParameterName = parameter.ParameterName.TrimStart('@'), Direction = parameter.Direction };
            var table = parameter.Value as DataTable;
            if (table != null)
            {
                Array values = Array.CreateInstance(table.Columns[0].DataType, table.Rows.Count);
                for (int i = 0; i < values.Length; i++)
                    values.SetValue(table.Rows[i].IsNull(0) ? null : table.Rows[i][0], i);
                result.Value = values;
                return result;
            }
            // A null keeps no type, so PostgreSQL takes the type of the place it goes to.
            result.Value = parameter.Value ?? DBNull.Value;
            if (result.Value != DBNull.Value)
                result.DbType = parameter.DbType == DbType.DateTime2 ? DbType.DateTime : parameter.DbType;
            return result;
        }
    }

    public sealed class PgParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count
        {
            get { return this.items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)this.items).SyncRoot; }
        }

        public override int Add(object value)
        {
            this.items.Add((DbParameter)value);
            return this.items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
                this.Add(value);
        }

        public override void Clear()
        {
            this.items.Clear();
        }

        public override bool Contains(object value)
        {
            return this.items.Contains((DbParameter)value);
        }

        public override bool Contains(string value)
        {
            return this.IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)this.items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return this.items.IndexOf((DbParameter)value);
        }

        public override int IndexOf(string parameterName)
        {
            return this.items.FindIndex(p => p.ParameterName.TrimStart('@') == parameterName.TrimStart('@'));
        }

        public override void Insert(int index, object value)
        {
            this.items.Insert(index, (DbParameter)value);
        }

        public override void Remove(object value)
        {
            this.items.Remove((DbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            this.items.RemoveAt(this.IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return this.items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this.items[this.IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            this.items[index] = value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this.items[this.IndexOf(parameterName)] = value;
        }
    }
}
