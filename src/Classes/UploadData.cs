/*
 * Each public method chooses tables and calls Upload. Upload opens the CAPCon and CAPRemote
 * connections and starts one transaction on the remote side. For each table, it deletes the remote
 * rows and bulk-copies the local rows into that transaction. A failure on one table is caught and
 * recorded in the status text while the loop goes on, and the commit still runs. A failure outside
 * the loop rolls back when a transaction exists, and its message replaces the status. The result
 * is 'Success' or error text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using MySqlConnector;

namespace CAP.Classes
{
    /// <summary>
    /// Copies the college's data to the remote server (upload screen): each table is deleted on the
    /// remote side and bulk-copied from the college database in one remote transaction.
    /// </summary>
    public class UploadData
    {
        /// <summary>
        /// Read when the object is built, so a missing CAPRemote entry throws a
        /// NullReferenceException from the constructor.
        /// </summary>
        string _conRemote = ConfigurationManager.ConnectionStrings["CAPRemote"].ToString();

        public string UplaodMissingData()
        {
            string[] tbs = {
                               "tblCirculars",
                               "tblExamsSchedules",
                               "tblFacultyAssignments",
                               "tblStudentAchievements",
                               "tblStudentLogId",
                               "tblStudentPresentations",
                               "tblTimeTable",
                               "tblTimeTableDetails",
                               "tblUsers",
                               "tblStudentLogId"
                           };
            return Upload(tbs);
        }

        /// <summary>
        /// Takes every tblBTech_ table whose name contains AttendanceHeld or AttendanceAttend.
        /// </summary>
        public string UplaodGKAttandanceToServer()
        {
            return Upload(null, "AttendanceHeld", "AttendanceAttend");
        }

        public string UplaodInternalMarksToServer()
        {
            // Uses a plain substring test, so a table such as tblBTech_ExternalMarks also matches
            // 'Marks' and is uploaded here.
            return Upload(null, "Marks");
        }

        public string UplaodExternalMarksToServer()
        {
            return Upload(null, "ExternalMarks");
        }

        // The given tables, or the tblBTech_ tables whose name holds one of the parts.
        string Upload(string[] tbs, params string[] parts)
        {
            string status = "Success";
            using (MySqlConnection conLocal = new MySqlConnection(ConfigurationManager.ConnectionStrings["CAPCon"].ToString()))
            using (MySqlConnection conRemote = new MySqlConnection(_conRemote))
            {
                // Stays null until BeginTransaction succeeds, so the outer catch rolls back only a
                // transaction that exists.
                MySqlTransaction trans = null;
                try
                {
                    MySqlCommand cmdLocal = conLocal.CreateCommand();
                    MySqlCommand cmdRemote = conRemote.CreateCommand();
                    conLocal.Open();
                    conRemote.Open();
                    trans = conRemote.BeginTransaction();
                    // MySqlConnector rejects commands on a connection with an active transaction
                    // unless the command carries that transaction.
                    cmdRemote.Transaction = trans;

                    MySqlDataReader dr;

                    // Created once on the remote connection and transaction; each table changes
                    // only DestinationTableName.
                    MySqlBulkCopy sbcData = new MySqlBulkCopy(conRemote, trans);

                    if (tbs == null)
                    {
                        cmdLocal.CommandText = "select name from sysobjects where xtype='U' and name like 'tblBTech_%'";
                        dr = cmdLocal.ExecuteReader();
                        List<string> arr = new List<string>();
                        while (dr.Read())
                        {
                            string table = dr.GetValue(0).ToString();
                            // IndexOf > 0 finds a part anywhere after the first character. Every
                            // listed name starts with tblBTech_, so matches lie past position 0.
                            // For example, 'Marks' is found at index 9 in tblBTech_Marks.
                            if (Array.Exists(parts, p => table.IndexOf(p) > 0))
                                arr.Add(table);
                        }
                        // The local connection allows one open reader at a time. Closing this one
                        // lets cmdLocal run the per-table selects.
                        dr.Close();
                        tbs = arr.ToArray();
                    }

                    foreach (string table in tbs)
                    {
                        try
                        {
                            // Deleting first makes each upload a full replacement of the remote
                            // table, not an append.
                            cmdRemote.CommandText = "delete from " + table;
                            cmdRemote.ExecuteNonQuery();

                            cmdLocal.CommandText = "select * from " + table;
                            // Disposed after each table so the next select can open a reader on
                            // the same connection.
                            using (MySqlDataReader drLocal = cmdLocal.ExecuteReader())
                            {
                                sbcData.DestinationTableName = table;
                                sbcData.WriteToServer(drLocal);
                            }
                        }
                        catch (Exception ex)
                        {
                            status = "<br/>Error uploading tables :" + table + " : " + ex.Message;
                        }
                    }
                    // Reached even when some tables failed, which commits the replacements of the
                    // tables that worked.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null)
                        trans.Rollback();
                    status = ex.Message;
                }
            }
            return status;
        }
    }
}
