/*
 * Admin page that reads and saves the number of lab batches for a course, branch, semester and
 * section. Page_Load sets the CourseBranchSemester control so a change in any of its four
 * selectors calls _showBatches. The Ajax methods GetBatches and SaveBatch read and write through
 * CAPAdminDAL.
 */
using System;
using System.Data;
using Ajax;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Admin_batches : System.Web.UI.Page
{
    NsCAPDAL.CAPAdminDAL objDal;
    protected CourseBranchSemester CourseBranchSemester1;
    protected Label lblError;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every load so client script can call SaveBatch and GetBatches.
        Utility.RegisterTypeForAjax(typeof(Admin_batches));

        if (!IsPostBack)
        {
            try
            {
                HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
                body.Attributes.Add("onload", "_OnBatchesLoad()");

                // All four selectors call the same script, so any change reloads the batch data.
                CourseBranchSemester1.CourseMethods = "_showBatches()";
                CourseBranchSemester1.SemesterMethods = "_showBatches()";
                CourseBranchSemester1.BranchMethods = "_showBatches()";
                CourseBranchSemester1.SectionMethods = "_showBatches()";
            }
            catch (Exception ex)
            {
                // Setup failures show in the label instead of stopping the page.
                lblError.Text = "Error : " + ex.Message;
            }
        }
    }


    [AjaxMethod]
    public string SaveBatch(int BatchId, int CourseId, int BranchId, int SemesterId, int NoOfBatches, int Section)
    {
        objDal = new NsCAPDAL.CAPAdminDAL();
        return objDal.InsertUpdateLabBatches(BatchId, CourseId, BranchId, SemesterId, NoOfBatches, Section);
    }

    [AjaxMethod]
    public string GetBatches(int CourseId, int BranchId, int SemesterId, int Section)
    {
        objDal = new NsCAPDAL.CAPAdminDAL();
        DataTable dt = objDal.GetLabBatches(CourseId, BranchId, SemesterId, Section);

        string batch = "";
        if (dt != null && dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];

            // The result is "BatchId~NoOfBatches" from the first row; for example, 5 and 3 give
            // "5~3".
            batch = dr["BatchId"].ToString() + "~" + dr["NoOfBatches"].ToString();
        }

        // The result is an empty string when the table is null or has no rows.
        return batch;
    }
}
