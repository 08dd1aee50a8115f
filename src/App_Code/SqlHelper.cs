/*
 * Each call opens a new SQLite connection from the "Program" connection string, binds the values,
 * runs the command and disposes both command and connection before returning, so no connection
 * outlives a call.
 */
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace EvreTix.Common
{
    /// <summary>Runs parameterised SQL against the site's database. The values are bound in order as @p0, @p1, ...</summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Returns the command with its connection already open. The caller owns both and must
        /// dispose them, as the three Execute methods do with their paired using blocks.
        /// </summary>
        private static SqliteCommand Command(string sql, object[] values)
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["Program"].ConnectionString);
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        public static DataTable ExecuteTable(string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                DataTable dt = new DataTable();
                // Load reads every row into the table before the connection closes, so the
                // returned table stays readable afterwards.
                dt.Load(cmd.ExecuteReader());
                return dt;
            }
        }

        public static object ExecuteScalar(string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                return cmd.ExecuteScalar();
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
