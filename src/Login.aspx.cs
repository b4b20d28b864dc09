/*
 * Handles the login button. It passes the trimmed user code and the password run through
 * General.EncryptFromBase64String to CAPAdminDAL.Login, and shows any error text. On success it
 * stores the user code and level in session, sets a non-persistent forms-authentication cookie and
 * redirects.
 */
using System;
using System.Web.Security;
using System.Web.UI.WebControls;
using NsCAPDAL;

public class Login : System.Web.UI.Page
{
    protected TextBox txtUserCode;
    protected TextBox txtPassword;
    protected Label lblError;

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        int levelId;
        string err = new CAPAdminDAL().Login(txtUserCode.Text.Trim(), General.EncryptFromBase64String(txtPassword.Text, "KEY_PH_2"), out levelId);
        // Any non-empty string from Login counts as failure and is shown as returned; levelId is
        // used only after this check.
        if (err != "")
        {
            lblError.Text = err;
            return;
        }
        Session["UserCode"] = txtUserCode.Text.Trim();
        Session["LevelId"] = levelId;
        FormsAuthentication.SetAuthCookie(txtUserCode.Text.Trim(), false);
        // With a ReturnUrl in the query string the user goes back to the requested page, otherwise
        // to the seat types page.
        Response.Redirect(Request.QueryString["ReturnUrl"] != null ? FormsAuthentication.GetRedirectUrl(txtUserCode.Text.Trim(), false) : "~/Admin/SeatTypes.aspx");
    }
}
