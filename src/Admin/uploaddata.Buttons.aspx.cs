/*
 * Handles four upload buttons. Each handler creates an UploadData and calls one upload method:
 * missing data, attendance, internal marks or external marks. The result goes to lblError, showing
 * a fixed success message when the method returns exactly "Success" and the returned text
 * otherwise. Exceptions are caught and their message goes to the same label, so no handler lets an
 * error escape.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using System.Data.SqlClient;
using CAP.Classes;
public partial class Admin_uploaddata : System.Web.UI.Page
{
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        try
        {
            UploadData objUP = new UploadData();
            string status=objUP.UplaodMissingData();
            // The comparison is case-sensitive, so any other return value, such as "success", is
            // shown as it is.
            if (status == "Success")
            {
                lblError.Text = "Date Uploaded successfully!";
            }
            else
            {
                lblError.Text =status;
            }

        }
        catch (Exception ex)
        {

            // Catching here keeps the page rendering after a failed upload.
            lblError.Text = ex.Message;
        }
    }
    protected void btnUploadOld_Click(object sender, EventArgs e)
    {
        try
        {
            UploadData objUP = new UploadData();
            // This uploads attendance, unlike the missing-data upload in btnUpload_Click.
            string status = objUP.UplaodGKAttandanceToServer();
            if (status == "Success")
            {
                lblError.Text = "Attandance  Uploaded successfully!";
            }
            else
            {
                lblError.Text = status;
            }
        }
        catch (Exception ex)
        {

            lblError.Text = ex.Message;
        }
    }
    protected void btnInternalMarks_Click(object sender, EventArgs e)
    {
        try
        {
            UploadData objUP = new UploadData();
            // The internal-marks upload follows the same success check as the handlers above.
            string status = objUP.UplaodInternalMarksToServer();
            if (status == "Success")
            {
                lblError.Text = "Internalmarks  Uploaded successfully!";
            }
            else
            {
                lblError.Text = status;
            }

        }
        catch (Exception ex)
        {

            lblError.Text = ex.Message;
        }

    }



    protected void btnExternalMarks_Click(object sender, EventArgs e)
    {

        try
        {
            UploadData objUP = new UploadData();
            // The external-marks upload also reports any status other than "Success" verbatim.
            string status = objUP.UplaodExternalMarksToServer();
            if (status == "Success")
            {
                lblError.Text = "Externalmarks  Uploaded successfully!";
            }
            else
            {
                lblError.Text = status;
            }

        }
        catch (Exception ex)
        {

            lblError.Text = ex.Message;
        }

    }
}
