/*
 * Maintains class period timings for a course by year and branch, using Ajax methods called from
 * page script. The first load binds the courses and attaches the client handlers. GetYears,
 * GetPeriods and PeriodsChecking read data through the data layer. SavePeriods parses
 * pipe-delimited strings from the client into a table with one row per year and period, then
 * passes that table to the data layer. DeleteYearPeriods removes the periods of one course, year
 * and branch.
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

public partial class PeriodMaster : System.Web.UI.Page
{
    protected Label lblError;
    protected DropDownList ddlCourse;
    protected ListBox lstYears;
    protected ListBox lstBranches;
    CAPAdminDAL dalPeriods;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Registration runs only on the first load, not on postbacks.
            Ajax.Utility.RegisterTypeForAjax(typeof(PeriodMaster));
            ddlCourse.Attributes.Add("onchange", "GetYears()");
            FillCourses();
            lstYears.Attributes.Add("onclick", "YearListOnClick()");
            lstBranches.Attributes.Add("onclick", "YearListOnClick()");
            // The master page's MasterBody element gets the client function _onBodyLoad as its
            // onload handler.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "_onBodyLoad()");
        }
    }

    void FillCourses()
    {
        dalPeriods = new CAPAdminDAL();

        ddlCourse.DataValueField = "CourseId";
        ddlCourse.DataTextField = "CourseName";
        // Any failure while loading courses is shown on lblError after a line break, so repeated
        // errors accumulate in its text.
        try
        {

            DataTableCollection dtc = dalPeriods.GetCourses(false);

            // If no tables come back, the list stays unbound and empty.
            if (dtc.Count > 0)
            {
                ddlCourse.DataSource = dtc[0];
                ddlCourse.DataBind();
            }

        }
        catch (Exception ex)
        {
            lblError.Visible = true;
            lblError.Text += "<br/>" + ex.Message;
        }
    }

    [Ajax.AjaxMethod]
    public DataSet GetYears(int CourseId)
    {
        
            dalPeriods = new CAPAdminDAL();
            DataSet ds = dalPeriods.GetBranches(CourseId);
            return ds;
           
    }

    [Ajax.AjaxMethod]
    public string SavePeriods(int CourseId, string YearIds, string StrFromTIme, string StrToTime, string StrPeriods, int NoOfPeriods,int branchId)
    {
        string strReturn=string.Empty;
        YearIds = YearIds.Substring(0, YearIds.Length - 1);
        string[] arrStr = YearIds.Split('|');
        StrFromTIme = StrFromTIme.Substring(0, StrFromTIme.Length - 1);
        string[] arrStrfromTime = StrFromTIme.Split('|');
        StrToTime = StrToTime.Substring(0, StrToTime.Length - 1);
        string[] arrStrToTime = StrToTime.Split('|');
        StrPeriods = StrPeriods.Substring(0, StrPeriods.Length - 1);
        string[] arrPeriods = StrPeriods.Split('|');
        DataTable dt = new DataTable();
        // PeriodID is never assigned below, so it stays DBNull in every row.
        dt.Columns.Add("PeriodID", System.Type.GetType("System.Int32"));
        dt.Columns.Add("CourseID", System.Type.GetType("System.Int32"));
        dt.Columns.Add("YearID", System.Type.GetType("System.Int32"));
        dt.Columns.Add("Period", System.Type.GetType("System.Int32"));
        dt.Columns.Add("StartTime", System.Type.GetType("System.String"));
        dt.Columns.Add("EndTime", System.Type.GetType("System.String"));
        dt.Columns.Add("BranchId", Type.GetType("System.Int16"));
        // Rows are the cross product of years and periods: 2 years and 3 non-blank periods give 6
        // rows. Start and end times are taken at period position j, so all three period strings
        // must line up.
        for (int i = 0; i < arrStr.Length; i++)
        {
            for (int j = 0; j < arrPeriods.Length; j++)
            {
                // Blank period entries are skipped, but their positions still count, which keeps
                // the times aligned by index.
                if (arrPeriods[j].Trim() != string.Empty)
                {
                    DataRow drNew = dt.NewRow();
                    drNew["CourseID"] = CourseId;
                    drNew["YearID"] = int.Parse(arrStr[i]);
                    drNew["Period"] = int.Parse(arrPeriods[j]);
                    drNew["StartTime"] = arrStrfromTime[j];
                    drNew["EndTime"] = arrStrToTime[j];
                    drNew["BranchId"] = branchId;
                    dt.Rows.Add(drNew);
                }
            }
            
        }
        dalPeriods = new CAPAdminDAL();
        // The year ids are passed again as a comma list, e.g. "1|2" becomes "1,2", together with
        // the built table and NoOfPeriods.
        strReturn = dalPeriods.InsertPeriods(CourseId, YearIds.Replace('|', ','), dt, NoOfPeriods,branchId);
        return strReturn;
    }

   

    [Ajax.AjaxMethod]
    public DataSet GetPeriods(int yearId,int branchId)
    {
        dalPeriods = new CAPAdminDAL();
        DataSet ds = dalPeriods.GetPeriodsByBranch(yearId, branchId);
        return ds;
    }

    [Ajax.AjaxMethod]
    public string PeriodsChecking(string YearIds)
    {
        dalPeriods = new CAPAdminDAL();
        string Message = "";
        string strReturn = dalPeriods.CheckingBeforePeriodsUpdate(YearIds, ref Message);
        // An empty result from the data layer means the check passed, and the message filled
        // through the ref parameter is returned; any other result is returned with "Error " in
        // front.
        if (strReturn == "")
        { return Message; }
        else
        {
            return "Error " + strReturn;
        }
    }
    [Ajax.AjaxMethod]
    public string DeleteYearPeriods(int courseId, int yearId,int branchId)
    {
        dalPeriods = new CAPAdminDAL();
        
        // The delete statement is built here from the three integer ids and run by the data layer,
        // whose result string is returned.
        string sqlDelete="delete from tblperiods where courseid="+courseId+" and yearid="+yearId+" and branchid="+branchId;
        return dalPeriods.DeletePeriods(sqlDelete);
    }
}
