// Stand-in for SQL Server Compact 4.0, whose engine is Windows-only native code. It holds only
// what Weight Watcher Tracker calls and hands the work to SQLite through Mono.Data.Sqlite.
// The file is the connection string's Data Source, backslashes read as '/'. Password, LCID,
// Case Sensitive and Encrypt have no counterpart: the file is NOT encrypted.
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Creates the database file named by the connection string.
    /// </summary>
    public class SqlCeEngine : IDisposable
    {
        private string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            SqliteConnection.CreateFile(SqlCeConnection.DataSource(_connectionString));
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A connection to the SQLite file named by the SQL CE connection string.
    /// </summary>
    public class SqlCeConnection
    {
        private SqliteConnection _connection;

        public SqlCeConnection(string connectionString)
        {
            _connection = new SqliteConnection("Data Source=" + DataSource(connectionString));
        }

        /// <summary>
        /// The Data Source of a SQL CE connection string, with '/' for every backslash.
        /// </summary>
        internal static string DataSource(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            return builder["Data Source"].ToString().Replace('\\', '/');
        }

        public void Open()
        {
            _connection.Open();
        }

        public void Close()
        {
            _connection.Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(_connection.CreateCommand());
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(_connection.BeginTransaction());
        }
    }

    public class SqlCeTransaction
    {
        internal SqliteTransaction Inner;

        internal SqlCeTransaction(SqliteTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }

    public class SqlCeParameterCollection
    {
        private SqliteParameterCollection _parameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters)
        {
            _parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value)
        {
            _parameters.AddWithValue(parameterName, value);
        }
    }

    /// <summary>
    /// Runs SQL CE statements, turning the SQL CE forms that the program uses into SQLite's.
    /// </summary>
    public class SqlCeCommand
    {
        /// <summary>
        /// INFORMATION_SCHEMA.COLUMNS with TABLE_NAME at ordinal 2, COLUMN_NAME at 3, IS_NULLABLE
        /// at 10, DATA_TYPE at 11 and CHARACTER_MAXIMUM_LENGTH at 13, a row a column in declared
        /// order.
        /// </summary>
        private const string SchemaColumns = @"(
            SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, m.name AS TABLE_NAME,
                   p.name AS COLUMN_NAME, NULL AS COLUMN_GUID, NULL AS COLUMN_PROPID,
                   p.cid + 1 AS ORDINAL_POSITION, p.dflt_value IS NOT NULL AS COLUMN_HASDEFAULT,
                   p.dflt_value AS COLUMN_DEFAULT, NULL AS COLUMN_FLAGS,
                   CASE WHEN p.""notnull"" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
                   REPLACE(LOWER(CASE WHEN INSTR(p.type, '(') > 0 THEN SUBSTR(p.type, 1, INSTR(p.type, '(') - 1)
                                      ELSE p.type END), 'integer', 'int') AS DATA_TYPE,
                   NULL AS TYPE_GUID,
                   CASE WHEN INSTR(p.type, '(') > 0 THEN CAST(SUBSTR(p.type, INSTR(p.type, '(') + 1) AS INTEGER) END
                       AS CHARACTER_MAXIMUM_LENGTH
            FROM sqlite_master m JOIN pragma_table_info(m.name) p
            WHERE m.type = 'table')";

        private static readonly Regex Identity = new Regex(@"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Reseed = new Regex(@"^\s*ALTER\s+TABLE\s+(\w+)\s+ALTER\s+COLUMN\s+\w+\s+IDENTITY\s*\(\s*(\d+)\s*,\s*\d+\s*\)\s*$", RegexOptions.IgnoreCase);

        private SqliteCommand _command;
        private SqlCeTransaction _transaction;

        internal SqlCeCommand(SqliteCommand command)
        {
            _command = command;
            Parameters = new SqlCeParameterCollection(command.Parameters);
        }

        public string CommandText { get; set; }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeTransaction Transaction
        {
            get { return _transaction; }
            set
            {
                _transaction = value;
                _command.Transaction = value == null ? null : value.Inner;
            }
        }

        public int ExecuteNonQuery()
        {
            Prepare();
            return _command.ExecuteNonQuery();
        }

        public SqlCeDataReader ExecuteReader()
        {
            Prepare();
            return new SqlCeDataReader(_command.ExecuteReader());
        }

        /// <summary>
        /// An IDENTITY(1,1) column becomes an autoincrement key; ALTER COLUMN ... IDENTITY(seed, 1)
        /// makes the table's numbering start again at seed.
        /// </summary>
        private void Prepare()
        {
            Match reseed = Reseed.Match(CommandText);
            if (reseed.Success)
            {
                _command.CommandText = "UPDATE sqlite_sequence SET seq = @seed - 1 WHERE name = @table";
                _command.Parameters.AddWithValue("@seed", int.Parse(reseed.Groups[2].Value));
                _command.Parameters.AddWithValue("@table", reseed.Groups[1].Value);
                return;
            }
            string sql = Identity.Replace(CommandText, "INTEGER PRIMARY KEY AUTOINCREMENT");
            _command.CommandText = sql.Replace("INFORMATION_SCHEMA.COLUMNS", SchemaColumns);
        }
    }

    public class SqlCeDataReader
    {
        private SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public object this[string name]
        {
            get { return _reader[name]; }
        }

        public object this[int ordinal]
        {
            get { return _reader[ordinal]; }
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public void Close()
        {
            _reader.Close();
        }
    }
}
