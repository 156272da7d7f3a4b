using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace CeaseFireLibrary
{
    /// <summary>
    /// Connections to the database named by the site's "CeaseFire" connection string, and commands
    /// whose values are passed as the parameters @p0, @p1, ...
    /// </summary>
    internal static class Database
    {
        /// <summary>
        /// Each call opens a new connection; the caller owns it and must dispose it. A missing
        /// "CeaseFire" connection string makes the lookup null, and this line throws.
        /// </summary>
        internal static MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["CeaseFire"].ConnectionString);
            connection.Open();
            return connection;
        }

        internal static MySqlCommand Command(MySqlConnection connection, string sql, params object[] values)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position: the i-th value becomes @pi. A null value is sent as
                // DBNull, so it is stored as SQL NULL.
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        internal static int Execute(string sql, params object[] values)
        {
            using (MySqlConnection connection = Open())
            {
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        internal static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection connection = Open())
            {
                return Command(connection, sql, values).ExecuteScalar();
            }
        }

        /// <summary>
        /// There are no parameters here, so the text must be complete SQL. The connection is closed
        /// before the filled DataSet is returned.
        /// </summary>
        internal static DataSet Fill(string sql)
        {
            DataSet dataSet = new DataSet();
            using (MySqlConnection connection = Open())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(sql, connection))
            {
                adapter.Fill(dataSet);
            }
            return dataSet;
        }
    }
}
