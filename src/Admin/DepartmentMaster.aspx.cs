/*
 * Backs a department admin page through Ajax-registered methods that client script calls. The
 * first load binds a hidden designation dropdown. The browser then gets the department grid as
 * HTML from AllDepartments and the head-of-department picker from LoadEmployees, and sends changes
 * to saveDepartment or delDept. Both writing methods return "SE" without calling the data layer
 * when Session["LevelId"] is absent.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;
using System.Data;

public partial class Admin_DepartmentMaster : System.Web.UI.Page
{
    /// <summary>
    /// Shared by Page_Load and the Ajax methods; LoadEmployees declares a local of the same name
    /// that hides this field there.
    /// </summary>
    CAPAdminDAL dal = new CAPAdminDAL();
    protected DropDownList ddldesignation;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sits outside the IsPostBack check, so registration also happens on postbacks.
        Ajax.Utility.RegisterTypeForAjax(typeof(Admin_DepartmentMaster));
        if (!IsPostBack)
        {
            ddldesignation.DataValueField = "DesignationID";
            ddldesignation.DataTextField = "Designation";
            ddldesignation.DataSource = dal.GetDesignations(0);
            ddldesignation.DataBind();
            // Inserted after DataBind so the placeholder with value 0 is not cleared by the bind
            // and stays at index 0.
            ddldesignation.Items.Insert(0, new ListItem("-Select Designation-", "0"));
            ddldesignation.Style.Add("display", "none");
        }
    }

    #region Ajax Methods
    [Ajax.AjaxMethod()]
    public string AllDepartments(bool AllowEdit, bool AllowDelete)
    {
        StringBuilder sb;
        DataTable dt;
        int i;
        string returnVar;
        try
        {

            sb = new StringBuilder();
            dt = dal.GetDepartments(0);
            sb.Append("<table cellpadding='2' cellspacing='0' style='width:80%' class='popupTable' id='tblDept'>");
            sb.Append("<tr class='gvHeaderStyle' align='left'><th>Code</th><th align='left'>Name</th><td align='left'>Head of<br/>the department</td><th> </th><th></th></tr>");

            for (i = 0; i < dt.Rows.Count; i++)
            {
                // Each row stores hod in its name attribute and DepartmentId in a hidden first
                // cell. The edit button passes the zero-based row index with headofemployee, so
                // the third row calls OnEdit(2, ...). The delete button passes DepartmentId.
                sb.Append("<tr align='left' name='" + dt.Rows[i]["hod"].ToString() + "'>" +
                                "<td style='display:none'>" + dt.Rows[i]["DepartmentId"].ToString() + "</td>" +
                                "<td>" + HttpUtility.HtmlEncode(dt.Rows[i]["DepartmentCode"].ToString()) + "</td>");
                sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dt.Rows[i]["DepartmentName"].ToString()) + "</td>");
                sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dt.Rows[i]["depthod"].ToString()) + "</td>");
                sb.Append("<td><div class='editimage' title='edit' onclick='OnEdit(" + i + "," + dt.Rows[i]["headofemployee"].ToString() + ")'  style='display:" + (AllowEdit ? "block" : "none") + "'></div></td>" +
                    "<td><div class='deleteimage' title='delete' onclick='OnDelDept(" + dt.Rows[i]["DepartmentId"].ToString() + ")' style='cursor:hand;display:" + (AllowDelete ? "block" : "none") + "'></div></td></tr>");
            }
            sb.Append("</table>");
            returnVar = sb.ToString();
        }
        catch (Exception e)
        {
            throw;
        }
        return returnVar;

    }
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string saveDepartment(string mode, int deptid, string deptCode, string deptName, int designationid, int hod)
    {
        string str = "";
        if (Session["LevelId"] != null)
        {
            // char.Parse throws unless mode is exactly one character; code and name are trimmed,
            // and the data layer's string is returned unchanged.
            str = dal.InsertUpdateDepartment(char.Parse(mode), deptid, deptCode.Trim(), deptName.Trim(), designationid, hod);
        }
        else
        {
            str = "SE";
        }
        return str;
    }
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string delDept(int deptid)
    {
        if (Session["LevelId"] == null)
        {
            return "SE";
        }
        string success = dal.DeleteDepartment(deptid);
        return success;
    }
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string LoadEmployees(int[] arrdeptid, string[] arrdeptname)
    {
        StringBuilder sb = new StringBuilder();
        CAPEmpDAL dal = new CAPEmpDAL();
        DataTable dt = dal.GetEmployeeList(0);
        sb.Append("<select id='ddlhod' width='65%'>");
        sb.Append("<option value='0'>Select</option>");
        if (dt.Rows.Count > 0)
        {
            // The two arrays are paired by index, so arrdeptname needs at least as many entries as
            // arrdeptid.
            for (int i = 0; i < arrdeptid.Length; i++)
            {
                // A department with no matching employees gets no optgroup: with ids {3,5} where
                // only 5 has employees, a single group labelled arrdeptname[1] is written.
                DataRow[] dr = dt.Select("departmentid=" + arrdeptid[i]);
               
                if (dr.Length > 0)
                {
                    sb.Append("<optgroup label='" + HttpUtility.HtmlEncode(arrdeptname[i]) + "'>");
                    foreach (DataRow dr1 in dr)
                    {
                        sb.Append("<option value='" + dr1["employeeid"].ToString() + "'>" + HttpUtility.HtmlEncode(dr1["employeename"].ToString() + "(" + dr1["designation"].ToString() + ")") + "</option>");
                    }
                    sb.Append("</optgroup>");
                }
            }
           
        }
        sb.Append("</select>");
        return sb.ToString();
    }
    #endregion
}
