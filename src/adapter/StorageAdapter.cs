using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace patternsKursach.adapter
{
    /// <summary>
    /// IStoreAdapter over SQLite: each call opens and closes its own connection, table and column
    /// names go into the SQL text and every value goes as a parameter.
    /// </summary>
    class StorageAdapter : IStoreAdapter
    {
        private string connectionString;

        public StorageAdapter(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataRow findId(int id, string table)
        {
            return query("SELECT * FROM " + table + " WHERE id = @p0", id).FirstOrDefault();
        }

        public DataRow[] findAll(string table)
        {
            return query("SELECT * FROM " + table);
        }

        public DataRow[] findSideKick(string table, string vKey, int id)
        {
            return query("SELECT * FROM " + table + " WHERE " + vKey + " = @p0", id);
        }

        public void edit(string table, Dictionary<string, object> colums, int id)
        {
            var set = colums.Keys.Select((column, i) => column + " = @p" + i);
            var values = colums.Values.Append(id).ToArray();
            run("UPDATE " + table + " SET " + string.Join(", ", set) + " WHERE id = @p" + colums.Count, values, write);
        }

        /// <summary>
        /// The values fill the columns after id in schema order; SQLite assigns the id.
        /// </summary>
        public void add(string table, List<object> colums)
        {
            var values = string.Concat(colums.Select((value, i) => ", @p" + i));
            run("INSERT INTO " + table + " VALUES (NULL" + values + ")", colums.ToArray(), write);
        }

        public void delete(string table, int id)
        {
            run("DELETE FROM " + table + " WHERE id = @p0", new object[] { id }, write);
        }

        public DataRow[] sqlExecute(string sql)
        {
            return query(sql);
        }

        public void AddUpdateExecute(string sql)
        {
            run(sql, new object[0], write);
        }

        private static void write(SqliteCommand command)
        {
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens a connection, binds the values as @p0, @p1, ... and hands the command to action.
        /// </summary>
        private void run(string sql, object[] values, Action<SqliteCommand> action)
        {
            using (var connection = new SqliteConnection(connectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }
                action(command);
            }
        }

        private DataRow[] query(string sql, params object[] values)
        {
            var table = new DataTable();
            run(sql, values, command =>
            {
                using (var reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
            });
            return table.Select();
        }
    }
}
