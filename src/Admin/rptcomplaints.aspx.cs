/*
 * Builds a complaints and suggestions register as one HTML string for client script. Page_Load
 * registers this class and AjaxGeneral with the Ajax library so the page's script can call
 * ShowRegister. ShowRegister converts both date strings with General.DateConversion, moves the end
 * date one day later, loads a data set from CAPAdminDAL and writes up to four tables: employee
 * complaints, student complaints, employee suggestions and student suggestions. Rows are split by
 * a PostedBy value of 'E' or 'S', and every database value passes through Encode before it enters
 * the markup.
 */
using System.Data;
using System.Text;
using NsCAPDAL;
public class Admin_rptcomplaints : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Admin_rptcomplaints));
        Ajax.Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }

    [Ajax.AjaxMethod()]
    public string ShowRegister(string fromDate, string toDate)
    {
        StringBuilder sbReport = new StringBuilder();
        // The converted strings must be text that DateTime.Parse accepts under the server culture,
        // or the Parse below throws FormatException.
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);
        System.DateTime toDT = System.DateTime.Parse(toDate);
        // The end date moves forward one day and is rewritten in dd-MMM-yyyy form, that is, day,
        // abbreviated month name and four-digit year, before it goes to the data layer.
        toDate = toDT.AddDays(1).ToString("dd-MMM-yyyy");
        CAPAdminDAL dalAdmin = new CAPAdminDAL();
        DataSet allDS = dalAdmin.GetAllCompalintsAndSuggestions(fromDate, toDate);
        // Both table 0 and table 1 are read below, so fewer than two tables, or a null set, makes
        // the method return an empty string.
        if (allDS != null && allDS.Tables.Count > 1)
        {
            sbReport.Append("<div style='background-color:White' id='tblReport'>");
            sbReport.Append(General.ReportHead("COMPLAINTS/SUGGESTIONS REGISTER"));
            DataTable complaintsDT = allDS.Tables[0];
            DataTable suggestionsDT = allDS.Tables[1];
            // The first section printed uses this starting value of 1, and each later section
            // resets the counter to 1, so every table is numbered on its own.
            int slNo = 1;
            bool recordFound = false;
            if (complaintsDT.Rows.Count > 0)
            {
                // Set as soon as the table has any rows, even when none has PostedBy 'E' or 'S';
                // the utility buttons can therefore appear with no section written.
                recordFound = true;
                DataRow[] rowArr = complaintsDT.Select("PostedBy='E'");
                if (rowArr.Length > 0)
                {
                    sbReport.Append("<table width='100%' class='reportTable' border='1px'>");
                    // The colspan of 6 matches the six employee columns; the student tables have
                    // five columns and use colspan 5.
                    sbReport.Append("<tr class='reportHeading1'><td align='left' colspan='6'>EMPLOYEES COMPLAINTS</td></tr>");
                    sbReport.Append("<tr class='reportHeading2'' align='left'>");
                    sbReport.Append("<td style='width:5%'>Sl.No</td>");
                    sbReport.Append("<td style='width:10%'>E.Code</td>");
                    sbReport.Append("<td style='width:25%'>E.Name</td>");
                    sbReport.Append("<td style='width:10%'>Date</td>");
                    sbReport.Append("<td style='width:20%'>Department</td>");
                    sbReport.Append("<td>Complaint</td>");
                    sbReport.Append("</tr>");
                    foreach (DataRow dr in rowArr)
                    {

                        sbReport.Append("<tr class='reportData1' align='left'>");
                        // With three employee complaints, the rows are numbered 1, 2 and 3, and a
                        // following student section starts again at 1.
                        sbReport.Append("<td>" + slNo + "</td>");
                        sbReport.Append("<td>" + Encode(dr["Code"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PersonName"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PostedOn"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["DeptName"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["StrDescription"]) + "</td>");
                        sbReport.Append("</tr>");
                        slNo = slNo + 1;
                    }
                    sbReport.Append("</table>");
                }
                rowArr = complaintsDT.Select("PostedBy='S'");
                if (rowArr.Length > 0)
                {
                    slNo = 1;
                    // The line break is written even when no table came before it, as happens when
                    // there are no employee complaints.
                    sbReport.Append("<br/><table width='100%' class='reportTable' border='1px'>");
                    sbReport.Append("<tr class='reportHeading1'><td align='left' colspan='5'>STUDENTS COMPLAINTS</td></tr>");
                    sbReport.Append("<tr class='reportHeading2' align='left'>");
                    sbReport.Append("<td style='width:5%'>Sl.No</td>");
                    sbReport.Append("<td style='width:15%'>Roll.No</td>");
                    sbReport.Append("<td style='width:30%'>Student.Name</td>");
                    sbReport.Append("<td style='width:10%'>Date</td>");
                    sbReport.Append("<td>Complaint</td>");
                    sbReport.Append("</tr>");
                    foreach (DataRow dr in rowArr)
                    {
                        sbReport.Append("<tr class='reportData1' align='left'>");
                        sbReport.Append("<td>" + slNo + "</td>");
                        sbReport.Append("<td>" + Encode(dr["Code"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PersonName"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PostedOn"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["StrDescription"]) + "</td>");
                        sbReport.Append("</tr>");
                        slNo = slNo + 1;
                    }
                    sbReport.Append("</table>");
                }
            }
            if (suggestionsDT.Rows.Count > 0)
            {
                recordFound = true;
                // Suggestions follow the same 'E' then 'S' split and the same column layouts as
                // complaints, with a Suggestion column in place of Complaint.
                DataRow[] rowArr = suggestionsDT.Select("PostedBy='E'");
                if (rowArr.Length > 0)
                {
                    slNo = 1;
                    sbReport.Append("<br/><table width='100%' class='reportTable' border='1px'>");
                    sbReport.Append("<tr class='reportHeading1'><td align='left' colspan='6'>EMPLOYEES SUGGESTIONS</td></tr>");
                    sbReport.Append("<tr class='reportHeading2' align='left'>");
                    sbReport.Append("<td style='width:5%'>Sl.No</td>");
                    sbReport.Append("<td style='width:10%'>E.Code</td>");
                    sbReport.Append("<td style='width:25%'>E.Name</td>");
                    sbReport.Append("<td style='width:10%'>Date</td>");
                    sbReport.Append("<td style='width:20%'>Department</td>");
                    sbReport.Append("<td>Suggestion</td>");
                    sbReport.Append("</tr>");
                    foreach (DataRow dr in rowArr)
                    {
                        sbReport.Append("<tr class='reportData1' align='left'>");
                        sbReport.Append("<td>" + slNo + "</td>");
                        sbReport.Append("<td>" + Encode(dr["Code"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PersonName"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PostedOn"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["DeptName"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["StrDescription"]) + "</td>");
                        sbReport.Append("</tr>");
                        slNo = slNo + 1;
                    }
                    sbReport.Append("</table>");
                }
                rowArr = suggestionsDT.Select("PostedBy='S'");
                if (rowArr.Length > 0)
                {
                    slNo = 1;
                    sbReport.Append("<br/><table width='100%' class='reportTable' border='1px'>");
                    sbReport.Append("<tr class='reportHeading1'><td align='left' colspan='5'>STUDENTS SUGGESTIONS</td></tr>");
                    sbReport.Append("<tr class='reportHeading2' align='left'>");
                    sbReport.Append("<td style='width:5%'>Sl.No</td>");
                    sbReport.Append("<td style='width:15%'>Roll.No</td>");
                    sbReport.Append("<td style='width:30%'>Student.Name</td>");
                    sbReport.Append("<td style='width:10%'>Date</td>");
                    sbReport.Append("<td>Suggestion</td>");
                    sbReport.Append("</tr>");
                    foreach (DataRow dr in rowArr)
                    {
                        sbReport.Append("<tr class='reportData1' align='left'>");
                        sbReport.Append("<td>" + slNo + "</td>");
                        sbReport.Append("<td>" + Encode(dr["Code"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PersonName"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["PostedOn"]) + "</td>");
                        sbReport.Append("<td>" + Encode(dr["StrDescription"]) + "</td>");
                        sbReport.Append("</tr>");
                        slNo = slNo + 1;
                    }
                    sbReport.Append("</table>");
                }
            }
            // The wrapper div and report heading are written whenever two tables came back, even
            // if both were empty.
            sbReport.Append("</div>");
            if (recordFound)
            {
                // Added only when at least one table had rows; the second argument is a script
                // string that empties divReport and calls ResizeIFrame.
                sbReport.Append(General.AppendUtilityButtons(true, "divReport.innerHTML='';ResizeIFrame();"));
            }
        }
        return sbReport.ToString();
    }

    /// <summary>
    /// A database NULL in a DataRow field is DBNull.Value, whose ToString is empty, so such cells
    /// render blank; other values, dates included, use their default ToString before HTML encoding.
    /// </summary>
    private static string Encode(object value)
    {
        return System.Web.HttpUtility.HtmlEncode(value.ToString());
    }
}
