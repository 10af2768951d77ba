using MetroFramework;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Controls;
using System.Security.Cryptography;
using System.Windows;
using System.Data;
using System.Data.SQLite;

namespace DataLink
{
    /// <summary>
    /// Wraps one SQLite connection opened in the constructor; callers close it with
    /// CloseConnection, after which queries throw and are logged.
    /// </summary>
    class SQLiteHelper
    {
        static readonly log4net.ILog Log = log4net.LogManager.GetLogger("MyLogger");
        private SQLiteConnection dbConnection;
        private SQLiteCommand dbCommand;
        private DataTable data;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="connectionString">DB connection string</param>
        public SQLiteHelper(string connectionString)
        {
            // A failed open is only logged, so the object still exists but later queries fail
            // inside their own catch.
            try
            {
                dbConnection = new SQLiteConnection(connectionString);
                dbConnection.Open();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        /// <summary>
        /// stop command executing, destroy connection
        /// </summary>
        public void CloseConnection()
        {
            // Cancels any running command before closing, so the connection is not closed under an
            // active reader.
            if (dbCommand != null)
                dbCommand.Cancel();
            dbCommand = null;
            if (dbConnection != null)
                dbConnection.Close();
            dbConnection = null;
        }
        /// <summary>
        /// set SQL statement, excute query and return result
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public DataTable ExecuteQueryTable(string queryString, params string[] values)
        {
            // On any error the exception is logged and rethrown to the caller.
            try
            {
                dbCommand = dbConnection.CreateCommand();
                dbCommand.CommandText = queryString;
                // Each value is bound to its placeholder @v0, @v1, ... in order.
                for (int i = 0; i < values.Length; i++)
                    dbCommand.Parameters.AddWithValue("@v" + i, values[i]);
                SQLiteDataAdapter da = new SQLiteDataAdapter(dbCommand);
                data = new DataTable();
                da.Fill(data);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw;
            }
            return data;
        }
        /// <summary>
        /// Get table data.
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="items">Select Item</param>
        /// <param name="colNames">Conditional Name</param>
        /// <param name="operations">Conditional Operator</param>
        /// <param name="colValues">Condition Value</param>
        /// <returns></returns>
        public DataTable GetTable(string tableName, string[] items, string[] colNames, string[] operations, string[] colValues)
        {
            // Builds the statement by concatenation, with each value bound as a parameter; items and
            // colNames must each hold at least one entry.
            string queryString = "SELECT " + items[0];
            for (int i = 1; i < items.Length; i++)
            {
                queryString += ", " + items[i];
            }
            queryString += " FROM " + tableName + " WHERE " + colNames[0] + " " + operations[0] + " @v0";
            // colNames, operations and colValues are read by the same index, so operations and
            // colValues must be at least as long as colNames.
            for (int i = 1; i < colNames.Length; i++)
            {
                queryString += " AND " + colNames[i] + " " + operations[i] + " @v" + i + " ";
            }
            return ExecuteQueryTable(queryString, colValues);
        }
    }
}
