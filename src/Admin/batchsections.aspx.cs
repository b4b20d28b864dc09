/*
 * Maintains the number of sections stored for a course branch in a batch year. The first load
 * fills the course and batch dropdowns and attaches client handlers. The browser then calls
 * FillBranches for branch markup, ShowBranchSections for an input preloaded with the stored count,
 * and SaveBranchSections to write the count back. The stored record's serial number is carried
 * between the last two calls in the input's title attribute.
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

public class Admin_batchsections : System.Web.UI.Page
{
    CAPAdminDAL objAdmin;
    protected DropDownList ddlCourse;
    protected DropDownList ddlBatch;
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Admin_batchsections));
        if (!IsPostBack)
        {
            objAdmin = new CAPAdminDAL();
            // to load the courses
            ddlCourse.DataTextField = "CourseName";
            ddlCourse.DataValueField = "CourseId";
            // Indexes the first table directly, so GetCourses must return at least one table here.
            ddlCourse.DataSource = objAdmin.GetCourses(false)[0];
            ddlCourse.DataBind();
            ddlCourse.Attributes.Add("onchange", "_fillBranches();");

            // creating years in descending order
            int curyear = General.ConvertUTCTimeToIndianTime().Year;
            // Six batch years, current year first, each one less than the last.
            for (int i = 0; i <= 5; i++)
            {
                ddlBatch.Items.Add(new ListItem(curyear.ToString(), curyear.ToString()));
                curyear--;
            }
            ddlBatch.Attributes.Add("onchange", "_showSections()");

            HtmlGenericControl masterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            // The onload handler is attached only when the master page has a MasterBody control.
            if (masterBody != null)
            {
                masterBody.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
    }
    #region Ajax Methods
    [Ajax.AjaxMethod()]
    public string FillBranches(int courseId)
    {
        General general = new General();
        // Delegates the markup to General.ShowBranchAndYear, passing the script "_showSections()"
        // and an empty string.
        return general.ShowBranchAndYear(courseId, "_showSections()", "").ToString();
    }
    [Ajax.AjaxMethod()]
    public string ShowBranchSections(int courseId, int batch, int branchId)
    {
        objAdmin = new CAPAdminDAL();
        StringBuilder sb = new StringBuilder();
        DataTable dt = objAdmin.GetBranchSections(courseId, branchId, batch);
        if (dt != null)
        {
            int noOfSections = 0;
            int serialNo = 0;
            // With no stored row both values stay 0, so the input is blank and its title is 0.
            if (dt.Rows.Count > 0)
            {
                serialNo = Convert.ToInt16(dt.Rows[0]["SerialNo"]);
                noOfSections = Convert.ToInt16(dt.Rows[0]["NoOfSections"]);
            }
            // maxlength 1 limits typed input to a single character on the client.
            sb.Append("<input type='text' id='txtNo' maxlength='1' value='" + (noOfSections > 0 ? noOfSections.ToString() : "") + "' title='" + serialNo + "' onkeypress='validate(event)' style='width:50px'/>");
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }
        return sb.ToString();
    }
    [Ajax.AjaxMethod()]
    public string SaveBranchSections(int serialno, int courseId, int branchId, int batch, int noOfSections)
    {
        objAdmin = new CAPAdminDAL();
        string returnVal = "";
        // An existing record (serialno above 0) saved with 0 sections is deleted, so serialno 7
        // with 0 sections calls DeleteBranchSections(7). Every other case saves, and the
        // data-layer call takes batch before branchId.
        if (serialno > 0 && noOfSections == 0)
        {
            returnVal = objAdmin.DeleteBranchSections(serialno);
        }
        else
        {
            returnVal = objAdmin.SaveBranchSections(serialno, courseId, batch, branchId, noOfSections);
        }
        return returnVal;
    }
    #endregion
}
