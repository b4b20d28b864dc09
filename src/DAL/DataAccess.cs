/*
 * Static helpers for the CAPCon MySQL database that bind name/value argument pairs as parameters
 * and run a query, a scalar, a non-query or a transactional batch. Each running helper opens its
 * own connection and disposes it through using. Command binds the parameters, and its overload
 * also attaches a transaction. Query helpers let exceptions propagate, while Execute and
 * Transaction catch them and return the message, with an empty string meaning success.
 */
using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace NsCAPDAL
{
    /// <summary>
    /// Runs SQL on the college database (connection string CAPCon). Arguments come in pairs:
    /// parameter name, value.
    /// </summary>
    internal static class DataAccess
    {
        public static MySqlConnection Open()
        {
            MySqlConnection con = new MySqlConnection(ConfigurationManager.ConnectionStrings["CAPCon"].ConnectionString);
            con.Open();
            return con;
        }

        public static MySqlCommand Command(MySqlConnection con, string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, con);
            // Pairs are read two at a time and an odd trailing element is skipped, so {"@a", 1,
            // "@b"} binds only @a. A null value is sent as DBNull.
            for (int i = 0; i + 1 < args.Length; i += 2)
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
            return cmd;
        }

        public static MySqlCommand Command(MySqlConnection con, MySqlTransaction tr, string sql, params object[] args)
        {
            MySqlCommand cmd = Command(con, sql, args);
            // Setting Transaction makes statements issued by work part of the transaction begun in
            // Transaction.
            cmd.Transaction = tr;
            return cmd;
        }

        // Runs work in one transaction: "" on success, the error text otherwise.
        public static string Transaction(Action<MySqlConnection, MySqlTransaction> work)
        {
            try
            {
                using (MySqlConnection con = Open())
                using (MySqlTransaction tr = con.BeginTransaction())
                {
                    // Commit is reached only if work returns normally. If it throws, the
                    // transaction is disposed uncommitted, which rolls it back, and the message is
                    // returned.
                    work(con, tr);
                    tr.Commit();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static DataSet GetDataSet(string sql, params object[] args)
        {
            using (MySqlConnection con = Open())
            {
                DataSet ds = new DataSet();
                // The adapter adds one DataTable per result set, so a batch of several selects
                // yields several tables.
                new MySqlDataAdapter(Command(con, sql, args)).Fill(ds);
                return ds;
            }
        }

        public static DataTable GetTable(string sql, params object[] args)
        {
            // Only the first result set is returned, and SQL that produces no result set fails
            // here on the empty Tables collection.
            return GetDataSet(sql, args).Tables[0];
        }

        public static object GetValue(string sql, params object[] args)
        {
            // ExecuteScalar gives the first column of the first row: null when there are no rows
            // and DBNull when that value is null.
            using (MySqlConnection con = Open())
                return Command(con, sql, args).ExecuteScalar();
        }

        // "" on success, the error text otherwise.
        public static string Execute(string sql, params object[] args)
        {
            try
            {
                using (MySqlConnection con = Open())
                    Command(con, sql, args).ExecuteNonQuery();
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
