// Stand-in for the SSM.DatabaseManager library (not served by any registry): maps the models'
// attributes to SQL on MariaDB through MySqlConnector. Each call opens its own connection, which
// enlists in an ambient TransactionScope; the session runs in sql_mode=MSSQL.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SSM.DatabaseManager
{
    /// <summary>
    /// Every public method that reaches the database ends in Run, which binds the given name/value
    /// pairs through Mapping.ToDb and passes the prepared command to a callback. Insert, Update,
    /// Delete and FillEntity build their SQL from Mapping's table names, columns and keys, while
    /// Query, FetchValue and Fetch run the text they are handed. Read copies every result set into
    /// a DataTable and pads the list with empty tables up to tableCount, so Fetch&lt;T1, T2&gt; can
    /// index two tables even when one comes back. Insert copies LastInsertedId into properties
    /// whose EditActionAttribute has IsOutput, and Update with no non-key columns sends nothing.
    /// </summary>
    public class FetchResult<T1, T2>
    {
        public IEnumerable<T1> Result1 { get; set; }
        public IEnumerable<T2> Result2 { get; set; }
    }

    public class Transactions
    {
        public const string ConnectionStringName = "ElvoNexPharmacy";

        public static Transactions Current { get; } = new Transactions();

        // Read once: under Mono, loading a Settings class can reset the configuration a test
        // host's AppDomain was given.
        private static readonly Lazy<string> ConnectionString = new Lazy<string>(() => ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString);

        public void Insert<T>(T entity)
        {
            var columns = Mapping.Columns(typeof(T), EditAction.Insert).Where(p => !p.IsDefined(typeof(IdentityAttribute))).ToList();
            var sql = $"INSERT INTO {Mapping.Quote(Mapping.EditTable(typeof(T)))} ({string.Join(", ", columns.Select(p => Mapping.Quote(p.Name)))}) " +
                      $"VALUES ({string.Join(", ", columns.Select(p => "@" + p.Name))})";
            Run(sql, CommandType.Text, command =>
            {
                command.ExecuteNonQuery();
                foreach (var output in Mapping.Columns(typeof(T), EditAction.All).Where(p => p.GetCustomAttributes<EditActionAttribute>().Any(a => a.IsOutput)))
                    output.SetValue(entity, Mapping.FromDb(command.LastInsertedId, output.PropertyType));
                return 0;
            }, Mapping.Values(entity, columns));
        }

        public void InsertRange<T>(IEnumerable<T> entities)
        {
            foreach (var entity in entities)
                Insert(entity);
        }

        public void Update<T>(T entity)
        {
            var keys = Mapping.Keys(typeof(T)).ToList();
            var columns = Mapping.Columns(typeof(T), EditAction.Update).Except(keys).ToList();
            if (!columns.Any())
                return;
            var sql = $"UPDATE {Mapping.Quote(Mapping.EditTable(typeof(T)))} SET {string.Join(", ", columns.Select(p => Mapping.Quote(p.Name) + " = @" + p.Name))} " +
                      $"WHERE {Mapping.Where(keys)}";
            Execute(sql, CommandType.Text, Mapping.Values(entity, columns.Concat(keys)));
        }

        public void UpdateRange<T>(IEnumerable<T> entities)
        {
            foreach (var entity in entities)
                Update(entity);
        }

        /// <summary>
        /// Matches on the primary keys that hold a value; with none set, nothing is deleted.
        /// </summary>
        public void Delete<T>(T entity)
        {
            var keys = Mapping.Keys(typeof(T)).Where(p => Mapping.HasValue(p.GetValue(entity), p.PropertyType)).ToList();
            if (!keys.Any())
                return;
            Execute($"DELETE FROM {Mapping.Quote(Mapping.EditTable(typeof(T)))} WHERE {Mapping.Where(keys)}", CommandType.Text, Mapping.Values(entity, keys));
        }

        public void DeleteAll<T>()
        {
            Execute($"DELETE FROM {Mapping.Quote(Mapping.EditTable(typeof(T)))}", CommandType.Text);
        }

        /// <summary>
        /// Loads the row with the entity's primary keys into it; false when there is none.
        /// </summary>
        public bool FillEntity<T>(T entity) where T : new()
        {
            var keys = Mapping.Keys(typeof(T)).ToList();
            var table = Read($"SELECT * FROM {Mapping.Quote(Mapping.SelectTable(typeof(T)))} WHERE {Mapping.Where(keys)}", CommandType.Text, 1, Mapping.Values(entity, keys)).First();
            if (table.Rows.Count == 0)
                return false;
            Mapping.Fill(entity, table.Rows[0]);
            return true;
        }

        public void Query(string sql, CommandType type)
        {
            Execute(sql, type);
        }

        public T FetchValue<T>(string sql, CommandType type)
        {
            return (T)Mapping.FromDb(Run(sql, type, command => command.ExecuteScalar()), typeof(T));
        }

        public IEnumerable<DataTable> Fetch(string name, CommandType type, int tableCount, params SqlParameter[] parameters)
        {
            return Read(name, type, tableCount, parameters.Select(p => new KeyValuePair<string, object>(p.ParameterName, p.Value)));
        }

        public FetchResult<T1, T2> Fetch<T1, T2>(string name, CommandType type, SqlParameter[] parameters) where T1 : new() where T2 : new()
        {
            var tables = Fetch(name, type, 2, parameters).ToArray();
            return new FetchResult<T1, T2> { Result1 = tables[0].ToEntity<T1>(), Result2 = tables[1].ToEntity<T2>() };
        }

        internal List<DataTable> Read(string sql, CommandType type, int tableCount, IEnumerable<KeyValuePair<string, object>> parameters)
        {
            return Run(sql, type, command =>
            {
                var tables = new List<DataTable>();
                using (var reader = command.ExecuteReader())
                {
                    do
                    {
                        var table = new DataTable();
                        for (int i = 0; i < reader.FieldCount; i++)
                            table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                        while (reader.Read())
                        {
                            var values = new object[reader.FieldCount];
                            reader.GetValues(values);
                            table.Rows.Add(values);
                        }
                        tables.Add(table);
                    } while (reader.NextResult());
                }
                while (tables.Count < tableCount)
                    tables.Add(new DataTable());
                return tables;
            }, parameters);
        }

        private void Execute(string sql, CommandType type, IEnumerable<KeyValuePair<string, object>> parameters = null)
        {
            Run(sql, type, command => command.ExecuteNonQuery(), parameters);
        }

        private TResult Run<TResult>(string sql, CommandType type, Func<MySqlCommand, TResult> body, IEnumerable<KeyValuePair<string, object>> parameters = null)
        {
            using (var connection = new MySqlConnection(ConnectionString.Value))
            {
                connection.Open();
                using (var mode = new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", connection))
                    mode.ExecuteNonQuery();
                // T-SQL's two-argument ISNULL(a, b) is MariaDB's IFNULL(a, b).
                var text = type == CommandType.Text ? Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase) : sql;
                using (var command = new MySqlCommand(text, connection) { CommandType = type })
                {
                    foreach (var parameter in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
                        command.Parameters.AddWithValue(parameter.Key, Mapping.ToDb(parameter.Value));
                    return body(command);
                }
            }
        }
    }
}
