/*
 * Resets the upload page on every request, postbacks included: the error label is emptied and the
 * external marks button is hidden.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using System.Collections.Generic;

public partial class Admin_uploaddata : System.Web.UI.Page
{
    protected Label lblError;
    protected Button btnUpload;
    protected Button btnUploadOld;
    protected Button btnInternalMarks;
    protected Button btnExternalMarks;

    protected void Page_Load(object sender, EventArgs e)
    {
        lblError.Text = "";
        // Hidden with an inline CSS style rather than Visible, so the button is still rendered in
        // the page.
        btnExternalMarks.Style.Add("display", "none");
    }
}
