/*
 * Maintains credit counts for pairs of semesters within a course. On the first request the course
 * dropdown is bound with no placeholder, a change triggers _fillSemesters, and the body onload
 * handler is set when the master page has a MasterBody control. FillSemesters returns one HTML
 * fragment with a hidden entry form and a table of existing entries. The form's From and To lists
 * are built from the course's semesters. Each entry's semester ids are turned back into names
 * using that same semester table. SaveCredits and DeleteCredits identify an entry by course,
 * from-semester and to-semester and pass it to CAPAdminDAL.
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
using System.Data.Common;
using NsCAPDAL;
using System.Data.SqlClient;
using System.Data.SqlTypes;
public class Admin_credits : System.Web.UI.Page
{
    protected DropDownList ddlCourse;
    CAPAdminDAL objDal;
    protected void Page_Load(object sender, EventArgs e)
    {

            Ajax.Utility.RegisterTypeForAjax(typeof(Admin_credits));
            if (!IsPostBack)
            {
                objDal = new CAPAdminDAL();
                ddlCourse.DataTextField = "CourseName";
                ddlCourse.DataValueField = "CourseId";
                // Indexes table 0 directly, so GetCourses must return at least one table here.
                ddlCourse.DataSource = objDal.GetCourses(false)[0];
                ddlCourse.DataBind();
                ddlCourse.Attributes.Add("onchange", "_fillSemesters()");
                 HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
                // The onload handler is added only when the master page has a MasterBody control;
                // otherwise the page loads without it.
                if (body != null)
                {
                    body.Attributes.Add("onload", "_onBodyLoad()");
                }
            }
        

    }
    [Ajax.AjaxMethod()]
    public string FillSemesters(int CourseId,bool AllowEdit, bool AllowDelete)
    {
        objDal = new CAPAdminDAL();
        StringBuilder sb = new StringBuilder();
        StringBuilder sbSems = new StringBuilder();
        DataSet ds = objDal.GetCredits(CourseId);
        if (ds != null)
        {
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count > 0)
            {
                sb.Append("<div id='divnew' style='display:none'>");
                sb.Append("<table width='100%' class='popupTable' id='tblNew' cellpadding='2' cellspacing='0' >");
                sb.Append("<tr class='gvHeaderStyle'><td style='width:50%' align='center'>From</td><td style='width:50%' align='center'>To</td></tr>");
                foreach (DataRow dr in dt.Rows)
                {
                    // Built once and reused for both lists, so From and To offer the same
                    // semesters in the same order.
                    sbSems.Append("<option value='" + HttpUtility.HtmlEncode(dr["SemesterId"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["SemesterName"].ToString()) + "</option>");
                }
                sb.Append("<tr>");
                sb.Append("<td align='center'><select id='ddlFrom'><option value='0'>-Select-</option>"+ sbSems.ToString() +"</td>");
                sb.Append("<td align='center'><select id='ddlTo'><option value='0'>-Select-</option>" + sbSems.ToString() + "</td>");
                sb.Append("</tr>");
                sb.Append("<tr><td align='right'>No.of Credits</td><td><input type='text' id='txtCredits'/></td></tr>");
                sb.Append("<tr>");
                sb.Append("<td colspan='2' align='center'><input type='button' value='Save' id='btnSave' class='buttonStyle' onclick='_onSaveClick()'/></td>");
                sb.Append("</tr>");
                sb.Append("</table>");
                sb.Append("</div>");
                DataTable SemCredits = ds.Tables[1];
                if (SemCredits.Rows.Count > 0)
                {
                    sb.Append("<table width='90%' class='popupTable' cellpadding='2' cellspacing='0' id='tblCredits'>");
                    sb.Append("<tr class='gvHeaderStyle'>");
                    sb.Append("<td >From</td>");
                    sb.Append("<td >To</td>");
                    sb.Append("<td align='right'>Credits</td>");
                    sb.Append("<td></td>");
                    sb.Append("<td></td>");
                    sb.Append("<td style='display:none'></td>");
                    sb.Append("</tr>");
                    // One-based row number passed to the edit and delete handlers. As a byte it
                    // counts 1 to 255 before wrapping to 0.
                    byte i = 1;
                    foreach (DataRow dr in SemCredits.Rows)
                    {
                        string FromSemName = "";
                        string ToSemName = "";
                        // Looks up the semester name by id in the first table. With FromSemester 3
                        // the filter is "SemesterId=3". An id with no match leaves the cell blank.
                        DataRow[] drSems = dt.Select("SemesterId=" + dr["FromSemester"].ToString());
                        if (drSems.Length > 0)
                        {
                            FromSemName = drSems[0]["SemesterName"].ToString();
                        }
                        drSems = dt.Select("SemesterId=" + dr["ToSemester"].ToString());
                        if (drSems.Length > 0)
                        {
                            ToSemName = drSems[0]["SemesterName"].ToString();
                        }
                        sb.Append("<tr>");
                        sb.Append("<td>" + HttpUtility.HtmlEncode(FromSemName) + "</td>");
                        sb.Append("<td>" + HttpUtility.HtmlEncode(ToSemName) + "</td>");
                        sb.Append("<td align='right'>" + dr["NoOfCredits"].ToString() + "</td>");
                        sb.Append("<td align='center'><span class='spanLink' onclick='_onEditClick(" + i.ToString() + ")' style='display:"+ (AllowEdit ? "block" :"none") +"'>Edit</span></td>");
                        sb.Append("<td><span class='spanLink' onclick='_onDeleteClick(" + i + ")' style='display:"+ (AllowDelete ? "block" :"none") +"'>Delete</span></td>");
                        // The hidden cell holds the raw id pair, e.g. "3|5", which together with
                        // the course identifies the entry that SaveCredits and DeleteCredits act
                        // on.
                        sb.Append("<td style='display:none' align='center'>" + dr["FromSemester"].ToString() + "|" + dr["ToSemester"].ToString() + "</td></tr>");
                        i++;

                    }
                    sb.Append("</table>");
                }
            }
        }
        return sb.ToString();

    }

    [Ajax.AjaxMethod()]
    public string SaveCredits(int CourseId, int FromSemester, int ToSemester, int NoOfCredits, string Mode)
    {
        objDal = new CAPAdminDAL();
      return   objDal.InsertUpdateCredits(CourseId, FromSemester, ToSemester, NoOfCredits, char.Parse(Mode));
       
    }
     [Ajax.AjaxMethod()]
    public string DeleteCredits(int CourseId, int FromSemester, int ToSemester)
    {
        objDal = new CAPAdminDAL();
        return objDal.DeleteCredits(CourseId, FromSemester,ToSemester);

    }
}
