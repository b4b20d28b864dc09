/*
 * Imports committed fee amounts for students from an uploaded Excel sheet. A postback saves the
 * uploaded file into TempPhotos under its bare name. The client then calls one of the two AJAX
 * import methods with that file name and a sheet name. Each method reads the sheet through the Jet
 * OLE DB provider and checks every fee column and student row against reference tables from
 * CAPAdminDAL. It calls ImportCommittedFees only if no row produced an error, returns an HTML
 * table of messages and deletes the uploaded file.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using Ajax;
using NsCAPDAL;

public class Admin_setcommitedfees : System.Web.UI.Page
{
    /// <summary>
    /// Each import method creates this just before use; Page_Load does not set it.
    /// </summary>
    CAPAdminDAL objAdmin;
    protected FileUpload ctlFile;

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Admin_setcommitedfees));
        // Only the file-name part is kept, so the upload lands directly in TempPhotos, where the
        // import methods look for it.
        if (IsPostBack && ctlFile.HasFile)
            ctlFile.SaveAs(Server.MapPath("..\\TempPhotos\\" + Path.GetFileName(ctlFile.FileName)));
    }

    #region PublicMethods
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string ImportGovtReceipts(string fileName, string sheetName)
    {
        // Errors and the final status are collected as rows of one HTML table, which is the
        // method's whole result.
        StringBuilder sbError = new StringBuilder();
        // Path.GetFileName limits the read to the folder Page_Load saved into. The client passes
        // the name it uploaded.
        fileName = System.Web.HttpContext.Current.Server.MapPath("..//TempPhotos//" + Path.GetFileName(fileName));
        string studentid = string.Empty;
        int year = 0;
        sbError.Append("<table style='background-color:White' class='reportTable' width='100%' cellpadding='2' cellspacing='0' id='tblerrors'>");
        sbError.Append("<tr class='reportHeading2WithBackground'><td align='left' >Errors/Status</td></tr>");
        if (File.Exists(fileName))
        {
            // HDR=YES turns the first sheet row into column names, which the code below looks up
            // by name. IMEX=1 with ImportMixedTypes=Text reads mixed columns as text, so amounts
            // are parsed rather than cast. Excel 8.0 means .xls workbooks.
            OleDbConnection oledbConn = new OleDbConnection(new System.Data.Common.DbConnectionStringBuilder { { "Provider", "Microsoft.Jet.OLEDB.4.0" }, { "data source", fileName }, { "Extended Properties", "Excel 8.0;HDR=YES;ImportMixedTypes=Text;imex=1" } }.ConnectionString);
            try
            {
                oledbConn.Open();
                // Jet addresses a worksheet as [Name$]. Any ']' in the name is removed so it
                // cannot close the bracket early. For example, "Fees" gives select * from [Fees$],
                // and a null name gives [$].
                using (OleDbDataAdapter sda = new OleDbDataAdapter("select * from [" + (sheetName ?? string.Empty).Replace("]", string.Empty) + "$]", oledbConn))
                {
                    DataSet dsSheet = new DataSet();
                    sda.Fill(dsSheet);
                    // After Fill the data is held in dsSheet, so the connection can close here.
                    // The second Close in the finally block does nothing on a closed connection.
                    oledbConn.Close();
                    if (dsSheet.Tables.Count > 0)
                    {
                        DataTable dtSheet = dsSheet.Tables[0];
                        if (dtSheet.Rows.Count > 0)
                        {
                            objAdmin = new CAPAdminDAL();
                            // The reference set is read by position as four tables. They hold
                            // students (rollno, studentid, cid), course years (courseid, slno,
                            // yearid), revenues (revenuename, revenueid) and existing fees keyed
                            // by studentid, revenueid and yearid.
                            DataSet dsExistingData = objAdmin.GetDataToImportCommitedFees();
                            if (dsExistingData != null && dsExistingData.Tables.Count >= 3)
                            {
                                bool isValid = true;
                                DataTable dtStudents = dsExistingData.Tables[0];
                                DataTable dtYears = dsExistingData.Tables[1];
                                DataTable dtRevenues = dsExistingData.Tables[2];
                                DataTable dtFees = dsExistingData.Tables[3];
                                // dtNewFees has the columns of dtFees but no rows. It receives
                                // only the rows this sheet adds or changes, and it is the table
                                // sent to the database.
                                DataTable dtNewFees = dtFees.Clone();
                                DataRow[] drr = null;
                                int colCnt = dtSheet.Columns.Count;
                                // Columns from index 6 onward are fee types, while rollno,
                                // acadamicyear, year, TuitionRAmount and SpecialRAmount are read
                                // by name. Slot l is col - 6: with 9 columns, columns 6, 7 and 8
                                // fill slots 0, 1 and 2 of the colCnt - 3 slots.
                                int[] revids = new int[colCnt - 3];
                                string[] fees = new string[colCnt - 3];
                                bool blnSpecialFeesExists = true;
                                int l = 0;
                                for (int col = 6; col < colCnt; col++)
                                {
                                    // A fee column header must match a revenuename exactly after
                                    // trimming.
                                    drr = dtRevenues.Select("revenuename='" + dtSheet.Columns[col].ColumnName.Trim() + "'");
                                    // Every header is checked before any row is read, so all
                                    // unknown fee types are reported together.
                                    if (drr.Length == 0)
                                    {
                                        sbError.Append("<tr><td align='left'>Cell:" + col + ", Fee type " + dtSheet.Columns[col].ColumnName.Trim() + " doesn't exist in database</td></tr>");
                                        blnSpecialFeesExists = false;
                                    }
                                    else
                                    {
                                        revids[l] = Convert.ToInt32(drr[0]["revenueid"]);
                                        fees[l] = dtSheet.Columns[col].ColumnName.Trim();
                                    }
                                    l++;
                                }

                                if (!blnSpecialFeesExists)
                                {
                                    // An unknown fee type stops the import before any row is read.
                                    // The finally block still runs on this return, so the
                                    // connection closes and the uploaded file is deleted.
                                    return sbError.ToString();
                                }

                                foreach (DataRow drSheet in dtSheet.Rows)
                                {
                                    studentid = drSheet["rollno"].ToString().Trim();
                                    // Rows with a blank roll number are skipped without a message,
                                    // so empty trailing rows cause no errors.
                                    if (studentid != string.Empty)
                                    {
                                        // Single quotes are doubled so that DataTable.Select reads
                                        // them as part of the string literal.
                                        drr = dtStudents.Select("rollno='" + studentid.Replace("'", "''") + "'");
                                        if (drr.Length > 0)
                                        {
                                            int existingStudentId = Convert.ToInt32(drr[0]["studentid"]);
                                            short courseId = Convert.ToInt16(drr[0]["cid"]);

                                            int acadamicYear = 0;
                                            // An academic year that does not parse rejects the
                                            // row. By contrast, a year that does not parse leaves
                                            // year at 0 and is looked up as slno 0.
                                            if (int.TryParse(drSheet["acadamicyear"].ToString(), out  acadamicYear))
                                            {
                                                int yearId = 0;
                                                int.TryParse(drSheet["year"].ToString(), out year);
                                                // The sheet's year is a position (slno) within the
                                                // student's course and is mapped to that course's
                                                // yearid.
                                                DataRow[] drYears = dtYears.Select("courseid=" + courseId + " and slno=" + year);
                                                if (drYears.Length > 0)
                                                {
                                                    yearId = Convert.ToInt32(drYears[0]["yearid"]);
                                                    double totTution = 0;
                                                    double specialTution = 0;
                                                    if (drSheet["TuitionRAmount"].ToString().Trim() != string.Empty)
                                                    {
                                                        totTution = Convert.ToDouble(drSheet["TuitionRAmount"]);
                                                    }
                                                    if (drSheet["SpecialRAmount"].ToString().Trim() != string.Empty)
                                                    {
                                                        specialTution = Convert.ToDouble(drSheet["SpecialRAmount"]);
                                                    }
                                                    // Resetting l makes slot l match fee column col
                                                    // again, as in the header pass.
                                                    l = 0;
                                                    for (int col = 6; col < colCnt; col++)
                                                    {
                                                        // Empty cells are skipped, so a blank fee creates or
                                                        // changes nothing.
                                                        if (drSheet[col] != DBNull.Value)
                                                        {
                                                            double amount = 0;
                                                            if (double.TryParse(drSheet[col].ToString(), out amount))
                                                            {
                                                                // Only the first existing fee for this student, fee
                                                                // type and year is used.
                                                                drr = dtFees.Select("studentid=" + existingStudentId + " and revenueid=" + revids[l] + " and yearid=" + yearId);
                                                                DataRow dr = null;
                                                                if (drr.Length == 0)
                                                                {
                                                                    // A fee with no existing row becomes a new row in
                                                                    // dtNewFees, with both amount and actualamount set
                                                                    // to the sheet value.
                                                                    dr = dtNewFees.NewRow();
                                                                    dr["studentid"] = existingStudentId;
                                                                    dr["revenueid"] = revids[l];
                                                                    dr["amount"] = amount;
                                                                    dr["actualamount"] = amount;
                                                                    dr["yearid"] = yearId;
                                                                    dr["acadamicyear"] = acadamicYear;

                                                                    // Revenue id 10 takes TuitionRAmount as ramount and
                                                                    // id 7 takes SpecialRAmount. Other fee types leave
                                                                    // ramount unset.
                                                                    if (revids[l] == 10)
                                                                    {
                                                                        dr["ramount"] = totTution;
                                                                    }
                                                                    else if (revids[l] == 7)
                                                                    {
                                                                        dr["ramount"] = specialTution;
                                                                    }
                                                                    dtNewFees.Rows.Add(dr);
                                                                }
                                                                else
                                                                {
                                                                    // An existing fee row is edited in dtFees, changing
                                                                    // amount but not actualamount, and then copied.
                                                                    // ImportRow keeps the copy's Modified state and
                                                                    // original values, so dtNewFees holds Added rows for
                                                                    // new fees and Modified rows for changed ones.
                                                                    dr = drr[0];
                                                                    dr["studentid"] = existingStudentId;
                                                                    dr["revenueid"] = revids[l];
                                                                    dr["amount"] = amount;
                                                                    dr["yearid"] = yearId;
                                                                    dr["acadamicyear"] = acadamicYear;

                                                                    if (revids[l] == 10)
                                                                    {
                                                                        dr["ramount"] = totTution;
                                                                    }
                                                                    else if (revids[l] == 7)
                                                                    {
                                                                        dr["ramount"] = specialTution;
                                                                    }
                                                                    dtNewFees.ImportRow(dr);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A bad amount is reported with its fee column name
                                                                // and marks the sheet invalid. Checking continues,
                                                                // so every error in the sheet is listed.
                                                                sbError.Append("<tr><td align='left'>Please enter valid amount to Roll.No " + studentid + ", " + fees[l] + " </td></tr>");
                                                                isValid = false;
                                                            }
                                                        }
                                                        l++;
                                                    }
                                                }
                                                else
                                                {
                                                    sbError.Append("<tr><td align='left'>Invalid year to Roll.No " + studentid + " </td></tr>");
                                                    isValid = false;
                                                }
                                            }
                                            else
                                            {
                                                sbError.Append("<tr><td align='left'>Please set valid acadamic year to Roll.No " + studentid + " </td></tr>");
                                                isValid = false;
                                            }

                                        }
                                        else
                                        {
                                            sbError.Append("<tr><td align='left'>Roll.No " + studentid + " doesn't exist in database</td></tr>");
                                            isValid = false;
                                        }
                                    }
                                }
                                // Commits the edits in the cached dtFees. The rows already copied
                                // into dtNewFees keep their own row states.
                                dtFees.AcceptChanges();
                                // Nothing is saved if any row failed, so one bad row blocks the
                                // whole sheet.
                                if (isValid)
                                {
                                    // An empty reply from ImportCommittedFees means success; any
                                    // other reply is shown as the final error.
                                    string resp = objAdmin.ImportCommittedFees(dtNewFees);
                                    if (resp != string.Empty)
                                    {
                                        sbError.Append("<tr><td align='left'>Final error :" + resp + "</td></tr>");
                                    }
                                    else
                                    {
                                        sbError.Append("<tr><td align='left'>Commited fees are imported successfully..</td></tr>");
                                    }
                                }
                            }
                            else
                            {
                                sbError.Append("<tr><td  align='left'>Sorry database error...</td></tr>");
                            }
                        }
                        else
                        {
                            sbError.Append("<tr><td align='left' >No data in excel sheet</td></tr>");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception skips the save and is reported with the last roll number and year
                // that were read.
                sbError.Append("<tr><td align='left'>Error:Roll.No:" + studentid + ", Year:" + year + "=>" + ex.Message + "</td></tr>");
            }
            finally
            {
                // The uploaded file is deleted whatever the outcome, so a rejected sheet must be
                // uploaded again before another attempt.
                oledbConn.Close();
                try
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch (Exception excep)
                {
                    sbError.Append("<tr><td align='left'>Error when file delete " + excep.Message + "</td></tr>");
                }
            }
        }
        // If the file is not found, the result holds only the heading row and no message.
        sbError.Append("</table>");
        return sbError.ToString();
    }

    /// <summary>
    /// Follows the same flow as ImportGovtReceipts, but fee columns start at index 3 and there is
    /// no academic year or tuition/special amount. A negative fee amount is recorded as an advance.
    /// Rows are written into dtFees itself, and the whole table goes to the data layer together
    /// with the advances.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string ImportGovtReceipts_WithAdvanceFee(string fileName, string sheetName)
    {
        StringBuilder sbError = new StringBuilder();
        fileName = System.Web.HttpContext.Current.Server.MapPath("..//TempPhotos//" + Path.GetFileName(fileName));
        string studentid = string.Empty;
        int year = 0;
        sbError.Append("<table style='background-color:White' class='reportTable' width='100%' cellpadding='2' cellspacing='0' id='tblerrors'>");
        sbError.Append("<tr class='reportHeading2WithBackground'><td align='left' >Errors/Status</td></tr>");
        if (File.Exists(fileName))
        {
            OleDbConnection oledbConn = new OleDbConnection(new System.Data.Common.DbConnectionStringBuilder { { "Provider", "Microsoft.Jet.OLEDB.4.0" }, { "data source", fileName }, { "Extended Properties", "Excel 8.0;HDR=YES;ImportMixedTypes=Text;imex=1" } }.ConnectionString);
            try
            {
                oledbConn.Open();
                using (OleDbDataAdapter sda = new OleDbDataAdapter("select * from [" + (sheetName ?? string.Empty).Replace("]", string.Empty) + "$]", oledbConn))
                {
                    DataSet dsSheet = new DataSet();
                    sda.Fill(dsSheet);
                    oledbConn.Close();
                    if (dsSheet.Tables.Count > 0)
                    {
                        DataTable dtSheet = dsSheet.Tables[0];
                        if (dtSheet.Rows.Count > 0)
                        {
                            objAdmin = new CAPAdminDAL();
                            DataSet dsExistingData = objAdmin.GetDataToImportCommitedFees();
                            if (dsExistingData != null && dsExistingData.Tables.Count >= 3)
                            {
                                bool isValid = true;
                                DataTable dtStudents = dsExistingData.Tables[0];
                                DataTable dtYears = dsExistingData.Tables[1];
                                DataTable dtRevenues = dsExistingData.Tables[2];
                                DataTable dtFees = dsExistingData.Tables[3];
                                DataRow[] drr = null;
                                int colCnt = dtSheet.Columns.Count;
                                // Fee columns run from index 3, so revids and fees have exactly
                                // one slot per fee column.
                                int[] revids = new int[colCnt - 3];
                                string[] fees = new string[colCnt - 3];
                                bool blnSpecialFeesExists = true;
                                int l = 0;
                                for (int col = 3; col < colCnt; col++)
                                {
                                    drr = dtRevenues.Select("revenuename='" + dtSheet.Columns[col].ColumnName.Trim() + "'");
                                    if (drr.Length == 0)
                                    {
                                        sbError.Append("<tr><td align='left'>Cell:" + col + ", Fee type " + dtSheet.Columns[col].ColumnName.Trim() + " doesn't exist in database</td></tr>");
                                        blnSpecialFeesExists = false;
                                    }
                                    else
                                    {
                                        revids[l] = Convert.ToInt32(drr[0]["revenueid"]);
                                        fees[l] = dtSheet.Columns[col].ColumnName.Trim();
                                    }
                                    l++;
                                }

                                if (!blnSpecialFeesExists)
                                {
                                    return sbError.ToString();
                                }
                                // Gets one row per negative fee cell. Its inyearid and revenueid
                                // columns are byte-typed, so a yearid or revenueid above 255
                                // cannot be stored and throws into the catch below.
                                DataTable dtAdvance = new DataTable();
                                dtAdvance.Columns.Add("studentid", typeof(int));
                                dtAdvance.Columns.Add("inyearid", typeof(byte));
                                dtAdvance.Columns.Add("revenueid", typeof(byte));
                                dtAdvance.Columns.Add("amount", typeof(double));

                                foreach (DataRow drSheet in dtSheet.Rows)
                                {
                                    studentid = drSheet["rollno"].ToString().Trim();
                                    if (studentid != string.Empty)
                                    {
                                        drr = dtStudents.Select("rollno='" + studentid.Replace("'", "''") + "'");
                                        if (drr.Length > 0)
                                        {
                                            int existingStudentId = Convert.ToInt32(drr[0]["studentid"]);
                                            short courseId = Convert.ToInt16(drr[0]["cid"]);
                                            int yearId = 0;
                                            // A year that does not parse becomes 0 and is looked
                                            // up as slno 0.
                                            int.TryParse(drSheet["year"].ToString(), out year);
                                            DataRow[] drYears = dtYears.Select("courseid=" + courseId + " and slno=" + year);
                                            if (drYears.Length > 0)
                                            {
                                                yearId = Convert.ToInt32(drYears[0]["yearid"]);
                                                l = 0;
                                                for (int col = 3; col < colCnt; col++)
                                                {
                                                    if (drSheet[col] != DBNull.Value)
                                                    {
                                                        double amount = 0;
                                                        if (double.TryParse(drSheet[col].ToString(), out amount))
                                                        {
                                                            drr = dtFees.Select("studentid=" + existingStudentId + " and revenueid=" + revids[l] + " and yearid=" + yearId);
                                                            DataRow dr = null;
                                                            // Unlike the first import, a missing fee row is
                                                            // created in dtFees and an existing one is edited in
                                                            // place, so dtFees ends up holding both the loaded
                                                            // and the imported fees.
                                                            if (drr.Length == 0)
                                                            {
                                                                dr = dtFees.NewRow();
                                                            }
                                                            else
                                                            {
                                                                dr = drr[0];
                                                            }
                                                            dr["studentid"] = existingStudentId;
                                                            dr["revenueid"] = revids[l];
                                                            // A negative amount is stored as 0 in the fee row.
                                                            // For example, -500 gives amount and actualamount of
                                                            // 0 here and an advance of 500 below.
                                                            dr["amount"] = (amount > 0 ? amount : 0);
                                                            dr["actualamount"] = (amount > 0 ? amount : 0);
                                                            dr["yearid"] = yearId;
                                                            // Only a new row needs adding; an edited row is
                                                            // already in dtFees.
                                                            if (drr.Length == 0)
                                                            {
                                                                dtFees.Rows.Add(dr);
                                                            }

                                                            // The advance row stores the positive value, 0 -
                                                            // amount, against the student, fee type and year.
                                                            if (amount < 0)
                                                            {
                                                                dr = dtAdvance.NewRow();
                                                                dr["studentid"] = existingStudentId;
                                                                dr["inyearid"] = yearId;
                                                                dr["revenueid"] = revids[l];
                                                                dr["amount"] = 0 - amount;
                                                                dtAdvance.Rows.Add(dr);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sbError.Append("<tr><td align='left'>Please enter valid amount to Roll.No " + studentid + ", " + fees[l] + " </td></tr>");
                                                            isValid = false;
                                                        }
                                                    }
                                                    l++;
                                                }
                                            }
                                            else
                                            {
                                                sbError.Append("<tr><td align='left'>Invalid year to Roll.No " + studentid + " </td></tr>");
                                                isValid = false;
                                            }
                                        }
                                        else
                                        {
                                            sbError.Append("<tr><td align='left'>Roll.No " + studentid + " doesn't exist in database</td></tr>");
                                            isValid = false;
                                        }
                                    }
                                }
                                // After AcceptChanges every row in dtFees is Unchanged, so the
                                // data layer receives the full table with no row state marking
                                // which rows are new or edited.
                                dtFees.AcceptChanges();
                                if (isValid)
                                {
                                    // This overload takes the full fee table and the advances
                                    // together. An empty reply means success.
                                    string resp = objAdmin.ImportCommittedFees(dtFees, dtAdvance);
                                    if (resp != string.Empty)
                                    {
                                        sbError.Append("<tr><td align='left'>Final error :" + resp + "</td></tr>");
                                    }
                                    else
                                    {
                                        sbError.Append("<tr><td align='left'>Commited fees are imported successfully..</td></tr>");
                                    }
                                }
                            }
                            else
                            {
                                sbError.Append("<tr><td  align='left'>Sorry database error...</td></tr>");
                            }
                        }
                        else
                        {
                            sbError.Append("<tr><td align='left' >No data in excel sheet</td></tr>");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sbError.Append("<tr><td align='left'>Error:Roll.No:" + studentid + ", Year:" + year + "=>" + ex.Message + "</td></tr>");
            }
            finally
            {
                // As in the first import, the uploaded file is deleted whether or not the import
                // succeeded.
                oledbConn.Close();
                try
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch (Exception excep)
                {
                    sbError.Append("<tr><td align='left'>Error when file delete " + excep.Message + "</td></tr>");
                }
            }
        }
        sbError.Append("</table>");
        return sbError.ToString();
    }

    #endregion
}
