/*
 * Runs SQL text against one SQL Server connection string. Open returns a live data reader that
 * owns its connection, and both Read overloads use it to fetch a single value from the first row
 * and then dispose it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using log4net;

namespace Selletec.ErpLink
{
    public class SqlReader
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(SqlReader));
        private readonly string _connectionString;


        public SqlReader(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                throw new ArgumentNullException(nameof(connectionString));

            _connectionString = connectionString;
        }


        public string Read(string query, string resultColumn)
        {
            if (string.IsNullOrEmpty(resultColumn))
                throw new ArgumentNullException(nameof(resultColumn));

            // Returns null when the query yields no rows; only the first row is read, and a DBNull
            // value becomes an empty string.
            using (var reader = Open(query))
                return reader.Read() ? reader[resultColumn].ToString() : null;
        }


        public string Read(string query, int columnIndex)
        {
            using (var reader = Open(query))
                return reader.Read() ? reader[columnIndex].ToString() : null;
        }


        /// <summary>
        /// The caller must dispose the returned reader, and CommandBehavior.CloseConnection makes
        /// that also close the connection; a failure before the reader exists closes it here and
        /// rethrows.
        /// </summary>
        public IDataReader Open(string query)
        {
            if (string.IsNullOrEmpty(query))
                throw new ArgumentNullException(nameof(query));

            // Only a copy with the password masked is logged, while the unmasked string opens the
            // connection.
            var logBuilder = new SqlConnectionStringBuilder(_connectionString);
            if (!string.IsNullOrEmpty(logBuilder.Password))
                logBuilder.Password = "*****";
            _log.Debug("ConnectionString: " + logBuilder.ConnectionString);

            var connection = new SqlConnection(_connectionString);
            connection.Open();

            try
            {
                var command = new SqlCommand(query, connection);
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception)
            {
                connection.Close();
                throw;
            }
        }
    }
}
