/*
 * On a first load, the control fills the course list and, for the first course, the branch,
 * semester and section lists from one data set. Later loads keep the bound items. The course and
 * branch lists call the page script _cbsFill. The semester and section lists run scripts that
 * pages set through properties kept in view state. GetLists is registered for Ajax so that script
 * can fetch the lists for another course or branch.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;
using NsCAPDAL;

// Course, branch, semester and section lists; a new course refills the others, a new branch the sections.
// The page's script reads the lists with _cbsValue('Course' | 'Branch' | 'Semester' | 'Section').
public partial class CourseBranchSemester : UserControl
{
    protected DropDownList ddlCourse;
    protected DropDownList ddlBranch;
    protected DropDownList ddlSemester;
    protected DropDownList ddlSection;

    // The script each list runs on change.
    public string CourseMethods { get { return Script("CourseMethods"); } set { ViewState["CourseMethods"] = value; } }
    public string BranchMethods { get { return Script("BranchMethods"); } set { ViewState["BranchMethods"] = value; } }
    public string SemesterMethods { get { return Script("SemesterMethods"); } set { ViewState["SemesterMethods"] = value; } }
    public string SectionMethods { get { return Script("SectionMethods"); } set { ViewState["SectionMethods"] = value; } }

    /// <summary>
    /// An unset entry reads as an empty string, which gives that list an empty onchange attribute.
    /// </summary>
    string Script(string name)
    {
        return (string)ViewState[name] ?? string.Empty;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registered on every load, postbacks included, so each response lets the page's script
        // call GetLists.
        Utility.RegisterTypeForAjax(typeof(CourseBranchSemester));
        if (!IsPostBack)
        {
            CAPAdminDAL objDal = new CAPAdminDAL();
            Fill(ddlCourse, objDal.GetCourses(false)[0], "CourseId", "CourseName");
            // With no courses, the other lists stay empty. Without this check, int.Parse would
            // throw on an empty SelectedValue.
            if (ddlCourse.Items.Count > 0)
            {
                // After DataBind the first course is selected. Branch 0 asks for the sections of
                // that course's first branch.
                DataSet ds = objDal.GetCourseBranchSemester(int.Parse(ddlCourse.SelectedValue), 0);
                Fill(ddlBranch, ds.Tables[0], "BranchId", "BranchName");
                Fill(ddlSemester, ds.Tables[1], "SemesterId", "SemesterName");
                Fill(ddlSection, ds.Tables[2], "Section", "Section");
            }
        }
        ddlCourse.Attributes["onchange"] = "_cbsFill(true)";
        ddlBranch.Attributes["onchange"] = "_cbsFill(false)";
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        // Set at PreRender rather than load, so scripts that a page assigns in its own event
        // handlers still reach this response.
        ddlSemester.Attributes["onchange"] = SemesterMethods;
        ddlSection.Attributes["onchange"] = SectionMethods;
    }

    static void Fill(DropDownList list, DataTable dt, string value, string text)
    {
        list.DataValueField = value;
        list.DataTextField = text;
        list.DataSource = dt;
        // Binding replaces all the list's existing items with the table's rows.
        list.DataBind();
    }

    // Table 0 branches, table 1 semesters, table 2 sections (BranchId 0: of the course's first branch).
    [AjaxMethod]
    public DataSet GetLists(int CourseId, int BranchId)
    {
        // Each call creates a new CAPAdminDAL and returns its data set unchanged for the client
        // script.
        return new CAPAdminDAL().GetCourseBranchSemester(CourseId, BranchId);
    }
}
