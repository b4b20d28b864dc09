/*
 * On a first load with a nonzero id, the page fills both boxes from table 0 of the certificate
 * data set. Saving sends the id, name and location to CertificateBLL.SaveCertificate. Any error
 * text it returns is shown HTML-encoded; an empty result returns the user to the certificate list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

// Adds a certificate, or edits the name and location of the one in ?CertUID=.
public class Admin_new_coursecertificate : System.Web.UI.Page
{
    protected TextBox txtCourseCert;
    protected TextBox txtLocation;
    protected Label lblMsg;

    /// <summary>
    /// Reads 0 when the query value is missing or not a number. Page_Load then shows a blank form,
    /// and SaveCertificate inserts a new row.
    /// </summary>
    long CertUID
    {
        get
        {
            long id;
            long.TryParse(Request.QueryString["CertUID"], out id);
            return id;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Skipped on postbacks so that loading from the database does not overwrite what the user
        // typed before saving.
        if (IsPostBack || CertUID == 0)
            return;
        DataTable dt = CertificateBLL.GetCertificate(CertUID).Tables[0];
        if (dt.Rows.Count == 0)
        {
            lblMsg.Text = "No such certificate";
            return;
        }
        txtCourseCert.Text = dt.Rows[0]["CourseCert"].ToString();
        txtLocation.Text = dt.Rows[0]["location"].ToString();
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        string err = CertificateBLL.SaveCertificate(CertUID, txtCourseCert.Text, txtLocation.Text);
        if (err != "")
        {
            lblMsg.Text = HttpUtility.HtmlEncode(err);
            return;
        }
        Response.Redirect("coursecertificates.aspx");
    }
}
