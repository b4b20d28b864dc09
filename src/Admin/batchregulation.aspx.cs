/*
 * Lets an admin view and edit marks limits for each subject type of a course under a chosen
 * regulation, using Ajax methods called from page script. On first load the course list is bound
 * with a leading placeholder, and changing it runs the client function fillRegulations.
 * ShowRegulations returns the regulation list as markup. GetMaxMarks builds an editable grid of
 * internal, external and pass marks. SaveMaxMarks turns the arrays posted back from that grid into
 * a DataTable and hands it to the data layer. Each Ajax method creates its own data-layer object
 * rather than reusing one from page load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using Ajax;
using System.Text;

public partial class Admin_batchregulation : System.Web.UI.Page
{
    protected DropDownList ddlCourse;
    /// <summary>
    /// Assigned anew inside each method that uses it rather than kept between calls.
    /// </summary>
    CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registered on every request, postbacks included, not only on the first load.
        Utility.RegisterTypeForAjax(typeof(Admin_batchregulation));
        if (!IsPostBack)
        {
            objAdmin = new CAPAdminDAL();
            // Only the first table of the collection returned by GetCourses is bound.
            DataTable dtCourses = objAdmin.GetCourses(false)[0];
            // A row with CourseId 0 is inserted at index 0 as the placeholder, so the list opens
            // on "-Select Course-" and the value 0 means no course chosen.
            DataRow drNew = dtCourses.NewRow();
            drNew["CourseId"] = 0;
            drNew["CourseName"]="-Select Course-";
            dtCourses.Rows.InsertAt(drNew,0);
            ddlCourse.DataTextField = "CourseName";
            ddlCourse.DataValueField = "CourseId";
            ddlCourse.DataSource = dtCourses;
            ddlCourse.DataBind();
            ddlCourse.Attributes.Add("onchange", "fillRegulations()");
        }
    }
    [Ajax.AjaxMethod]
    public string ShowRegulations(int courseId)
    {
        General genObj = new General();
        // Value "0" and its text form the placeholder option of the regulation list, whose change
        // handler is set to the client function fillMaxMarks.
        return genObj.FillRegulations(courseId, "0", "-Select Regulation-", "fillMaxMarks()");
    }
    [AjaxMethod]
    public string GetMaxMarks(int courseId, string regulation)
    {
        StringBuilder sbHtml = new StringBuilder();
        // The two arrays are parallel: the code at index i is the subject type stored in the data
        // and the same index of arrSubTypeDesc is its label, so both must keep the same length and
        // order.
        char[] arrSubType = { 'T', 'L', 'P', 'M', 'V', 'S', 'Z' };
        string[] arrSubTypeDesc = { "Theory", "Lab", "Project", "Mini-Project", "Viva", "Seminar", "Elective" };
        objAdmin = new CAPAdminDAL();
        DataTable dtMaxMarks =  objAdmin.GetRegulationMaxMarks(courseId, regulation);
        // A null table yields an empty string, while a table with no rows still yields the full
        // grid with every input blank.
        if (dtMaxMarks != null)
        {
            sbHtml.Append("<table width='75%' class='popupTable' cellpadding='2' cellspacing='0' id='tblMarks'>");
            sbHtml.Append("<tr class='gvHeaderStyle'>");
            sbHtml.Append("<td align='center'>Subject Type</td>");
            sbHtml.Append("<td colspan='4'>Marks</td>");
            sbHtml.Append("</tr>");
            sbHtml.Append("<tr class='gvHeaderStyle'><td></td>");
            sbHtml.Append("<td>Internal</td>");
            sbHtml.Append("<td>External</td>");
            sbHtml.Append("<td>External Pass</td>");
            sbHtml.Append("<td>Total Pass</td>");
            sbHtml.Append("</tr>");
            // One row is emitted per subject type in array order, whether or not the regulation
            // has stored marks for it, and each row's name attribute carries the type code.
            for (int i = 0; i < arrSubType.Length; i++)
            {
                sbHtml.Append("<tr name='" + arrSubType[i].ToString() + "'>");
                sbHtml.Append("<td align='left'><b>" + arrSubTypeDesc[i] + "</b></td>");
                // The filter matches rows whose SubjectType equals the code, e.g. 'L' selects the
                // Lab row; if several match, only the first is shown.
                DataRow[] range = dtMaxMarks.Select("SubjectType='" + arrSubType[i] + "'");
                if (range.Length > 0)
                {
                    // Only the Internal input carries the validate keypress handler.
                    sbHtml.Append("<td><input type='text' onkeypress='validate(event)' value='" + range[0]["IntMarks"].ToString() + "' style='width:50px;text-align:center'/></td>");
                    sbHtml.Append("<td><input type='text' value='" + range[0]["ExtMarks"].ToString() + "' style='width:50px;text-align:center'/></td>");
                    sbHtml.Append("<td><input type='text' value='" + range[0]["ExternalPass"].ToString() + "' style='width:50px;text-align:center'/></td>");
                    sbHtml.Append("<td><input type='text' value='" + range[0]["TotalPassMarks"].ToString() + "' style='width:50px;text-align:center'/></td>");
                }
                else
                {
                    // With no stored row for this type, four empty inputs keep the column layout
                    // intact.
                    sbHtml.Append("<td><input type='text' style='width:50px;text-align:center' /></td>");
                    sbHtml.Append("<td><input type='text' style='width:50px;text-align:center'/></td>");
                    sbHtml.Append("<td><input type='text' style='width:50px;text-align:center' /></td>");
                    sbHtml.Append("<td><input type='text' style='width:50px;text-align:center'/></td>");
                }
                sbHtml.Append("</tr>");
            }
            sbHtml.Append("</table>");
        }
        return sbHtml.ToString();
    }

    [AjaxMethod]
    public string SaveMaxMarks(int courseId, string regulation, string[] arrSubType, int[] arrIMarks, int[] arrEMarks,int[] arrEPass,int[] arrTotalPass)
    {
        DataTable dtMarks = new DataTable();
        // The column types are narrower than the parameters: CourseId is a byte and the marks are
        // short, so a courseId over 255 or a mark over 32767 fails when it is set into the row.
        dtMarks.Columns.Add("CourseId", typeof(byte));
        dtMarks.Columns.Add("Regulation", typeof(string));
        // SubjectType is a char column, so each string in arrSubType must convert to a single
        // character.
        dtMarks.Columns.Add("SubjectType", typeof(char));
        dtMarks.Columns.Add("IntMarks", typeof(short));
        dtMarks.Columns.Add("ExtMarks", typeof(short));
        dtMarks.Columns.Add("ExternalPass", typeof(short));
        dtMarks.Columns.Add("TotalPassMarks", typeof(short));
        for (int i = 0; i < arrSubType.Length; i++)
        {
            DataRow drNew = dtMarks.NewRow();
            drNew["CourseId"] = courseId;
            drNew["Regulation"] = regulation;
            drNew["SubjectType"] = arrSubType[i];
            drNew["IntMarks"] = arrIMarks[i];
            drNew["ExtMarks"] = arrEMarks[i];
            drNew["ExternalPass"] = arrEPass[i];
            drNew["TotalPassMarks"] = arrTotalPass[i];
            dtMarks.Rows.Add(drNew);
        }
        objAdmin = new CAPAdminDAL();
        // Course and regulation go to the data layer both as arguments and inside every row, and
        // its string result is returned unchanged.
        return objAdmin.SaveRegulationMaxMarks(courseId, regulation, dtMarks);
    }
}
