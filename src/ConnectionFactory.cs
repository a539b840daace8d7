/*
 * Hands out open SQLite connections and runs parameterized queries against the nutrient database.
 * The nutrient connection is created lazily, once per thread, and both QueryToReader overloads
 * reuse it. One overload streams each row to a callback and disposes everything itself. The other
 * returns an open reader, which the caller must dispose.
 */
using System.Data.SQLite;
using System.Data;

namespace NutritionFacts.API
{
    static class ConnectionFactory
    {
        #region static members

        internal delegate void ReaderDelegate(IDataReader reader);

        /// <summary>
        /// ThreadStatic gives each thread its own connection, so the search thread never shares one
        /// with the caller. A search thread closes its own when the search ends.
        /// </summary>
        [System.ThreadStatic]
        private static SQLiteConnection nutrientConnection;

        /// <summary>
        /// Unlike the nutrient connection, this is a single static field shared by all threads.
        /// </summary>
        private static SQLiteConnection settingsConnection;

        internal static SQLiteConnection GetNutrientConnection()
        {
            // A thread's first call creates the connection. A connection that is later closed
            // stays cached, and QueryToReader's state check reopens it.
            nutrientConnection = nutrientConnection ?? GetNewConnection("data source=nutfacts.db3");
            return nutrientConnection;
        }

        internal static SQLiteConnection GetSettingsConnection()
        {
            settingsConnection = settingsConnection ?? GetNewConnection("data source=settings.db3");
            return settingsConnection;
        }

        /// <summary>
        /// Opens the connection before returning it, so callers always receive an open connection
        /// or an exception.
        /// </summary>
        internal static SQLiteConnection GetNewConnection(string connectString)
        {
            SQLiteConnection connection = new SQLiteConnection(connectString);
            connection.Open();
            return connection;
        }

        #endregion

        /// <summary>
        /// The callback runs once per row on the calling thread, with the reader positioned on that
        /// row. It must not keep the reader, which is disposed when the loop ends.
        /// </summary>
        internal static void QueryToReader(string query, ReaderDelegate del, params SQLiteParameter[] parameters)
        {
            using (var command = GetNutrientConnection().CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = query;
                command.Parameters.AddRange(parameters);
                command.Prepare();
                // Reopens the cached connection if it was closed, because the field keeps a closed
                // connection rather than dropping it.
                if (nutrientConnection.State != ConnectionState.Open)
                    nutrientConnection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        del.Invoke(reader);
                    }
                }
            }
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it; NutrientDataList and WeightList
        /// do so after reading every row.
        /// </summary>
        internal static IDataReader QueryToReader(string query, params SQLiteParameter[] parameters)
        {
            var command = GetNutrientConnection().CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            command.Parameters.AddRange(parameters);
            if (nutrientConnection.State != ConnectionState.Open)
                nutrientConnection.Open();
            // Disposed while its reader is open, the command is released when the reader is.
            using (command)
                return command.ExecuteReader(CommandBehavior.SingleResult);
        }
    }
}
