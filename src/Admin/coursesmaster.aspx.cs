/*
 * Lists courses for client script through Ajax-callable methods and passes course inserts and
 * deletes to the data layer. Page_Load registers the class with the Ajax library and, on the first
 * request only, sets the master page body's onload to the client function LoadAllCourses.
 * LoadCourses builds two HTML fragments from the course tables returned by CAPAdminDAL, and
 * InsertCourses and DeleteCourses hand their argument string to CAPAdminDAL and return its
 * message. Each Ajax method creates a fresh CAPAdminDAL in dalCourses, so no data-layer object
 * carries over between calls.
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
using System.Text;


public class CoursesMaster : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Label lblErr;
    CAPAdminDAL dalCourses;
    #region Events 
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, so the methods marked AjaxMethod stay callable from the page's
        // script after every round trip.
        Ajax.Utility.RegisterTypeForAjax(typeof(CoursesMaster));
        if (!IsPostBack)
        {
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "LoadAllCourses()");
        }
    }
    #endregion
    #region Methods
    [Ajax.AjaxMethod()]
    public string LoadCourses(bool AllowEdit,bool AllowNew)
    {

        dalCourses = new CAPAdminDAL();
        // Table 0 is treated as the full course list and table 1 as the courses already in use;
        // the two are matched by course name.
        DataTableCollection CourseTables = dalCourses.GetCourses(true);
        int courseRowCount = CourseTables[0].Rows.Count;
        int existntRowCount = CourseTables[1].Rows.Count;
        StringBuilder sbNew = new StringBuilder();
        StringBuilder sbExisting = new StringBuilder();      

        
        sbNew.Append("<table id='tblNew' width='100%' cellspacing='0' border='0' cellpadding='2' class='gvStyle'><tr>");
        sbExisting.Append("<table id='tblExisting' cellspacing='0' cellpadding='2' border='0' style='border-collapse:collapse;' class='gvStyle'><tr>");
        DataRow dr;
        string TD_class="blue";
        for (int i = 0; i < courseRowCount; i++)
        {
            // Stays true until the course's name is found in table 1, and true means the course
            // goes to the new-courses table.
            bool matchFound = true;
            dr = CourseTables[0].Rows[i];
            for(int j=0;j<existntRowCount;j++)
            {            
                // Both names are trimmed before an ordinal, case-sensitive comparison, so "BCA "
                // matches "BCA" but "bca" does not; the loop stops at the first match.
                if (dr["CourseName"].ToString().Trim() == CourseTables[1].Rows[j]["CourseName"].ToString().Trim())
                {                   
                    TD_class = (TD_class == "red") ? "blue" : "red";
                    // The hidden, pre-checked checkbox carries the id chk plus the CourseId; the
                    // visible name is HTML-encoded.
                    sbExisting.Append("<td><input type='checkbox' id='chk" + dr["CourseId"].ToString() + "' checked='checked' style='display:none'/><b>" + HttpUtility.HtmlEncode(dr["CourseName"].ToString()) + "</b></td>");
                    matchFound = false;
                    break;
                }
            }
            if (matchFound)
            {
                // Unmatched courses get a visible, unchecked checkbox whose id is chknew plus the
                // CourseId.
                sbNew.Append("<td style='width:25%'><input type='checkbox' id='chknew" + dr["CourseId"].ToString() + "'/>" + HttpUtility.HtmlEncode(dr["CourseName"].ToString()) + "</td>");
            }
           
        }
        sbNew.Append("<td style='width:30%'><input type='button'  id='btnSave' value='Save' onclick='OnCourseSaveClick()' class='buttonStyle'>&nbsp;<input type='button' value='Cancel' id='btnCancel' onclick='OnCourseCancelClick()' class='buttonStyle' /></tr></td></table>");
        sbExisting.Append("</tr><tr><td colspan='"+Convert.ToString(existntRowCount-1)+"'>");
        // When AllowEdit or AllowNew is false, the matching button is written with
        // disabled='disabled'.
        sbExisting.Append("<table cellspacing='0' border='0' ><tr><td align='right'>" +
             "<input type='button' class='buttonStyle' value='Edit' id='btnEdit' onclick='OnCourseEditClick(this)'  class='buttonStyle' " + ((!AllowEdit) ? "disabled='disabled'" : "") + " /></td>" +
             "<td align='left'><input type='button' id='btnNew1' value='New' onclick='OnNew1Click(this)'  class='buttonStyle' " + ((!AllowNew) ? "disabled='disabled'" : "") + "/>" +
             "<span id='spnCount' style='display:none'>" + courseRowCount.ToString()+","+existntRowCount.ToString() + "</span></td></tr></table></td></tr></table>");
        // The return value is the new-courses table, a '~', then the existing-courses table.
        sbNew.Append("~" + sbExisting.ToString());
        return sbNew.ToString();
    }
    [Ajax.AjaxMethod()]
    public string InsertCourses(string CourseNames)
    {
        
        dalCourses = new CAPAdminDAL();
        // The DAL's message is returned unchanged.
        string errMsg= dalCourses.InsertCourses(CourseNames);
        return errMsg;
    }
    [Ajax.AjaxMethod()]
    public string DeleteCourses(string CourseIds)
    {

        dalCourses = new CAPAdminDAL();
        string errMsg = dalCourses.DeleteCourses(CourseIds);
        return errMsg;
    }

    #endregion 
}
