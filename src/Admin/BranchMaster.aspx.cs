/*
 * Runs the admin page for branches within courses. On the first request it fills the course
 * dropdown, with a placeholder, and the department dropdown, then wires the client handlers for
 * course change and body load. After that the browser does the work through Ajax calls.
 * GetExistsBranches returns an HTML table of the chosen course's branches. SaveBranch and
 * DeleteBranch pass edits to CAPAdminDAL and return its string result unchanged. Each Ajax method
 * creates its own CAPAdminDAL, so no state is carried between requests.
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
using Microsoft.Practices.EnterpriseLibrary.Data;

using NsCAPDAL;
using System.Data.SqlClient;
using System.Data.SqlTypes;
public class BranchMaster : System.Web.UI.Page
{
    protected DropDownList ddlCourse;
    protected DropDownList ddlDept;
    /// <summary>
    /// Assigned in Page_Load only on the first request, and again at the start of each Ajax method,
    /// so no method relies on a value left from an earlier call.
    /// </summary>
    CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        

            // Runs on every request, postback or not, so the Ajax methods below can be called from
            // browser script.
            Ajax.Utility.RegisterTypeForAjax(typeof(BranchMaster));
            if (!IsPostBack)
            {
                objAdmin = new CAPAdminDAL();
                DataTableCollection dtcol = objAdmin.GetCourses(false);
                // If GetCourses returns no tables, the course list stays unbound and gets no
                // placeholder, but the onchange handler below is still attached.
                if (dtcol.Count > 0)
                {
                    ddlCourse.DataTextField = "CourseName";
                    ddlCourse.DataValueField = "CourseId";
                    ddlCourse.DataSource = dtcol[0];
                    ddlCourse.DataBind();
                    // Inserted after DataBind because binding replaces the list's items; value "0"
                    // keeps it apart from bound CourseId values.
                    ddlCourse.Items.Insert(0, new ListItem("-Select Course-", "0"));
                }
                ddlCourse.Attributes.Add("onchange", "showBranches();");
                // The body element belongs to the master page, so the onload handler is set on the
                // control found there.
                HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
                body.Attributes.Add("onload", "onBodyLoad()");
                ddlDept.DataTextField = "DepartmentName";
                ddlDept.DataValueField = "DepartmentId";
                // Departments get no placeholder item, unlike courses.
                ddlDept.DataSource = objAdmin.GetDepartments(0);
                ddlDept.DataBind();

            }
        
    }
    [Ajax.AjaxMethod()]
    public string GetExistsBranches(int CourseId, bool AllowEdit, bool AllowDelete)
    {
        objAdmin = new CAPAdminDAL();
        DataSet ds = objAdmin.GetBranches(CourseId);
        StringBuilder sb = new StringBuilder();
        if (ds.Tables.Count > 0)
        {
            DataTable dt = ds.Tables[0];
            sb.Append("<table width='96%' class='popupTable' cellspacing='0' cellpadding='2' id='tblBranches'>");
            sb.Append("<tr align='left' class='gvHeaderStyle' ><td>Branch Name</td><td>Short Name</td><td>Department</td><td>Edit</td><td>Delete</td></tr>");
            // Toggles once per row: row 1 gets no class and sets the flag, row 2 gets 'evenRow'
            // and clears it, row 3 gets no class again.
            bool alternateRow = false;
            foreach (DataRow dr in dt.Rows)
            {
                int branchId = Convert.ToInt32(dr["BranchId"].ToString());
                string branchName = dr["BranchName"].ToString();
                string deptName = dr["Departmentname"].ToString();
                string shortName = dr["Branch"].ToString();
                string alternateRowString = string.Empty;
                if (alternateRow)
                {
                    alternateRowString = "class='evenRow'";
                    alternateRow = false;
                }
                else
                {
                    alternateRow = true;
                }
                sb.Append("<tr align='left' " + alternateRowString + "><td>" + HttpUtility.HtmlEncode(branchName) + "</td>");
                sb.Append("<td>" + HttpUtility.HtmlEncode(dr["Branch"].ToString()) + "</td>");
                sb.Append("<td>" + HttpUtility.HtmlEncode(deptName) + "</td>");
                // Name, department id and short name sit inside single-quoted JavaScript literals
                // within a double-quoted onclick attribute. They are JavaScript-encoded first,
                // then attribute-encoded, because the browser decodes the attribute before it runs
                // the script. branchId is an int, so it is written bare.
                sb.Append("<td><div title='edit' class='editimage' onclick=\"onEditClick(" + branchId + ",'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(branchName)) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["departmentid"].ToString())) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(shortName)) + "')\" style='display:" + (AllowEdit ? "block" : "none")  +"'></div></td>");
                sb.Append("<td><div title='delete' class='deleteimage' onclick='onDeleteClick(" + branchId + ")' style='display:"+ (AllowDelete ? "block" : "none") +"'></div></td></tr>");

            }
            // These footer rows span 3 columns, while the rows above have 5.
            sb.Append("<tr><td colspan='3'>&nbsp;</td></tr>");
            sb.Append("<tr><td colspan='3'>Click <a href='#' onclick='onNewClick()' class='spanLink'>&nbsp;here&nbsp;</a>To Create New Branch</td></tr>");
            sb.Append("</table>");
        }
        return sb.ToString();
    }

    [Ajax.AjaxMethod()]
    public string SaveBranch(int branchId, int courseId,int deptId,string branchName, string shortName)
    {
        objAdmin = new CAPAdminDAL();
        return objAdmin.InsertUpdateBranch(branchId, branchName, shortName, courseId,deptId);

    }

    [Ajax.AjaxMethod()]
    public string DeleteBranch(int branchId)
    {
        objAdmin = new CAPAdminDAL();
        return objAdmin.DeleteBranch(branchId);
    }


}
