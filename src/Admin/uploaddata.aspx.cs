using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using System.Collections.Generic;

public partial class Admin_uploaddata : System.Web.UI.Page
{
    string _conRemote;
    protected void Page_Load(object sender, EventArgs e)
    {
        lblError.Text = "";
        _conRemote = "Data Source=203.0.113.10;Uid=sa;pwd=<password>;Database=CollegeRemote";
        btnExternalMarks.Style.Add("display", "none");
    }

    protected void btnUpload_Click(object sender, EventArgs e)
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

        using (SqlConnection conLocal = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["CAPCon"].ToString()))
        using (SqlConnection conRemote = new SqlConnection(_conRemote))
        {
            SqlTransaction trans = null;
            try
            {
                SqlCommand cmdLocal = conLocal.CreateCommand();
                SqlCommand cmdRemote = conRemote.CreateCommand();
                conLocal.Open();
                conRemote.Open();
                trans = conRemote.BeginTransaction();
                cmdRemote = new SqlCommand();
                cmdRemote.Connection = conRemote;
                cmdRemote.Transaction = trans;

                SqlBulkCopy sbcData = new SqlBulkCopy(conRemote, System.Data.SqlClient.SqlBulkCopyOptions.Default, trans);

                foreach (string table in tbs)
                {
                    try
                    {
                        cmdRemote.CommandText = "delete from " + table;
                        cmdRemote.ExecuteNonQuery();

                        cmdLocal.CommandText = "select * from " + table;
                        SqlDataReader drLocal = cmdLocal.ExecuteReader();

                        sbcData.DestinationTableName = table;
                        sbcData.WriteToServer(drLocal);
                        drLocal.Close();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = "<br/>Error uploading tables :" + table + " : " + ex.Message;
                    }
                }
                trans.Commit();
                lblError.Text = "Data uploaded successfully !";
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                lblError.Text = ex.Message;
            }
        }
    }

    protected void btnUploadOld_Click(object sender, EventArgs e)
    {
        using (SqlConnection conLocal = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["CAPCon"].ToString()))
        using (SqlConnection conRemote = new SqlConnection(_conRemote))
        {
            SqlTransaction trans = null;
            try
            {
                SqlCommand cmdLocal = conLocal.CreateCommand();
                SqlCommand cmdRemote = conRemote.CreateCommand();
                conLocal.Open();
                conRemote.Open();
                trans = conRemote.BeginTransaction();
                cmdRemote = new SqlCommand();
                cmdRemote.Connection = conRemote;
                cmdRemote.Transaction = trans;

                SqlDataReader dr;
                string[] tbs;

                SqlBulkCopy sbcData = new SqlBulkCopy(conRemote, System.Data.SqlClient.SqlBulkCopyOptions.Default, trans);

                cmdLocal.CommandText = "select name from sysobjects where xtype='U' and name like 'tblBTech_%'";
                dr = cmdLocal.ExecuteReader();
                List<string> arr = new List<string>();
                while (dr.Read())
                {
                    arr.Add(dr.GetValue(0).ToString());
                }
                dr.Close();
                tbs = arr.ToArray();


                foreach (string table in tbs)
                {
                    try
                    {
                        int pos;
                        pos = table.IndexOf("AttendanceHeld");
                        if (pos < 0)
                        {
                            pos = table.IndexOf("AttendanceAttend");
                        }

                        if (pos > 0)
                        {
                            cmdRemote.CommandText = "delete from " + table;
                            cmdRemote.ExecuteNonQuery();

                            cmdLocal.CommandText = "select * from " + table;
                            dr = cmdLocal.ExecuteReader();

                            sbcData.DestinationTableName = table;
                            sbcData.WriteToServer(dr);
                            dr.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = "<br/>Error uploading tables :" + table + " : " + ex.Message;
                    }
                }
                trans.Commit();
                lblError.Text = "<br/>Attendance data uploaded successfully !";
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                lblError.Text = ex.Message;
            }
        }
    }

    protected void btnInternalMarks_Click(object sender, EventArgs e)
    {
        using (SqlConnection conLocal = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["CAPCon"].ToString()))
        using (SqlConnection conRemote = new SqlConnection(_conRemote))
        {
            SqlTransaction trans = null;
            try
            {
                SqlCommand cmdLocal = conLocal.CreateCommand();
                SqlCommand cmdRemote = conRemote.CreateCommand();
                conLocal.Open();
                conRemote.Open();
                trans = conRemote.BeginTransaction();
                cmdRemote = new SqlCommand();
                cmdRemote.Connection = conRemote;
                cmdRemote.Transaction = trans;

                SqlDataReader dr;
                string[] tbs;

                SqlBulkCopy sbcData = new SqlBulkCopy(conRemote, System.Data.SqlClient.SqlBulkCopyOptions.Default, trans);

                cmdLocal.CommandText = "select name from sysobjects where xtype='U' and name like 'tblBTech_%'";

                dr = cmdLocal.ExecuteReader();
                List<string> arr = new List<string>();
                while (dr.Read())
                {
                    arr.Add(dr.GetValue(0).ToString());
                }
                dr.Close();
                tbs = arr.ToArray();


                foreach (string table in tbs)
                {
                    try
                    {
                        int pos;
                        pos = table.IndexOf("Marks");

                        if (pos > 0)
                        {
                            cmdRemote.CommandText = "delete from " + table;
                            cmdRemote.ExecuteNonQuery();

                            cmdLocal.CommandText = "select * from " + table;
                            dr = cmdLocal.ExecuteReader();

                            sbcData.DestinationTableName = table;
                            sbcData.WriteToServer(dr);
                            dr.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = "<br/>Error uploading tables :" + table + " : " + ex.Message;
                    }
                }
                trans.Commit();
                lblError.Text = "<br/>Internal marks data uploaded successfully !";
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                lblError.Text = ex.Message;
            }
        }
    }
    protected void btnExternalMarks_Click(object sender, EventArgs e)
    {
        
    }
}
