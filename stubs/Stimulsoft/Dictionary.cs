// Stand-in for Stimulsoft Reports (not the vendor's code): the report dictionary. SQL data sources run their
// command through System.Data.SqlClient on the dictionary's StiSqlDatabase; tables given by RegData take precedence.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDatabase
    {
        public string Name { get; set; }
        public string Alias { get; set; }
    }

    public class StiSqlDatabase : StiDatabase
    {
        public string ConnectionString { get; set; }
        /// <summary>
        /// This stub only stores this flag and never prompts, so the connection string is used as
        /// given, whereas Stimulsoft asks for a user name and password at connect time when it is
        /// set.
        /// </summary>
        public bool PromptUserNameAndPassword { get; set; }
        public StiSqlDatabase() { }

        public StiSqlDatabase(string name, string alias, string connectionString, bool promptUserNameAndPassword)
        {
            Name = name; Alias = alias; ConnectionString = connectionString; PromptUserNameAndPassword = promptUserNameAndPassword;
        }
    }

    public class StiDatabaseCollection : List<StiDatabase> { }

    public enum StiSqlSourceType { Table, StoredProcedure }

    public class StiDataColumn
    {
        public string NameInSource, Name, Alias;
        public Type Type;
        public StiDataColumn(string nameInSource, string name, string alias, Type type) { NameInSource = nameInSource; Name = name; Alias = alias; Type = type; }
    }

    public class StiDataColumnsCollection : List<StiDataColumn> { }

    public class StiDataParameter
    {
        public string Name;
        public int Type, Size;
        public object ParameterValue { get; set; }
        public StiDataParameter(string name, int type, int size) { Name = name; Type = type; Size = size; }
    }

    public class StiDataParametersCollection : List<StiDataParameter>
    {
        public StiDataParameter this[string name] => Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public class StiVariablesCollection : Dictionary<string, object>
    {
        public StiVariablesCollection() : base(StringComparer.OrdinalIgnoreCase) { }
    }

    public class StiDataSourcesCollection : Collection<StiDataSource>
    {
        internal StiDictionary Owner;
        public StiDataSource this[string name] => Items is List<StiDataSource> l ? l.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) : null;

        protected override void InsertItem(int index, StiDataSource item)
        {
            item.Dictionary = Owner;
            base.InsertItem(index, item);
        }
    }

    public class StiDictionary
    {
        public StiReport Report { get; }
        public StiDatabaseCollection Databases { get; } = new StiDatabaseCollection();
        public StiDataSourcesCollection DataSources { get; } = new StiDataSourcesCollection();
        public StiVariablesCollection Variables { get; } = new StiVariablesCollection();
        public StiDictionary(StiReport report) { Report = report; DataSources.Owner = this; }

        /// <summary>The database named by the source, else the first one (the caller overrides Databases[0]).</summary>
        public StiSqlDatabase FindDatabase(string name)
        {
            var db = Databases.Find(d => d is StiSqlDatabase && string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? Databases.Find(d => d is StiSqlDatabase);
            return (StiSqlDatabase)db;
        }
    }

    /// <summary>A table of rows with a current position; report code reads the current row by column name.</summary>
    public class StiDataSource
    {
        public string NameInSource { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public StiDataColumnsCollection Columns { get; } = new StiDataColumnsCollection();
        public StiDataParametersCollection Parameters { get; } = new StiDataParametersCollection();
        public event EventHandler Connecting;
        public StiDictionary Dictionary { get; internal set; }
        public DataTable DataTable { get; set; }
        public int Position { get; set; }
        public int Count => DataTable == null ? 0 : DataTable.Rows.Count;

        public object this[string column]
        {
            get
            {
                if (DataTable == null && Dictionary != null) Connect();
                if (DataTable == null || Position < 0 || Position >= Count || !DataTable.Columns.Contains(column)) return null;
                object v = DataTable.Rows[Position][column];
                return v is DBNull ? null : v;
            }
        }

        protected void OnConnecting() { Connecting?.Invoke(this, EventArgs.Empty); }

        /// <summary>Loads the rows: a table registered with RegData under this name, else the source's own query.</summary>
        public void Connect()
        {
            Position = 0;
            DataTable = Dictionary?.Report?.GetRegisteredTable(Name) ?? Load();
        }

        public void Disconnect() { DataTable = null; Position = 0; }

        protected virtual DataTable Load()
        {
            OnConnecting();
            return new DataTable(Name);
        }
    }

    public class StiSqlSource : StiDataSource
    {
        public string SqlCommand { get; set; }
        /// <summary>
        /// This stub never reads Type, ConnectOnStart or ReconnectOnEachRow. Load always sends
        /// SqlCommand as command text, once per Connect. Stimulsoft instead runs a StoredProcedure
        /// source as a stored procedure and can query a ReconnectOnEachRow source again for each
        /// master row.
        /// </summary>
        public StiSqlSourceType Type { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public bool ConnectOnStart { get; set; }
        public bool ReconnectOnEachRow { get; set; }
        public StiSqlSource() { }

        public StiSqlSource(string nameInSource, string name, string alias, string sqlCommand, bool connectOnStart, bool reconnectOnEachRow, int commandTimeout)
        {
            NameInSource = nameInSource; Name = name; Alias = alias; SqlCommand = sqlCommand;
            ConnectOnStart = connectOnStart; ReconnectOnEachRow = reconnectOnEachRow; CommandTimeout = commandTimeout;
        }

        /// <summary>Runs SqlCommand as command text; declared parameters named in the text are sent as SqlParameters.</summary>
        protected override DataTable Load()
        {
            OnConnecting();
            var db = Dictionary?.FindDatabase(NameInSource);
            if (db == null) throw new InvalidOperationException("No hay base de datos para la fuente " + Name);
            var table = new DataTable(Name);
            using (var cn = new SqlConnection(db.ConnectionString))
            using (var cmd = new SqlCommand(SqlCommand ?? "", cn) { CommandTimeout = CommandTimeout })
            {
                foreach (var p in Parameters)
                {
                    if (!Regex.IsMatch(cmd.CommandText, Regex.Escape(p.Name) + @"(?![\w@#$])", RegexOptions.IgnoreCase)) continue;
                    var type = (SqlDbType)p.Type;
                    object v = p.ParameterValue ?? DBNull.Value;
                    if (v is DateTime d && (type == SqlDbType.NVarChar || type == SqlDbType.VarChar || type == SqlDbType.NChar || type == SqlDbType.Char))
                        v = d.ToString("yyyy-MM-dd");
                    var sp = cmd.Parameters.Add(p.Name, type);
                    if (p.Size > 0) sp.Size = p.Size;
                    sp.Value = v;
                }
                new SqlDataAdapter(cmd).Fill(table);
            }
            return table;
        }
    }

    public abstract class StiAggregateFunctionService
    {
        public abstract void Init();
        public abstract void CalcItem(object value);
        public abstract object GetValue();
    }

    public class StiSumDecimalFunctionService : StiAggregateFunctionService
    {
        private decimal sum;
        public override void Init() { sum = 0; }
        public override void CalcItem(object value) { if (value != null && !(value is DBNull)) sum += Convert.ToDecimal(value); }
        public override object GetValue() { return sum; }
    }

    public static class StiFunctionsProgrammingShortcut
    {
        /// <summary>Pairs of (condition, value): the value of the first true condition, else null.</summary>
        public static object Switch(params object[] pairs)
        {
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                if (pairs[i] is bool b && b) return pairs[i + 1];
            return null;
        }
    }

    public static class StiFunctionsDate
    {
        /// <summary>Visual Basic DateSerial rules (month and day overflow roll over; years 0-29 map to 2000-2029, 30-99 to 1930-1999).</summary>
        public static DateTime DateSerial(long year, long month, long day)
        {
            return Microsoft.VisualBasic.DateAndTime.DateSerial((int)year, (int)month, (int)day);
        }
    }
}
