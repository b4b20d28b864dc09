/*
 * Runs once when the application starts. It reads the college details and copies six columns of
 * the first row into General's static fields, which every later request shares. With no rows, the
 * fields keep their empty defaults until the application restarts.
 */
using System;
using System.Data;

// Application start: General's college fields, which reports print, from the saved college details.
public class Global : System.Web.HttpApplication
{
    protected void Application_Start(object sender, EventArgs e)
    {
        DataTable dt = new NsCAPDAL.CAPAdminDAL().GetCollegeDetails();
        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];
            General.CollegeName = dr["CollegeName"].ToString();
            General.CollegeAddress = dr["CollegeAddress"].ToString();
            General.CollegeShortName = dr["ShortName"].ToString();
            General.AffiliatedTo = dr["AffiliatedTo"].ToString();
            General.ApprovedBy = dr["ApprovedBy"].ToString();
            General.UniversityPlace = dr["UniversityPlace"].ToString();
        }
    }
}
