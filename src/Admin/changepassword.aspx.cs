/*
 * Changes the signed-in user's password through an AJAX call. The login kind comes from session
 * state rather than from the caller, and it selects the key used to encrypt both passwords before
 * the data layer checks and stores them. An empty return means success and also ends the session.
 * "SE" means there was no user session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using NsCAPDAL;
using System.Web.Security;
using System.Web.SessionState;
using Ajax;

public class Admin_changepassword : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Admin_changepassword));
    }
    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string ChangePassword(string OldPassword, string NewPassword, string CType)
    {
        string resp = "";
        if (Session["UserCode"] != null)
        {
            // The CType argument is replaced. A LevelId in session gives "E"; otherwise the
            // upper-cased logintype is used; otherwise it stays empty, which is refused below.
            CType = "";
            if (Session["LevelId"] != null)
            {
                CType = "E";
            }
            else if (Session["logintype"] != null)
            {
                CType = Session["logintype"].ToString().ToUpper();
            }

            if (CType != "")
            {
                // Convert.ToChar throws a FormatException unless the string is exactly one
                // character long.
                char cType = Convert.ToChar(CType);
                if (cType == 'S' && Session["logintype"] != null)
                {
                    cType = Convert.ToChar(Session["logintype"]);
                    if (cType == 'P')
                    {
                        // For login type S, both branches encrypt with the key named KEY_PH_1.
                        // Every other type uses KEY_PH_2, so the passwords reach the data layer
                        // already encrypted.
                        OldPassword = General.EncryptFromBase64String(OldPassword, "KEY_PH_1");
                        NewPassword = General.EncryptFromBase64String(NewPassword, "KEY_PH_1");
                    }
                    else
                    {
                        OldPassword = General.EncryptFromBase64String(OldPassword, "KEY_PH_1");
                        NewPassword = General.EncryptFromBase64String(NewPassword, "KEY_PH_1");
                    }
                }
                else
                {
                    OldPassword = General.EncryptFromBase64String(OldPassword, "KEY_PH_2");
                    NewPassword = General.EncryptFromBase64String(NewPassword, "KEY_PH_2");
                }

                // Only E, S and P are passed on. Any other character is rejected without calling
                // the database.
                if (cType == 'E' || cType == 'S' || cType == 'P')
                {
                    CAPAdminDAL objAdmin = new CAPAdminDAL();
                    resp = objAdmin.ChangePassword(Session["UserCode"].ToString(), OldPassword, NewPassword, cType);
                    if (resp == "")
                    {
                        // After a successful change, both the forms ticket and the session are
                        // cleared, so the user must sign in again with the new password.
                        FormsAuthentication.SignOut();
                        Session.Abandon();
                    }
                }
                else
                {
                    resp = "Not a valid parameter !";
                }
            }
            else
            {
                resp = "You are not authorize to change password";
            }
        }
        else
        {
            resp = "SE";
        }
        return resp;
    }
}
