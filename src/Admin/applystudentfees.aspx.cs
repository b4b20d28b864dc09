/*
 * Admin page for choosing a course, batch and year, viewing the fee due dates set for them, and
 * applying the fee types the user ticks. On the first request, Page_Load fills the course list and
 * ten batch years and hooks up client script. The Ajax methods LoadYears, ShowFees and ApplyFees
 * answer client script with HTML fragments or a data-layer result. Each Ajax method creates its
 * own CAPAdminDAL before using it, so no state carries from one call to the next.
 */
using System;
using System.Data;
using Ajax;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Admin_applystudentfees : System.Web.UI.Page
{
    /// <summary>
    /// Every method that uses this field assigns it first, so it never carries state between
    /// requests.
    /// </summary>
    NsCAPDAL.CAPAdminDAL objAdmin;
    protected DropDownList ddlCourse;
    protected DropDownList ddlBatch;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every load, postbacks included, so client script can call the methods
        // marked AjaxMethod.
        Utility.RegisterTypeForAjax(typeof(Admin_applystudentfees));

        if (!IsPostBack)
        {
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
            {
                body.Attributes.Add("onload", "_onBodyLoad()");
            }

            objAdmin = new NsCAPDAL.CAPAdminDAL();
            ddlCourse.DataTextField = "CourseName";
            ddlCourse.DataValueField = "CourseId";
            // Only the first table returned by GetCourses(false) is bound.
            ddlCourse.DataSource = objAdmin.GetCourses(false)[0];
            ddlCourse.DataBind();
            // Changing the course runs _fillYears, which is where the year list comes from.
            ddlCourse.Attributes.Add("onchange", "_fillYears(this)");

            // The batch list holds the current year in Indian time and the nine years before it,
            // newest first; for a year Y it gives Y, Y-1 … Y-9.
            int year = General.ConvertUTCTimeToIndianTime().Year;
            for (int i = 1; i <= 10; i++)
            {
                ddlBatch.Items.Add(new ListItem(year.ToString(), year.ToString()));
                year--;
            }
        }
    }

    [AjaxMethod]
    public string LoadYears(int courseId)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        StringBuilder sb = new StringBuilder();
        DataTable dt = objAdmin.GetYearsByCourseId(courseId);
        // The select has id ddlYear, and value 0 stands for no choice. Changing it clears #divFees
        // and resizes the frame, so the fee table for the previous year does not stay on screen.
        sb.Append("<select id='ddlYear' style = 'width:25%' onchange=\"$('#divFees').html('');ResizeIFrame();\"><option value='0'>-Select-</option>");

        foreach (DataRow dr in dt.Rows)
        {
            sb.Append("<option value='" + dr["YearId"].ToString() + "'>" + dr["YearName"].ToString() + "</option>");
        }
        sb.Append("</select>");
        return sb.ToString();
    }

    [AjaxMethod]
    public string ShowFees(int courseId, int batch, int yearId)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        DataTable dt = objAdmin.GetFeeDueDates(courseId, batch, yearId);
        if (dt != null)
        {
            // Only rows whose ParentId is null become table rows; child rows are never shown.
            DataRow[] drs = dt.Select("ParentId Is Null");
            if (drs.Length > 0)
            {
                sb.Append("<table width='90%' class='popupTable' cellspacing='0' cellpadding='0' id='tblFees'>");
                sb.Append("<tr class='gvHeaderStyle' align='left'>");
                sb.Append("<td>Sl.No</td>");
                sb.Append("<td><input type='checkbox' onclick=\"OnClickHeaderCheckBox('tblFees',1,this);_onRowCBClick('H')\"/></td>");
                sb.Append("<td>Fee Type</td>");
                sb.Append("<td>Seat Type</td><td>Admission Type</td>");
                sb.Append("<td>Due Date<br/>(dd/MM/yyyy)</td>");
                sb.Append("</tr>");

                int count = 1;
                foreach (DataRow dr in drs)
                {
                    string admnType = dr["AdmissionType"].ToString();
                    // One-letter admission codes are turned into labels; any other value is shown
                    // as it is.
                    if (admnType == "A")
                    {
                        admnType = "All";
                    }
                    else if (admnType == "D")
                    {
                        admnType = "Direct";
                    }
                    else if (admnType == "L")
                    {
                        admnType = "Lateral";
                    }

                    string seatType = dr["SeatType"].ToString();
                    // An empty seat type means the fee applies to every seat type.
                    if (seatType == "")
                    {
                        seatType = "All SEAT TYPES";
                    }

                    sb.Append("<tr align='left'>");
                    sb.Append("<td>" + count + "</td>");
                    // The checkbox title carries the FeeTypeId, so client script can tell which
                    // fee types are ticked.
                    sb.Append("<td><input type='checkbox' onclick=\"_onRowCBClick('R')\" title='" + dr["FeeTypeId"].ToString() + "'/></td>");
                    sb.Append("<td>" + dr["RevenueName"].ToString() + "</td>");
                    sb.Append("<td>" + seatType + "</td>");
                    sb.Append("<td>" + admnType + "</td>");
                    sb.Append("<td><input type='text' value='" + dr["DueDate"].ToString() + "' disabled=disabled' /></td>");
                    sb.Append("</tr>");
                    count++;
                }
                sb.Append("<tr><td colspan='4' align='right'><input type='button' value='Save' class='buttonStyle' onclick='_onSaveClick()'/></td>");
                sb.Append("<td align='left' colspan='3'><input type='button' value='Cancel' class='buttonStyle' onclick=\"$('#divFees').html('');ResizeIFrame();\"/></td></tr>");
                sb.Append("</table>");
            }
            else
            {
                // Fees loaded without error but no top-level rows.
                sb.Append("<span class='style24'>No fees have been set for selected course, batch and year !</span>");
            }
        }
        else
        {
            // A null table from the data layer is treated as a database failure.
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return sb.ToString();
    }

    [AjaxMethod]
    public string ApplyFees(int courseId, int batch, int yearId, int[] arrfeeTypeId, string[] arrdueDates, int acadamicyear)
    {
        // Values must fit these column types: byte for course and year, Int16 for fee type.
        DataTable dtFees = new DataTable();
        dtFees.Columns.Add("CourseID", typeof(byte));
        dtFees.Columns.Add("YearID", typeof(byte));
        dtFees.Columns.Add("FeeTypeID", typeof(Int16));
        dtFees.Columns.Add("DueDate", typeof(DateTime));

        StringBuilder feeids = new StringBuilder();
        for (int i = 0; i < arrfeeTypeId.Length; i++)
        {
            // Ids of zero or less are skipped. arrdueDates is read at the same index, so it must
            // be at least as long as arrfeeTypeId.
            if (arrfeeTypeId[i] > 0)
            {
                DataRow dr = dtFees.NewRow();
                dr["CourseID"] = courseId;
                dr["YearID"] = yearId;
                dr["FeeTypeID"] = arrfeeTypeId[i];
                // A "-" due date leaves DueDate as DBNull.
                if (arrdueDates[i] != "-")
                {
                    arrdueDates[i] = General.DateConversion(arrdueDates[i]);
                    dr["DueDate"] = arrdueDates[i];
                }
                dtFees.Rows.Add(dr);
                feeids.Append(arrfeeTypeId[i] + ",");
            }
        }
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        // The list always ends in "0". For example, ids 3 and 7 give "3,7,0", and no selected ids
        // gives just "0".
        feeids.Append("0");
        // The data layer's string result goes straight back to client script.
        return objAdmin.ApplyStudentsFees(courseId, yearId, batch, dtFees, feeids.ToString(), acadamicyear);
    }
}
