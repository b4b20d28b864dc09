/*
 * Renders an academic calendar report as HTML for an Ajax call. It requires a session LevelId,
 * then fetches calendar rows for one course and year and derives the distinct semesters from them.
 * It walks the client's course list in order, printing a heading for each semester followed by its
 * rows sorted by start date. Data-layer errors become a styled message, and a missing session
 * returns just "SE".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Ajax;

public partial class Admin_rptacademiccalender : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Admin_rptacademiccalender));
    }

    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string ShowAcademicCalenderReport(int academicyear, int courseid, int[] arrcourseid, string[] arrcoursename)
    {
        StringBuilder sb = new StringBuilder();

        // Without LevelId the reply is the bare text "SE" rather than HTML.
        if (Session["LevelId"] != null)
        {
            NsCAPDAL.CAPAdminDAL objAdmin = new NsCAPDAL.CAPAdminDAL();
            string errorMessage = "";
            // The data layer reports failure through errorMessage, and the table is built only
            // when that message comes back empty.
            DataTable dtAc = objAdmin.GetAcademicCalenderReport(courseid, academicyear, ref errorMessage);
            if (errorMessage == "")
            {
                if (dtAc.Rows.Count > 0)
                {                 
                    // Produces the distinct courseid, semesterid, semestername and batch
                    // combinations, one per semester heading. A semester with two batch values
                    // gets two headings, each listing every row of that semesterid.
                    DataTable dtsems = dtAc.DefaultView.ToTable(true, new string[] { "courseid", "semesterid", "semestername", "batch" });

                    sb.Append("<div id='tblReport' style='background-color:White'>");
                    sb.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
                    // An academicyear of 0 titles the present calendar; any other value is
                    // appended after "AY-".
                    sb.Append("<tr><td>" + General.ReportHead((academicyear == 0) ? "PRESENT ACADEMIC CALENDER" : "ACADEMIC CALENDER FOR THE AY-" + academicyear) + "</td></tr>");
                    sb.Append("<tr><td>&nbsp;</td></tr>");
                    sb.Append("<tr><td valign='top'>");
                    sb.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                    sb.Append("<tr class='reportHeading2WithBackground'>");
                    sb.Append("<td align='center' class='headcellBorder'>S.No</td>");
                    sb.Append("<td align='left' class='headcellBorder'>Description</td>");
                    sb.Append("<td align='center' class='headcellBorder'>Start Date</td>");
                    sb.Append("<td align='center' class='headcellBorder'>End Date</td>");
                    sb.Append("</tr>");
                    // Courses are laid out in arrcourseid order, and an id with no semesters in
                    // the data adds no rows. Within a course, semesters sort by semesterid.
                    for (int c = 0; c < arrcourseid.Length; c++)
                    {                        
                        DataRow[] drsem = dtsems.Select("courseid=" + arrcourseid[c], "semesterid");
                        foreach(DataRow drs in drsem)
                        {
                            sb.Append("<tr><td align='left' colspan='4' class='cellBorder'><b>" + drs["semestername"].ToString() + "</b></td></tr>");

                            // Rows are matched on semesterid alone and sorted by start date, and
                            // sno restarts at 1 for each semester.
                            DataRow[] drs1 = dtAc.Select("semesterid=" + drs["semesterid"].ToString(), "startdate");
                            int sno = 1;
                            foreach(DataRow dr in drs1)
                            {
                                sb.Append("<tr>");
                                sb.Append("<td class='cellBorder' align='center'>" + sno + "</td>");
                                sb.Append("<td class='cellBorder' align='left'>" + dr["instructiondescription"].ToString() + "</td>");
                                sb.Append("<td class='cellBorder' align='center'>" + General.IndianDateFormat(Convert.ToDateTime(dr["startdate"])) + " </td>");
                                sb.Append("<td class='cellBorder' align='center'>" + General.IndianDateFormat(Convert.ToDateTime(dr["enddate"])) + " </td>");
                                sb.Append("</tr>");
                                sno++;
                            }
                        }                       
                    }
                    sb.Append("</table>");
                    sb.Append("</td></tr>");
                    sb.Append("</table>");
                    // Closes the report and adds the utility buttons, passing a script that clears
                    // #divreport and resizes the frame.
                    sb.Append("</div></br>" + General.AppendUtilityButtons(true, "$('#divreport').html('');ResizeIFrame();"));
                }
                else
                {
                    sb.Append("<span class='style24'>No data found</span>");
                }
            }
            else
            {
                sb.Append("<span class='style24'>" + errorMessage + "</span>");
            }
        }
        else
        {
            sb.Append("SE");
        }

        return sb.ToString();
    }
}
